/*
 * Config row that cycles through the backup policies, starting at the current setting; each step
 * writes the new policy and saves the config at once, always reporting success.
 */
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WBackupPolicyConfig : WConfigItemSelection<Engine.GameConfig.BackupPolicies>
    {
        public WBackupPolicyConfig(Vector2 pos, Nez.Transform parent) :
            base("Backup", pos, parent, Game.Config.BackupPolicy)
        { }

        protected override bool SetOption(Engine.GameConfig.BackupPolicies newPolicy)
        {
            Game.Config.BackupPolicy = newPolicy;
            Game.Config.Save();
            return true;
        }
    }
}
