// Stand-in for Jotunn: its GUID, the network-compatibility attribute and the configuration-manager attributes.
using System;

namespace Jotunn
{
    public class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }
}

namespace Jotunn.Utils
{
    /// <summary>
    /// Only the one value used is held, unlike Jotunn's fuller enums.
    /// </summary>
    public enum CompatibilityLevel { EveryoneMustHaveMod }

    public enum VersionStrictness { Minor }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        public NetworkCompatibilityAttribute(CompatibilityLevel compatibilityLevel, VersionStrictness versionStrictness)
        {
        }
    }
}

public class ConfigurationManagerAttributes
{
    public bool IsAdminOnly;
}
