using UnityEngine;

public class HowToPlayController : MonoBehaviour {

    [SerializeField] string urlCardboard = "https://www.google.com/get/cardboard/";
    [SerializeField] string urlTutorialAndroidVR = string.Empty;
    [SerializeField] string urlTutorialAndroid360 = string.Empty;
    [SerializeField] string urlTutorialIosVR = string.Empty;
    [SerializeField] string urlTutorialIos360 = string.Empty;

    public void URLOpenCardboard() {
        Application.OpenURL(urlCardboard);
    }

    public void OpenVideoTutorialVR() {

        string _url = urlTutorialAndroidVR;

        #if UNITY_EDITOR
            _url = urlTutorialAndroidVR;
        #endif
        #if UNITY_ANDROID
            _url = urlTutorialAndroidVR;
        #endif
        #if !UNITY_ANDROID && !UNITY_EDITOR
            _url = urlTutorialIosVR;
        #endif

        Application.OpenURL(_url);

    }

    public void OpenVideoTutorial360() {

        string _url = urlTutorialAndroid360;

        #if UNITY_EDITOR
            _url = urlTutorialAndroid360;
        #endif
        #if UNITY_ANDROID
            _url = urlTutorialAndroid360;
        #endif
        #if !UNITY_ANDROID && !UNITY_EDITOR
            _url = urlTutorialIos360;
        #endif

        Application.OpenURL(_url);
    }
}
