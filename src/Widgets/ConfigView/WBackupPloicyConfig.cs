/*
 * Selection widget labelled Backup, initialised from the current backup policy in Game.Config.
 */
using Idle3.Sources.Engine;
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WBackupPloicyConfig : WConfigItemSelection<Engine.GameConfig.BackupPolicies>
    {
        public WBackupPloicyConfig (Vector2 pos, Transform parent) : base("Backup", pos, parent,
            Game.Config.BackupPolicy)
        {
        }

        protected override bool SetOption(Engine.GameConfig.BackupPolicies newPolicy)
        {
            // Each chosen policy is written to Game.Config and saved before returning true, so the
            // choice persists at once.
            Game.Config.BackupPolicy = newPolicy;
            Game.Config.Save();
            return true;
        }
    } 
}
