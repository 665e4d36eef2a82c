/*
 * Binds four admin-only settings in the "General" section: two toggles and two per-hit percentage
 * chances limited to 0–100. Each key is built from a PascalCase identifier by putting a space
 * before every capital letter, with an optional unit in parentheses. SetupConfigs must run before
 * anything reads the static entries, because they stay null until it does.
 */
using BepInEx.Configuration;
using System;
using System.Linq;

namespace FlametalOreVeinWontSink
{
    public class Configs
    {
        /// <summary>
        /// One shared attributes instance is passed to every entry, so all four settings are
        /// flagged admin-only in the same way.
        /// </summary>
        public static ConfigurationManagerAttributes IsAdminOnly = new ConfigurationManagerAttributes() { IsAdminOnly = true };

        public static ConfigEntry<bool> AffectFlametalOreVeins;
        public static ConfigEntry<bool> AffectLeviathans;
        public static ConfigEntry<float> FlametalOreVeinSinkChance;
        public static ConfigEntry<float> LeviathanSinkChance;

        public static void SetupConfigs(ConfigFile config)
        {
            AffectFlametalOreVeins = config.Bind("General",
                GenerateConfigKey("AffectFlametalOreVeins"),
                true,
                new ConfigDescription("Prevent flametal ore veins from sinking.",
                    null,
                    IsAdminOnly));

            AffectLeviathans = config.Bind("General",
                GenerateConfigKey("AffectLeviathans"),
                false,
                new ConfigDescription("Prevent leviathans from sinking.",
                    null,
                    IsAdminOnly));

            // Stored as a percentage; the consumer divides by 100 to get a 0–1 probability, so 0
            // means never and 100 means every hit.
            FlametalOreVeinSinkChance = config.Bind("General",
                GenerateConfigKey("FlametalOreVeinSinkChance", "%"),
                0f,
                new ConfigDescription("Chance per hit to trigger sinking when Affect Flametal Ore Veins is enabled.\n" +
                            "0% prevents sinking; 100% triggers sinking on every hit.\n" +
                            "Vanilla default: 1%.",
                    new AcceptableValueRange<float>(0f, 100f),
                    IsAdminOnly));

            LeviathanSinkChance = config.Bind("General",
                GenerateConfigKey("LeviathanSinkChance", "%"),
                0f,
                new ConfigDescription("Chance per hit to trigger sinking when Affect Leviathans is enabled.\n" +
                            "0% prevents sinking; 100% triggers sinking on every hit.\n" +
                            "Vanilla default: 10%.",
                    new AcceptableValueRange<float>(0f, 100f),
                    IsAdminOnly));
        }

        public static string GenerateConfigKey(string key)
        {
            return GenerateConfigKey(key, null);
        }

        public static string GenerateConfigKey(string key, string unit)
        {
            // Every capital gets a leading space, and TrimStart removes the one added before the
            // first letter: "FlametalOreVeinSinkChance" becomes "Flametal Ore Vein Sink Chance".
            key = string.Concat(key.Select(x => char.IsUpper(x) ? " " + x : x.ToString())).TrimStart(' ');

            // A null or empty unit leaves the key as it is; "%" gives "Flametal Ore Vein Sink
            // Chance (%)".
            if (!string.IsNullOrEmpty(unit))
            {
                key += $" ({unit})";
            }

            return key;
        }
    }
}
