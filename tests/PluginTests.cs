/*
 * Drives the plugin through Host: Run clears or writes the settings file, loads the plugin, spawns
 * one object named as a lava leviathan and one as a plain leviathan, unloads the plugin and
 * returns both sink chances. The file on disk is shared by every case, so Run deletes it first.
 * Chances come back as fractions: 25 % gives 0.25f.
 */
using FlametalOreVeinWontSink;
using System.IO;
using Xunit;

public class PluginTests
{
    private const string SettingsFile = "BepInEx/config/FlametalOreVeinWontSink.cfg";

    // Loads the plugin with the given settings, or no file, and spawns a vein and a leviathan.
    private static (float, float) Run(string settings)
    {
        Directory.CreateDirectory("BepInEx/config");
        File.Delete(SettingsFile);
        if (settings != null)
        {
            // The [General] header is what Bind searches for; without it the keys fall outside the
            // section and defaults are appended.
            File.WriteAllText(SettingsFile, "[General]\n" + settings);
        }

        var plugin = Host.LoadPlugin();
        var chances = (Host.Spawn("LeviathanLava(Clone)"), Host.Spawn("Leviathan(Clone)"));
        // Unloading lets the next Run load a fresh plugin, and the unload test spawns after it.
        UnityEngine.Object.Destroy(plugin);
        return chances;
    }

    private static string Settings(bool veins, bool leviathans, string veinChance) =>
        $"Affect Flametal Ore Veins = {veins}\nAffect Leviathans = {leviathans}\n" +
        $"Flametal Ore Vein Sink Chance (%) = {veinChance}\nLeviathan Sink Chance (%) = 40\n";

    [Fact]
    public void NoSettingsFileWritesDefaultsAndStopsVeinsSinking()
    {
        Assert.Equal((0f, 0.1f), Run(null));
        var text = File.ReadAllText(SettingsFile);
        Assert.Contains("Affect Flametal Ore Veins = True", text);
        Assert.Contains("Affect Leviathans = False", text);
        Assert.Contains("Flametal Ore Vein Sink Chance (%) = 0", text);
        Assert.Contains("Leviathan Sink Chance (%) = 0", text);
    }

    [Fact]
    public void SettingsFileGivesEachKindItsChance()
    {
        Assert.Equal((0.25f, 0.4f), Run(Settings(true, true, "25")));
        Assert.Equal((1f, 0.4f), Run(Settings(true, true, "150")));
        // With veins not affected, the vein keeps the stub's own 0.1f, while leviathans still take
        // 40 % from the file.
        Assert.Equal((0.1f, 0.4f), Run(Settings(false, true, "25")));
        Assert.Equal((0.25f, 0.1f), Run(Settings(true, false, "25")));
    }

    [Fact]
    public void UnloadLeavesNewInstancesTheirOwnValue()
    {
        Run(Settings(true, true, "25"));
        Assert.Equal(0.1f, Host.Spawn("LeviathanLava(Clone)"));
        Assert.Equal(0.1f, Host.Spawn("Leviathan(Clone)"));
    }

    [Theory]
    [InlineData("FlametalOreVeinSinkChance", "%", "Flametal Ore Vein Sink Chance (%)")]
    [InlineData("AffectLeviathans", null, "Affect Leviathans")]
    [InlineData("AffectLeviathans", "", "Affect Leviathans")]
    public void GenerateConfigKeySpacesWordsAndAddsUnit(string key, string unit, string expected)
    {
        Assert.Equal(expected, Configs.GenerateConfigKey(key, unit));
    }
}
