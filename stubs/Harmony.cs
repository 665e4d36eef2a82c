// Stand-in for HarmonyX's Harmony and HarmonyPatch; the patching itself is handed on to Lib.Harmony.
extern alias Lib;
using System;
using System.Reflection;

namespace HarmonyLib
{
    public class Harmony
    {
        private Lib::HarmonyLib.Harmony harmony;

        public static Harmony CreateAndPatchAll(Assembly assembly, string id)
        {
            var result = new Harmony { harmony = new Lib::HarmonyLib.Harmony(id) };
            result.harmony.PatchAll(assembly);
            return result;
        }

        public void UnpatchSelf()
        {
            harmony.UnpatchAll(harmony.Id);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HarmonyPatch : Attribute
    {
        // Lib.Harmony's PatchAll reads the target from this field.
        internal Lib::HarmonyLib.HarmonyMethod info;

        public HarmonyPatch(Type declaringType, string methodName)
        {
            info = new Lib::HarmonyLib.HarmonyMethod { declaringType = declaringType, methodName = methodName };
        }
    }
}
