using UnityEngine;
using System.IO;

public static class SaveLoad {

	public static Game savedGame;
    public static string savegameName = "SaveGame.gd";

    public static void Save()
    {

        savedGame = new Game(true);
        //The file holds the chest states, one a line, so a later session can load them
        File.WriteAllLines(Application.persistentDataPath + "/" + savegameName, System.Array.ConvertAll(Game.chests, c => c.chestState.ToString()));
    }

    public static void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/" + savegameName))
        {
            // A save file from an earlier session gives the chest states back.
            if (savedGame == null)
            {
                Game.chests = System.Array.ConvertAll(File.ReadAllLines(Application.persistentDataPath + "/" + savegameName), s => new Game.ChestInformation { chestState = (DoorState)System.Enum.Parse(typeof(DoorState), s) });
                savedGame = new Game(false);
            }
            savedGame.RestoreStates();
        }
    }
}
