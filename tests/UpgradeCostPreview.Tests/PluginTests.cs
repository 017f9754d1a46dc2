/*
 * Exercises the plugin through the game stubs, with one test instance per fact as xUnit builds and
 * disposes them: each instance sends console output to a buffer, loads the plugin with 125 gold
 * held, and unloads it on dispose. Helpers open a fresh panel of gold costs and read back its
 * width, each entry's x or an entry's text, which the facts compare with what the patches should
 * give.
 */
using HarmonyLib;
using Pigeon.HoverInfo;
using UnityEngine;
using Xunit;

namespace UpgradeCostPreview.Tests;

// One class, as Harmony's patches are process-wide.
public class PluginTests : IDisposable
{
    private readonly Plugin plugin = new();
    private readonly StringWriter log = new();

    public PluginTests()
    {
        // Redirected before Awake, since the stubbed logger writes to the console and Loads looks
        // for the load message there.
        Console.SetOut(log);
        plugin.SendMessage("Awake");
        PlayerData.Instance = new() { resources = { ["gold"] = 125 } };
    }

    public void Dispose() => plugin.SendMessage("OnDestroy");

    private static UseResourceUI Open(params int[] counts)
    {
        UseResourceUI panel = new();
        panel.Setup([.. counts.Select(count => ("gold", count))]);
        return panel;
    }

    // the panel's width, then each entry's x
    private static float[] Layout(params int[] counts)
    {
        UseResourceUI panel = Open(counts);
        return [((RectTransform)panel.transform).sizeDelta.x,
            .. counts.Select((_, i) => ((RectTransform)panel.resourceParent.GetChild(i)).anchoredPosition.x)];
    }

    private static ResourceUI Entry() => Open(40).resourceParent.GetChild(0).GetComponent<ResourceUI>();

    private static bool OnlyShowCostWhileUnlocking()
    {
        UnlockActionParams data = new();
        new GearUpgradeUI().HasUnlockAction(ref data);
        return data.OnlyShowCostWhileUnlocking;
    }

    [Fact]
    public void Loads()
    {
        Assert.True(Harmony.HasAnyPatches(Plugin.Guid));
        Assert.Contains("Quad's Upgrade Cost Preview 0.1.0 loaded", log.ToString());
    }

    [Fact]
    public void ShowsTurbochargeCostUpfront() => Assert.False(OnlyShowCostWhileUnlocking());

    [Fact]
    public void SpreadsCostsAndWidensPanel()
    {
        // Unpatched, two costs give a width of 80 * 2 + 40 = 200 and x of 0 and 80, as
        // EachSettingTurnsItsFeatureOff shows; patched, they sit at -65 and 65 in a panel 290
        // wide.
        Assert.Equal([290f, -65f, 65f], Layout(40, 3));
        Assert.Equal([40f], Layout()); // the game's own width, with no costs
    }

    [Fact]
    public void ShowsHeldAmount()
    {
        // Each pass opens a new entry, so the held amount is read when Setup calls SetCount; for
        // example, 12345 shows as 12.3k.
        foreach ((int held, string shown) in new[] { (125, "125"), (12345, "12.3k"), (123456, "123k"), (2600000, "2.6M"), (12345678, "12M") })
        {
            PlayerData.Instance.resources["gold"] = held;
            Assert.Equal($"40<size=70%><color=#B8C2CC> / {shown}</color></size>", Entry().GetCount().text);
        }
        ResourceUI entry = Entry();
        entry.SetCount(3, '-');
        Assert.StartsWith("-3<size", entry.GetCount().text);

        // only in a cost panel, and with the player's data
        entry.transform.parent = null;
        entry.SetCount(40, '\0');
        Assert.Equal("40", entry.GetCount().text);
        PlayerData.Instance = null;
        Assert.Equal("40", Entry().GetCount().text);
    }

    [Fact]
    public void EachSettingTurnsItsFeatureOff()
    {
        Plugin.ShowTurbochargeCost.Value = false;
        Assert.True(OnlyShowCostWhileUnlocking());
        Plugin.ShowOwned.Value = false;
        // With ShowOwned off, the stub's own layout returns.
        Assert.Equal([200f, 0f, 80f], Layout(40, 3));
        Assert.Equal("40", Entry().GetCount().text);
    }

    private static void OtherModsPostfix() { }

    [Fact]
    public void UnloadingRemovesOnlyThisPluginsPatches()
    {
        Harmony other = new("other");
        other.Patch(AccessTools.Method(typeof(ResourceUI), "SetCount"), postfix: new(typeof(PluginTests), nameof(OtherModsPostfix)));
        plugin.SendMessage("OnDestroy");
        Assert.Equal("40", Entry().GetCount().text);
        Assert.True(Harmony.HasAnyPatches("other"));
        // Removes the other id's patch, which would otherwise stay on SetCount for later tests.
        other.UnpatchSelf();
    }
}
