using UnityEngine;

/// <summary>
/// Chest state is kept in static fields, so it lasts for the session and never reaches disk.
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

        // Loading builds an empty array, so only a save fills the chest entries.
        chests = new ChestInformation[allChests.Length];
        if (save)
        {
            //Save Chest Data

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
