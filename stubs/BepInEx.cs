// Stand-in for BepInEx, the plugin loader, and for HarmonyX's UnpatchSelf, which Lib.Harmony lacks.
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }

    public class BepInProcess : Attribute { public BepInProcess(string processName) { } }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger = new();
        public ConfigFile Config = new();
    }
}

namespace BepInEx.Configuration
{
    // in memory only, with no .cfg file
    public class ConfigFile
    {
        /// <summary>
        /// Bind ignores section, key and description and returns the default; BepInEx loads any
        /// saved value instead.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) => new() { Value = defaultValue };
    }

    public class ConfigEntry<T> { public T Value; }
}

namespace BepInEx.Logging
{
    public class ManualLogSource { public void LogInfo(object data) => Console.WriteLine(data); }
}

namespace HarmonyLib
{
    public static class HarmonyX
    {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}
