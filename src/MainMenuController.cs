/*
 * Holds the UseableObjects for a new game and for a loaded game. StartNewGame calls Activate on
 * each new-game object in array order.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
    [SerializeField]
    [HeaderAttribute("New Game")]
    UseableObject[] usabelObjectsNewGame;

    [HeaderAttribute("Load Game")]
    [SerializeField]
    UseableObject[] usabelObjectsLoadGame;


    public void StartNewGame() {
        for (int i = 0; i < usabelObjectsNewGame.Length; i++) {
            usabelObjectsNewGame[i].Activate();
        }
    }

    public void LoadGame() {
        
    }
}
