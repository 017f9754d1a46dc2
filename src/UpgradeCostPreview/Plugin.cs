/*
 * Registers a BepInEx plugin that binds two boolean settings and applies every Harmony patch in
 * its assembly on load. The patch classes read the static config entries each time they run, so
 * Awake binds them before PatchAll; OnDestroy removes this instance's patches.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;

namespace UpgradeCostPreview;

[BepInPlugin(Guid, Title, Version)]
[BepInProcess("Mycopunk.exe")]
public class Plugin : BaseUnityPlugin
{
    /// <summary>
    /// Also serves as the Harmony instance id, so unpatching touches only this plugin's patches.
    /// </summary>
    public const string Guid = "galrezo.mycopunk.upgradecostpreview";
    public const string Title = "Quad's Upgrade Cost Preview";
    public const string Version = "0.1.0";

    internal static ManualLogSource Log;
    internal static ConfigEntry<bool> ShowTurbochargeCost;
    internal static ConfigEntry<bool> ShowOwned;

    private Harmony harmony;

    private void Awake()
    {
        Log = Logger;

        ShowTurbochargeCost = Config.Bind("General", "ShowTurbochargeCost", true,
            "Show what turbocharging an upgrade costs as soon as you point at it, not only once you start holding the key.");
        ShowOwned = Config.Bind("General", "ShowOwned", true,
            "Show each cost in the info panel against how much you have: \"40 / 125\".");

        harmony = new Harmony(Guid);
        harmony.PatchAll(typeof(Plugin).Assembly);
        Log.LogInfo(Title + " " + Version + " loaded");
    }

    private void OnDestroy() => harmony?.UnpatchSelf();
}
