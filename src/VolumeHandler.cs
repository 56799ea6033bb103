/*
 * Mutes all audio in every Awake and restores the saved volume on ResetVolume; the first instance
 * becomes the shared one, and later copies destroy their own GameObject.
 */
using UnityEngine;

public class VolumeHandler : MonoBehaviour
{
    public static VolumeHandler instance;
    
    private void Awake()
    {
        AudioListener.volume = 0;
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ResetVolume()
    {
        AudioListener.volume = SettingsController.instance.volume_all;
    }

}
