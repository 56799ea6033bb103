using hg.ApiWebLanguageKit;
using UnityEngine;
using static Build;

/// <summary>
/// Level1's items: a stick and a cloth that combine into a torch, a key and the gate it opens, a
/// mushroom, a sack that rewards a root, a mortar that grinds the mushroom, a torch holder that takes
/// the torch but not the stick, a shrine a riddle blocks, a gold coin, and a trapdoor down to the
/// search room.
/// </summary>
static partial class Level1Scene
{
    static void Items()
    {
        Transform room = Obj("Storeroom", dungeon).transform;
        GameObject torch = Engine.Asset(null, () => Item("Torch", null, Vector3.zero, "T_ITEM_TORCH", ItemType.MULTIUSE));
        GameObject root = Engine.Asset(null, () => Item("Root", null, Vector3.zero, "T_ITEM_ROOT", ItemType.SINGLEUSE));
        GameObject powder = Engine.Asset(null, () => Item("MushroomPowder", null, Vector3.zero, "T_ITEM_MUSHROOMPOWDER", ItemType.SINGLEUSE));

        GameObject stick = Item("Stick", room, new Vector3(-1, 1.2f, 1.5f), "T_ITEM_STICK", ItemType.COMBINATION);
        GameObject cloth = Item("Cloth", room, new Vector3(-1.5f, 1.2f, 0.5f), "T_ITEM_CLOTH", ItemType.COMBINATION);
        Add<InventoryItem>(stick, "combinationItem", cloth, "resultItem", torch);
        Add<InventoryItem>(cloth, "combinationItem", stick, "resultItem", torch);
        GameObject key = Item("KeyRed", room, new Vector3(1.5f, 1.2f, 0.5f), "T_ITEM_KEYRED", ItemType.SINGLEUSE);
        GameObject mushroom = Item("Mushroom", room, new Vector3(-0.5f, 1.2f, -1.5f), "T_ITEM_MUSHROOM", ItemType.SINGLEUSE);
        Add<CombineItemText>(mushroom, "combinationObject", root, "textKey", "T_COMBINE_MUSHROOMROOT");

        GameObject coin = Box("GoldCoin", room, new Vector3(0.5f, 1.2f, -1.5f), 0.2f);
        Add<GazeEvent_HiddenObjectTrigger>(coin, "canBeCollected", true, "triggeredObject", coin);
        Add<HiddenObject>(coin, "itemName", "GoldCoin", "type", HiddenObjectType.GOLD, "score", 10);
        Add<FocusItem>(coin, "gazeTime", GazeTime.SHORT);

        GameObject gate = Box("Gate", room, new Vector3(-2, 1.6f, 3));
        gate.AddComponent<Animator>();
        Add<HGLocalize>(gate, "localizationKey", "T_LOCKED");
        gate.AddComponent<Textmessage>();
        Add<ItemCombination>(gate, "type", CombinationType.REQUIREDITEM, "sourceItem", key, "localizationKey", "T_OBJ_DOORBLUE_INVKEYRED");
        Add<FocusItem>(gate, "gazeTime", GazeTime.SHORT, "usableObjects", new UseableObject[] { gate.AddComponent<ActivateAnimator>() }, "saveProgress", true);

        GameObject holder = Box("TorchHolder", room, new Vector3(2, 1.8f, 2));
        GameObject flame = Obj("Flame", holder.transform);
        flame.AddComponent<Light>();
        flame.SetActive(false);
        Add<ItemCombination>(holder, "type", CombinationType.WRONGCOMBINATION, "sourceItem", stick, "localizationKey", "T_OBJ_WALLTORCH_INVTORCHUNLIT");
        ItemCombination lightTorch = holder.AddComponent<ItemCombination>();
        Set(lightTorch, "type", CombinationType.REQUIREDITEM);
        Set(lightTorch, "sourceItem", torch);
        Set(lightTorch, "localizationKey", "T_OBJ_LIGHTTORCH");
        Add<GazeEvent_Trigger>(holder, "triggeredObject", flame);
        Add<FocusItem>(holder, "gazeTime", GazeTime.SHORT, "soundEffect", GlobalSounds.LIGHTTORCH);

        GameObject sack = Box("Sack", room, new Vector3(1.5f, 1.2f, -1));
        Add<ItemCombination>(sack, "type", CombinationType.REWARD, "rewardItem", root);
        Add<FocusItem>(sack, "gazeTime", GazeTime.SHORT, "useOnlyOnce", true, "soundEffect", GlobalSounds.CLOTH);

        GameObject mortar = Box("Mortar", room, new Vector3(-1.5f, 1.2f, -1));
        Add<ItemCombination>(mortar, "type", CombinationType.COMBINATION, "sourceItem", mushroom, "rewardItem", powder,
            "localizationKey", "T_OBJ_MORTARPESTLE_INVMUSHROOM");
        Add<FocusItem>(mortar, "gazeTime", GazeTime.SHORT, "soundEffect", GlobalSounds.GRINDMUSHROOM);

        GameObject trapdoor = Box("Trapdoor", dungeon, new Vector3(5.5f, 0.2f, 12));
        Add<FocusItem>(trapdoor, "gazeTime", GazeTime.LONG, "usableObjects", new UseableObject[] { Add<Event_SwitchScene>(trapdoor, "nextScene", 4) });

        GameObject shrine = Box("Shrine", room, new Vector3(0, 1.6f, -2));
        Add<FocusItem>(shrine, "gazeTime", GazeTime.SHORT, "blockedByRiddle", true, "blockingTextKey", "T_RIDDLE_SWITCHES_NOCLUE");
    }

    /// <summary>
    /// An item to collect: its text shows when it is gazed at, and it goes to the inventory. An item
    /// placed in a room is an instance of its prefab, by which a loaded game puts it back.
    /// </summary>
    public static GameObject Item(string name, Transform parent, Vector3 position, string key, ItemType type)
    {
        GameObject item = Box(name, parent, position, 0.3f);
        Add<HGLocalize>(item, "localizationKey", key);
        item.AddComponent<Textmessage>();
        Add<GazeEvent_HiddenObjectTrigger>(item, "canBeCollected", true, "triggeredObject", item);
        GameObject prefab = parent == null ? item : Engine.Asset(null, () => Item(name, null, Vector3.zero, key, type));
        Add<HiddenObject>(item, "itemName", name, "type", HiddenObjectType.REGULAR, "sfx", GlobalSounds.COLLECT, "prefab", prefab);
        Add<InventoryItem>(item, "itemType", type, "myName", name, "item", item);
        Add<FocusItem>(item, "gazeTime", GazeTime.SHORT);
        return item;
    }
}
