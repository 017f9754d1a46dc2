// Stand-in for the game: what the classes that the plugin patches do, plainly.
using Pigeon.HoverInfo;
using TMPro;
using UnityEngine;

namespace Pigeon.HoverInfo
{
    public struct UnlockActionParams { public bool OnlyShowCostWhileUnlocking; }
}

public class GearUpgradeUI : MonoBehaviour
{
    // the game shows the turbocharge cost only while the key is held
    public bool HasUnlockAction(ref UnlockActionParams data) => data.OnlyShowCostWhileUnlocking = true;
}

public class PlayerData
{
    public static PlayerData Instance;
    public Dictionary<string, int> resources = [];

    public int GetResource(string resource) => resources.GetValueOrDefault(resource);
}

public class UseResourceUI : MonoBehaviour
{
    public List<(string resource, int count)> costs;
    public Transform resourceParent;

    // the game's own layout: an entry a cost, 80 apart from the left
    public void Setup(List<(string resource, int count)> costs)
    {
        this.costs = costs;
        (resourceParent = new()).SetParent(transform);
        for (int i = 0; i < costs.Count; i++)
        {
            ResourceUI entry = new() { resource = costs[i].resource };
            entry.transform.SetParent(resourceParent);
            ((RectTransform)entry.transform).anchoredPosition = new(80f * i, 0f);
            entry.SetCount(costs[i].count, '\0');
        }
        ((RectTransform)transform).sizeDelta = new(80f * costs.Count + 40f, 0f);
    }
}

public class ResourceUI : MonoBehaviour
{
    public string resource;
    private readonly TextMeshProUGUI count = new();

    public TextMeshProUGUI GetCount() => count;

    public void SetCount(int count, char prefix) => this.count.SetText((prefix == 0 ? "" : prefix.ToString()) + count);
}
