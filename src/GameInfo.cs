/*
 * Persistent singleton holding the scene names that other scripts compare against; the first
 * instance survives scene loads and later copies destroy themselves.
 */
using UnityEngine;

public class GameInfo : MonoBehaviour {

	public static GameInfo instance;

	public	string sceneName_StartMenu;
	public	string sceneName_Level1;
	public	string sceneName_GameEnd;



    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        //Singleton Protection
        if (instance == null)
        {
            instance = this;
            Debug.Log("Set GameInfo instance");
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
