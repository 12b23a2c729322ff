/*
 * Names upgrades: point and board items, per-source power, combo and save, and stars; Unknown is
 * last, so the default is Points.
 */
using System;

namespace Idle3.Sources
{
    public enum Upgrades
    {
        Points,
        PointsPlus,
        Cap,
        Random,
        RandomPlus,
        Beacon,

        KeyboardPower,
        KeyboardCombo,
        KeyboardSave,

        MousePower,
        MouseCombo,
        MouseSave,

        IdlePower,
        IdleCombo,
        IdleSave,

        Star,
        GreyStar,

        Unknown,
    }
}
