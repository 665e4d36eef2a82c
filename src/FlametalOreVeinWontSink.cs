/*
 * On load, binds the settings and then applies every Harmony patch in this assembly under the
 * plugin GUID; OnDestroy removes them. A postfix on Leviathan.Awake overwrites each instance's
 * private hit-reaction chance, choosing the setting by the game object's name prefix. The value is
 * written once per Awake, so setting changes reach only instances that wake afterward.
 */
using BepInEx;
using HarmonyLib;
using Jotunn.Utils;
using System.Reflection;

namespace FlametalOreVeinWontSink
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(Jotunn.Utils.CompatibilityLevel.EveryoneMustHaveMod, Jotunn.Utils.VersionStrictness.Minor)]
    internal class FlametalOreVeinWontSink : BaseUnityPlugin
    {
        public const string PluginGUID = "FlametalOreVeinWontSink";
        public const string PluginName = "FlametalOreVeinWontSink";
        public const string PluginVersion = "1.1.0";

        private static Harmony harmony;

        private void Awake()
        {
            // Settings are bound before patching, so the postfix never reads a null entry.
            Configs.SetupConfigs(Config);
            harmony = Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly(), PluginGUID);
        }

        private void OnDestroy()
        {
            harmony?.UnpatchSelf();
        }

        [HarmonyPatch(typeof(Leviathan), "Awake")]
        public static class Leviathan_Awake_Patch
        {
            /// <summary>
            /// The triple-underscore parameter gives Harmony by-ref access to the private
            /// m_hitReactionChance field.
            /// </summary>
            public static void Postfix(Leviathan __instance, ref float ___m_hitReactionChance)
            {
                // An ordinal prefix match also accepts names with any suffix after
                // "LeviathanLava", such as a clone suffix.
                if (Configs.AffectFlametalOreVeins.Value && __instance.gameObject.name.StartsWith("LeviathanLava", System.StringComparison.Ordinal))
                {
                    ___m_hitReactionChance = Configs.FlametalOreVeinSinkChance.Value / 100f;
                }

                // Excluding the "LeviathanLava" prefix keeps the two branches apart; if a toggle
                // is off, the instance keeps its own value.
                if (Configs.AffectLeviathans.Value
                    && __instance.gameObject.name.StartsWith("Leviathan", System.StringComparison.Ordinal)
                    && !__instance.gameObject.name.StartsWith("LeviathanLava", System.StringComparison.Ordinal))
                {
                    ___m_hitReactionChance = Configs.LeviathanSinkChance.Value / 100f;
                }
            }
        }
    }
}
