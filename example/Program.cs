// Stands in for the game: loads the plugin as BepInEx and Unity do, points at an upgrade and
// opens a panel of costs, one "cost:held" argument each.
#:project ../src/UpgradeCostPreview.csproj
#:property PublishAot=false
using Pigeon.HoverInfo;
using UnityEngine;
using UpgradeCostPreview;

Plugin plugin = new();
plugin.SendMessage("Awake");

PlayerData.Instance = new();
List<(string, int)> costs = [];
foreach (string arg in args)
{
    string[] cost = arg.Split(':');
    PlayerData.Instance.resources[arg] = int.Parse(cost[1]);
    costs.Add((arg, int.Parse(cost[0])));
}

UnlockActionParams data = new();
new GearUpgradeUI().HasUnlockAction(ref data);
Console.WriteLine("OnlyShowCostWhileUnlocking: " + data.OnlyShowCostWhileUnlocking);

UseResourceUI panel = new();
panel.Setup(costs);
Console.WriteLine("width: " + ((RectTransform)panel.transform).sizeDelta.x);
for (int i = 0; i < costs.Count; i++)
{
    Transform entry = panel.resourceParent.GetChild(i);
    Console.WriteLine(((RectTransform)entry).anchoredPosition.x + " " + entry.GetComponent<ResourceUI>().GetCount().text);
}

plugin.SendMessage("OnDestroy");
