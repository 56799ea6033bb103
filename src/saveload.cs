using UnityEngine;
using System.IO;

public static class SaveLoad {

	public static Game savedGame;
    public static string savegameName = "SaveGame.gd";

    public static void Save()
    {

        savedGame = new Game(true);
        //The chest states live in static fields, the file only marks an existing save
        FileStream file = File.Create(Application.persistentDataPath + "/" + savegameName);
        file.Close();
    }

    public static void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/" + savegameName))
        {
            // A save file from an earlier session restores nothing once the static state is gone.
            if (savedGame != null)
            {
                savedGame.RestoreStates();
            }
        }
    }
}
