/*
 * Config row that cycles through the auto start policies, starting at the current one.
 */
using Microsoft.Xna.Framework;
using Nez;

namespace Idle3.Sources.Widgets.ConfigView
{
    class WStartupPolicyConfig : WConfigItemSelection<Engine.GameConfig.AutoStartPolicies>
    {
        public WStartupPolicyConfig(Vector2 pos, Nez.Transform parent) : 
            base("Auto Start", pos, parent, Game.Config.AutoStartPolicy)
        {}

        protected override bool SetOption(Engine.GameConfig.AutoStartPolicies newPolicy)
        {
            Game.Config.AutoStartPolicy = newPolicy;
            // Reports success only if the config now returns the new policy, so a refusal makes
            // the selector restore its previous index; the config is not saved here.
            return Game.Config.AutoStartPolicy == newPolicy;
        }
    }
}
