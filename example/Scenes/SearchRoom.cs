using UnityEngine;
using static Build;

/// <summary>
/// Scene 4, "SearchRoom", below Level1's trapdoor: a search list of items to find, up to four at a
/// time, with its rows laid out by HiddenObjectDisplay.
/// </summary>
static class SearchRoomScene
{
    public static void Create()
    {
        Level1Scene.PlayerRig();
        string[] names = { "Sand", "Papyrus", "Cog", "Prisma", "Statue01", "KeyBlue" };
        Transform room = Obj("Shelves").transform;
        for (int i = 0; i < names.Length; i++)
            Level1Scene.Item(names[i], room, new Vector3(-2.5f + i, 1.2f, 2), "T_ITEM_" + names[i].ToUpperInvariant(), ItemType.SINGLEUSE);

        GameObject list = Obj("SearchList");
        TextMesh text = Label("ListText", list.transform, null, new Vector3(0, 2.5f, 3));
        GameObject row = Engine.Asset(null, () =>
        {
            GameObject r = Obj("Row");
            Obj("Name", r.transform).AddComponent<UnityEngine.UI.Text>();
            return r;
        });
        Add<HiddenObjectDisplay>(list, "uiHiddenobjectPrefab", row);
        Add<HiddenObjectController>(list, "myGuiText", text);
    }
}
