/*
 * Keeps the first tracker as the shared instance; any later duplicate destroys its own GameObject
 * on Awake.
 */
using UnityEngine;

public class GameProgressTracker : MonoBehaviour {

    public static GameProgressTracker instance;

    void Awake()
    {
        //Singleton Protection.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
