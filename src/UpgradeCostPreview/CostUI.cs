using Pigeon.HoverInfo;
using HarmonyLib;
using TMPro;
using UnityEngine;

namespace UpgradeCostPreview;

/// <summary>
/// The turbocharge cost is normally only shown while the key is held. Clearing
/// OnlyShowCostWhileUnlocking makes it show as soon as the upgrade is pointed at.
/// </summary>
[HarmonyPatch(typeof(GearUpgradeUI), nameof(GearUpgradeUI.HasUnlockAction))]
internal static class ShowCostUpfront
{
    private static void Postfix(ref UnlockActionParams data)
    {
        if (Plugin.ShowTurbochargeCost.Value)
            data.OnlyShowCostWhileUnlocking = false;
    }
}

/// <summary>
/// Spreads the cost entries to a fixed pitch so the wider "count / owned" text fits,
/// and widens the panel to match.
/// </summary>
[HarmonyPatch(typeof(UseResourceUI), nameof(UseResourceUI.Setup))]
internal static class WiderCosts
{
    // horizontal pitch of one cost entry
    private const float Spacing = 130f;

    private static void Postfix(UseResourceUI __instance)
    {
        // With no costs there is nothing to place, and n = 0 would make the panel only 30 wide.
        if (!Plugin.ShowOwned.Value || __instance.costs.Count == 0) return;

        int n = __instance.costs.Count;
        for (int i = 0; i < n && i < __instance.resourceParent.childCount; i++)
        {
            RectTransform child = (RectTransform)__instance.resourceParent.GetChild(i);
            // Centres n entries around zero. For n = 2: entry 0 at -130 + 65 = -65 and entry 1 at
            // 0 + 65 = 65. The bound on childCount skips any entry that has no child to move.
            child.anchoredPosition = new Vector2((i - n * 0.5f) * Spacing + 65f, child.anchoredPosition.y);
        }

        RectTransform rt = (RectTransform)__instance.transform;
        // Panel width follows the entry count; for n = 2 it is 130 * 2 + 30 = 290.
        rt.sizeDelta = new Vector2(Spacing * n + 30f, rt.sizeDelta.y);
    }
}

/// <summary>
/// Appends how much of the resource the player holds to each cost entry's text.
/// </summary>
[HarmonyPatch(typeof(ResourceUI), nameof(ResourceUI.SetCount))]
internal static class ShowOwned
{
    private static void Postfix(ResourceUI __instance, int count, char prefix)
    {
        if (!Plugin.ShowOwned.Value || __instance.resource == null || PlayerData.Instance == null) return;

        // only cost entries inside a UseResourceUI
        if (__instance.GetComponentInParent<UseResourceUI>() == null) return;

        int held = PlayerData.Instance.GetResource(__instance.resource);
        TextMeshProUGUI tmp = __instance.GetCount();
        tmp.textWrappingMode = TextWrappingModes.NoWrap;
        // let the longer text run past its box rather than wrap
        tmp.overflowMode = TextOverflowModes.Overflow;
        // A zero char means no sign was passed, so nothing is written before the count.
        tmp.SetText((prefix == 0 ? "" : prefix.ToString())
            + count.ToString()
            + "<size=70%><color=#B8C2CC> / " + Compact(held) + "</color></size>");
    }

    // shortens large holdings to "12.5k" or "2.6M"; the cost itself stays exact
    private static string Compact(int n)
    {
        // Below 10000 the value stays exact. 12345 gives "12.3k" and 123456 gives "123k".
        if (n < 1000000) return n < 10000 ? n.ToString() : (n / 1000f).ToString(n < 100000 ? "0.#" : "0") + "k";
        // 2600000 gives "2.6M"; from 10000000 up there are no decimals.
        return (n / 1000000f).ToString(n < 10000000 ? "0.#" : "0") + "M";
    }
}
