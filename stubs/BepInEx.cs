// Stand-in for BepInEx, the plugin loader: plugin attributes, the plugin base class and its settings file
// of "key = value" lines under [section] headers.
using BepInEx.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }

        /// <summary>
        /// Name and Version are dropped here, while BepInEx keeps them on the attribute.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID)
        {
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        public ConfigFile Config { get; }

        protected BaseUnityPlugin()
        {
            Config = new ConfigFile(Path.Combine("BepInEx", "config", GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"));
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;

        public ConfigFile(string path)
        {
            this.path = path;
        }

        // Reads the key under [section], or else writes the default there below its description.
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
        {
            var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            var start = lines.IndexOf("[" + section + "]");
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }

            var end = lines.FindIndex(start + 1, x => x.StartsWith("["));
            end = end < 0 ? lines.Count : end;
            var line = lines.GetRange(start, end - start).FirstOrDefault(x => x.Split('=')[0].Trim() == key);
            var value = line == null ? defaultValue : (T)Convert.ChangeType(line.Split('=')[1].Trim(), typeof(T), CultureInfo.InvariantCulture);
            if (line == null)
            {
                // Only the description and the key line are written here, whereas BepInEx also
                // writes comment lines for the setting type, the default value and the acceptable
                // range.
                lines.InsertRange(end, configDescription.Description.Split('\n').Select(x => "## " + x)
                    .Append(key + " = " + Convert.ToString(defaultValue, CultureInfo.InvariantCulture)).Prepend(""));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, lines);
            }

            return new ConfigEntry<T> { Value = (T)(configDescription.AcceptableValues?.Clamp(value) ?? value) };
        }
    }

    public class ConfigEntry<T>
    {
        public T Value { get; internal set; }
    }

    public class ConfigDescription
    {
        public string Description { get; }

        public AcceptableValueBase AcceptableValues { get; }

        public ConfigDescription(string description, AcceptableValueBase acceptableValues, params object[] tags)
        {
            Description = description;
            AcceptableValues = acceptableValues;
        }
    }

    public abstract class AcceptableValueBase
    {
        public abstract object Clamp(object value);
    }

    public class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable
    {
        private readonly T min, max;

        /// <summary>
        /// Min and max are not checked here, while BepInEx throws when the minimum is not below the
        /// maximum.
        /// </summary>
        public AcceptableValueRange(T minValue, T maxValue)
        {
            min = minValue;
            max = maxValue;
        }

        public override object Clamp(object value)
        {
            return min.CompareTo(value) > 0 ? min : max.CompareTo(value) < 0 ? max : value;
        }
    }
}
