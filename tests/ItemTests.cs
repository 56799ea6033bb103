/*
 * Plays item scenes through World commands and checks the inventory, HUD text lines, score and
 * hidden-object search list. Items() and Rows() turn the inventory and the list rows into name
 * arrays, so order is compared as well as content. The search test reads the controller's private
 * displayedObjectsList through World.Field.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests
{
    static InventoryController Inventory { get { return InventoryController.instance; } }

    /// <summary>
    /// Order follows GetAllItems, so the expected arrays also fix the order of collection.
    /// </summary>
    static string[] Items() { return Inventory.GetAllItems().Select(i => i.name).ToArray(); }

    /// <summary>
    /// Only active Text components are gathered, because GetComponentsInChildren is called without
    /// includeInactive. They come back in hierarchy order.
    /// </summary>
    static string[] Rows() { return World.Object("SearchList").GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text).ToArray(); }

    [Fact]
    public void CollectingPutsAnItemInTheInventoryAndGoldOnTheScore()
    {
        World.NewGame();
        World.Run("look Stick", "wait 0.8");
        // The effect clone is fetched before it is destroyed. After 1.5 s it is within 0.6 of the
        // head, and 1 s later Unity's overloaded == reports it gone.
        GameObject effect = World.Object("CollectItemEffect(Clone)");
        Vector3 head = World.Object("Head").transform.position;
        World.Run("wait 1.5");
        Assert.True(Vector3.Distance(effect.transform.position, head) < 0.6f);
        World.Run("wait 1");
        Assert.True(effect == null);
        GameObject stick = World.Object("Stick");
        Assert.Equal(new[] { "Stick" }, Items());
        // The collected stick stays findable by name, but with its collider and renderer disabled.
        Assert.False(stick.GetComponent<Collider>().enabled);
        Assert.False(stick.GetComponent<Renderer>().enabled);
        Assert.Contains(AnalyticsController.analyticsInfoQueue, i => i.action == "Items Collected" && i.name == "Stick");
        Assert.Contains("Text PlayerRig/HUD/OnScreenText: \"A sturdy stick.\"", World.Lines);

        // The coin goes to the score, not the inventory: 10 gold, shown as HUD text and on
        // GoldDisplay.
        World.Run("look GoldCoin", "wait 3");
        Assert.Contains("Text PlayerRig/HUD/OnScreenText: \"Gold +10\"", World.Lines);
        Assert.Contains("Text PlayerRig/HUD/GoldDisplay: \"10\"", World.Lines);
        Assert.Equal(10, ScoreController.instance.Score);
        Assert.Equal(new[] { "Stick" }, Items());

        // Even with the gaze time set to INFINITE, the cloth is collected within 3 s.
        World.Run("send Cloth ChangeGazeTime INFINITE", "look Cloth", "wait 3");
        Assert.Equal(new[] { "Stick", "Cloth" }, Items());
    }

    [Fact]
    public void TheBagOpensTheHudWhoseSlotsHandOutAndTakeBackItems()
    {
        World.NewGame();
        // Looking up to 0 50 raises the bag (MoveUp). Gazing BagFocus opens the inventory, with
        // Slot6 active but its Info hidden.
        World.Run("look Stick", "wait 3", "look Cloth", "wait 3", "look 0 50", "wait 0.5");
        Assert.True(World.Get<Animator>("Bag").GetBool("MoveUp"));
        World.Run("look BagFocus", "wait 1");
        Assert.True(Inventory.inventory);
        Assert.True(World.Object("Slot6").activeInHierarchy);
        Assert.False(World.Object("Slot6").transform.Find("Info").gameObject.activeSelf);
        // Gazing a filled slot puts its item in hand at local (0, 0, 0.4). Gazing the empty Slot4
        // puts it down there and leaves the hand empty.
        World.Run("look Slot2", "wait 1");
        Assert.Equal("Cloth", Inventory.selectedItem.name);
        Assert.Equal(new Vector3(0, 0, 0.4f), Inventory.selectedItem.transform.localPosition);
        World.Run("look Slot4", "wait 1");
        Assert.Null(Inventory.selectedItem);
        Assert.Equal("Cloth", World.Get<InventoryItemspot>("Slot4").GetItem().name);
        World.Lines.Clear();
        // Gazing Info prints the stick's description on the HUD again.
        World.Run("look Info", "wait 1.5");
        Assert.Contains("Text PlayerRig/HUD/OnScreenText: \"A sturdy stick.\"", World.Lines);
        // Looking back down closes the inventory. The A key opens it again, as the openinventory
        // sound shows.
        World.Run("look 0 0", "wait 0.5");
        Assert.False(Inventory.inventory);
        World.Run("key A");
        Assert.True(World.Printed("Sound: openinventory"));
    }

    [Fact]
    public void AnItemInHandCombinesWithItsPartnerOrShowsThePairsText()
    {
        World.NewGame();
        // The sack yields a Root, so four items are held in the order collected.
        World.Run("look Stick", "wait 3", "look Cloth", "wait 3", "look Sack", "wait 4", "look Mushroom", "wait 3");
        Assert.Equal(new[] { "Stick", "Cloth", "Root", "Mushroom" }, Items());
        // Mushroom in hand (Slot4) on the root (Slot3) is a pair without a result. Only the pair's
        // text is printed.
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot4", "wait 1", "look Slot3", "wait 1");
        Assert.True(World.Printed("The mushroom and the root don't"));
        // Slot4 returns the mushroom. Then stick (Slot1) on cloth (Slot2) makes a Torch in hand:
        // both parts leave, and the torch is listed last.
        World.Run("look Slot4", "wait 1", "look Slot1", "wait 1", "look Slot2", "wait 1");
        Assert.Equal("Torch", Inventory.selectedItem.name);
        Assert.Equal(new[] { "Root", "Mushroom", "Torch" }, Items());
    }

    [Fact]
    public void ItemsInHandAreUsedOnObjects()
    {
        World.NewGame();
        // The stick on the torch holder gives that pair's own text and the wrongcombination sound.
        // The gate gives the generic "That doesn't work."
        World.Run("look Stick", "wait 3", "look Cloth", "wait 3", "look KeyRed", "wait 3", "look Mushroom", "wait 3",
            "look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot1", "wait 1", "look 0 0", "wait 0.5", "look TorchHolder", "wait 1.5");
        Assert.True(World.Printed("The stick alone won't burn."));
        Assert.True(World.Printed("Sound: wrongcombination"));
        World.Run("look Gate", "wait 1.5");
        Assert.True(World.Printed("That doesn't work."));

        // Slot1 takes back the stick and Slot3 hands out the red key, which opens the gate and
        // leaves the inventory.
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot1", "wait 1", "look Slot3", "wait 1", "look 0 0", "wait 0.5", "look Gate", "wait 1.5");
        Assert.True(World.Get<Animator>("Gate").enabled);
        Assert.DoesNotContain("KeyRed", Items());
        Assert.True(World.Printed("The key fits. The gate opens."));

        // Going by the assertions, Slot3 now holds the mushroom, and the mortar turns it into
        // MushroomPowder.
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot3", "wait 1", "look 0 0", "wait 0.5", "look Mortar", "wait 3");
        Assert.Contains("MushroomPowder", Items());
        Assert.DoesNotContain("Mushroom", Items());

        // The torch made from Slot1 and Slot2 lights Flame at the holder and stays in hand.
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot1", "wait 1", "look Slot2", "wait 1", "look 0 0", "wait 0.5", "look TorchHolder", "wait 1.5");
        Assert.Equal("Torch", Inventory.selectedItem.name);
        Assert.True(World.Object("Flame").activeSelf);

        // The shrine refuses the held torch with "Something blocks it."
        World.Run("look Shrine", "wait 1.5");
        Assert.True(World.Printed("Something blocks it."));
    }

    [Fact]
    public void TheSearchListOffersFourItemsAndRefillsAsTheyAreFound()
    {
        World.NewGame();
        World.Run("look Connector_0_1", "wait 3.5", "look Connector_1_2", "wait 3.5", "look Connector_2_3", "wait 8", "look Trapdoor", "wait 4");
        // The trapdoor at waypoint 4 loads the SearchRoom scene.
        Assert.Equal("SearchRoom", Application.loadedLevelName);
        World.Run("wait 1");
        HiddenObjectController list = World.Get<HiddenObjectController>("SearchList");
        // The same list instance is checked again after a find, so the controller must refill it
        // in place.
        var shown = (System.Collections.Generic.List<HiddenObject>)World.Field(list, "displayedObjectsList");
        Assert.Equal(4, shown.Count);
        Assert.Equal(shown.Select(h => h.itemName), Rows());
        // Takes the first of six names not on the list. With four shown, at least two remain.
        // Gazing it for 2 s collects nothing.
        string notListed = new[] { "Sand", "Papyrus", "Cog", "Prisma", "Statue01", "KeyBlue" }.First(n => !shown.Any(h => h.name == n));
        World.Run("look " + notListed, "wait 2");
        Assert.Empty(Items());
        string listed = shown[0].name;
        // Finding a listed object collects it, removes it from the list and brings the list back
        // to four, with the rows rewritten to match.
        World.Run("look " + listed, "wait 3");
        Assert.Equal(new[] { listed }, Items());
        Assert.Equal(4, shown.Count);
        Assert.DoesNotContain(shown, h => h.name == listed);
        Assert.Equal(shown.Select(h => h.itemName), Rows());
        Assert.StartsWith("Find these Objects:", World.Get<TextMesh>("ListText").text);
    }
}
