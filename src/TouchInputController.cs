/*
 * Recognizes swipes from mouse-button input. A press records the start point and starts a timer,
 * and on release the travel and speed decide a direction. StartMenuController calls RecognizeSwipe
 * once per frame and sets allowSwipe, and ButtonPressed turns swiping off while a UI button is
 * held.
 */
using UnityEngine;

public class TouchInputController : MonoBehaviour {

    #region Singleton
    public static TouchInputController instance;
    #endregion

    [SerializeField] bool showIndicator = false;
    [SerializeField] Texture touchIndicator;

    /// <summary>
    /// Both thresholds are in screen pixels: distance per axis, and speed in pixels per second.
    /// </summary>
    [SerializeField] float minSwipeDistance = 100f;
    [SerializeField] float minSwipeSpeed = 1000f;

    public enum SwipeDirection { NOSWIPE, LEFT, RIGHT, UP, DOWN };
    SwipeDirection swipeDirection = SwipeDirection.NOSWIPE;
    Vector2 touchPosition;
    Vector2 releasePosition;
    float swipeSpeed;
    float swipeDistance;

    float time;
    bool touched = false;

    public bool allowSwipe = true;


    void Awake() {
        instance = this;
    }

    /// <summary>
    /// call this to avoid swiping whilst button is pressed
    /// </summary>
    public void ButtonPressed() {
        TouchPosition();
        allowSwipe = false;
    }
    public void ButtonRelease() {
    }

    void TouchPosition() {
        
        touchPosition = Input.mousePosition;
        releasePosition = Input.mousePosition;
        touched = true;
        time = 0;
    }
    void ReleasePosition() {
        
        releasePosition = Input.mousePosition;
    }

    /// <summary>
    /// Returns NOSWIPE on every frame except the release frame of a fast, mainly horizontal or
    /// vertical drag. With the defaults, pressing at x 600 and releasing at x 400 after 0.1 s gives
    /// 200 / 0.1 = 2000 px/s, above 1000. With a y change under 100 and x = 600 - 400 = 200 above
    /// 100, the result is LEFT.
    /// </summary>
    public SwipeDirection RecognizeSwipe() {

        if (!allowSwipe)
            return SwipeDirection.NOSWIPE;

        if (Input.GetMouseButtonDown(0)) {
            TouchPosition();
        }

        float distance = 0;
        if (touched) {
            time += Time.deltaTime;
        }

        
        swipeDirection = SwipeDirection.NOSWIPE;
        if (Input.GetMouseButtonUp(0) && allowSwipe) {
            ReleasePosition();
            distance = Vector2.Distance(touchPosition, releasePosition);
            swipeSpeed = distance / time;

            //calculate swipe
            float x = touchPosition.x - releasePosition.x;
            float y = touchPosition.y - releasePosition.y;
            // x and y are start minus end, so dragging leftward or downward gives positive values;
            // mouse y grows upward, so a positive y means DOWN.
            if (swipeSpeed > minSwipeSpeed) //fast swipe
            {
                if (Mathf.Abs(y) < minSwipeDistance) //horizontal swipe
                {
                    if (x > minSwipeDistance)
                        swipeDirection = SwipeDirection.LEFT;
                    else if (x < -minSwipeDistance)
                        swipeDirection = SwipeDirection.RIGHT;
                }
                else if (Mathf.Abs(x) < minSwipeDistance) //vertical swipe
                {
                    if (y > minSwipeDistance)
                        swipeDirection = SwipeDirection.DOWN;
                    else if (y < -minSwipeDistance)
                        swipeDirection = SwipeDirection.UP;
                }
            }
            Debug.Log("Swipe Recognized " + swipeDirection);
            // Clearing touched stops the timer until the next press resets it.
            touched = false;
        }

        return swipeDirection;
    }

    void OnGUI()
    {
        
    }
}
