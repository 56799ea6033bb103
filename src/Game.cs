using UnityEngine;

/// <summary>
/// Chest state is kept in static fields for the session; SaveLoad writes it to disk.
/// </summary>
[System.Serializable]
public class Game {
	public static Game current;
    public static ChestInformation[] chests;
    public static Switch[,] switches;
    public static DungeonSlidingDoor[,] doors;

	[System.Serializable]
	public class ChestInformation
    {
        public GameObject go;
        public DoorState chestState;
    }

    public Game(bool save)
    {
        //Chest Data
        Chest[] allChests = UnityEngine.Object.FindObjectsOfType<Chest>();
        Debug.Log(allChests.Length.ToString());

        // Only a save replaces the chest entries; loading keeps the saved ones.
        if (save)
        {
            //Save Chest Data
            chests = new ChestInformation[allChests.Length];
            for (int i = 0; i < allChests.Length; i++)
            {
                chests[i] = new ChestInformation();
                chests[i].go = allChests[i].gameObject;
                chests[i].chestState = allChests[i].chestState;
            }
        }
    }

    /// <summary>
    /// Relies on FindObjectsOfType returning chests in the same order and number as at save time.
    /// </summary>
    public void RestoreStates()
    {
        Chest[] allChests = UnityEngine.Object.FindObjectsOfType<Chest>();
        for (int i = 0; i < allChests.Length; i++)
        {
            allChests[i].SetState(chests[i].chestState);
        }
    }
}
