// Does the host's part: loads the plugin, spawns a Leviathan for each name given, unloads the
// plugin and spawns them again, printing each one's sink chance.
using BepInEx;
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static Component LoadPlugin()
    {
        var plugin = typeof(FlametalOreVeinWontSink.Configs).Assembly.GetTypes().First(x => x.IsSubclassOf(typeof(BaseUnityPlugin)));
        return new GameObject(plugin.Name).AddComponent(plugin);
    }

    public static float Spawn(string name)
    {
        var leviathan = new GameObject(name).AddComponent(typeof(Leviathan));
        return (float)typeof(Leviathan).GetField("m_hitReactionChance", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(leviathan);
    }

    public static void Main(string[] args)
    {
        var plugin = LoadPlugin();
        var loaded = args.Select(Spawn).ToList();
        UnityEngine.Object.Destroy(plugin);
        for (int i = 0; i < args.Length; i++)
        {
            Console.WriteLine($"{args[i]}: {loaded[i]} while loaded, {Spawn(args[i])} after unload");
        }
    }
}
