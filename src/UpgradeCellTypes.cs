/*
 * Names eighteen cell kinds whose int values follow declaration order from zero, so inserting a
 * member shifts later values.
 */
namespace Idle3.Sources {
    public enum UpgradeCellTypes {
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
        /// <summary>
        /// Last member, so its value is 17.
        /// </summary>
        Unknown,
    }
}
