/*
 * Keeps the player's score and the maximum reachable score, and turns their ratio into a localized
 * rating text. In the first level, the score resets to zero and maxScore is rebuilt on Awake and
 * on each level load. IncreaseScore and SetScoreOnLoad both update the gold display. A second
 * instance removes only its own component and returns before any setup.
 */
using UnityEngine;
using galrerel;

public class ScoreController : MonoBehaviour {
    public static ScoreController instance;
    [SerializeField] int score;
    public float maxScore;
    int scoreInPercent;

    [Header("Score-depending texts")]
    string score_high;              // 80-100
    string score_mediumHigh;        // 60-80
    string score_medium;            // 40-60
    string score_low;               // 20-40
    string score_veryLow;           // 0-20
    string score_nothing;           // 0
    string score_text;

    public int Score {
        get { return score; }
        set { score = value; }
    }

    public float MaxScore {
        get { return maxScore; }
        private set { maxScore = value; }
    }

    public string ScoreText {
        get { return score_text; }
        private set { score_text = value; }
    }

    void Awake() {
        if (instance == null) {
            instance = this;
            Debug.Log("Init ScoreController");
        } else {
            Destroy(this);
            return;
        }

        if (Application.loadedLevelName == GameInfo.instance.sceneName_Level1) {
            score = 0;
            // Rebuilt only when the first level is current; other scenes keep the previous
            // maximum.
            UpdateMaxScore();
        }

        UpdateScoreTexts();
    }

    void OnLevelWasLoaded() {
        if (Application.loadedLevelName == GameInfo.instance.sceneName_Level1) {
            score = 0;
            UpdateMaxScore();
        }
    }

    void UpdateScoreTexts() {
        score_high = Language.Get("T_SCORE_ALL");
        score_mediumHigh = Language.Get("T_SCORE_mediumHigh");
        score_medium = Language.Get("T_SCORE_medium");
        score_low = Language.Get("T_SCORE_low");
        score_veryLow = Language.Get("T_SCORE_veryLow");
        score_nothing = Language.Get("T_SCORE_nothing");
    }

    public void SetScoreOnLoad(int _score) {
        score = _score;
        // Sets the score without recomputing the percent, so GetScoreInPercent keeps its old value
        // until the next IncreaseScore or TranslateScoreToText.
        GoldDisplay.instance.UpdateText(score.ToString());
    }

    public void IncreaseScore(int _score) {
        score += _score;
        // Floors the percentage: a score of 45 out of 120 gives 37.5, which becomes 37.
        scoreInPercent = Mathf.FloorToInt(((float)score / maxScore) * 100);

        GoldDisplay.instance.UpdateText(score.ToString());
        Debug.Log("Score: " + score.ToString() + "/" + maxScore.ToString());
        TranslateScoreToText();
    }

    public void UpdateMaxScore() {
        Debug.Log("Update max score");
        maxScore = 0;

        // add the score of all found objects
        HiddenObject[] hiddenObjects = FindObjectsOfType<HiddenObject>();
        for (int i = 0; i < hiddenObjects.Length; i++) {
            // Adds every HiddenObject's score present in the scene at this moment.
            maxScore += hiddenObjects[i].score;
        }

        // add score of all gold in chests
        Debug.Log("Check chests");
        ItemCombination[] chests = FindObjectsOfType<ItemCombination>();
        for (int i = 0; i < chests.Length; i++) {
            // Chests with no reward, or with a reward that is not a HiddenObject, add nothing;
            // only GOLD rewards count.
            GameObject go = chests[i].rewardItem;
            if (go == null) {
                continue;
            }

            HiddenObject ho = go.GetComponent<HiddenObject>();
            if (ho == null) {
                continue;
            }

            if (ho.type == HiddenObjectType.GOLD) {
                maxScore += ho.score;
            }
        }

        Debug.Log("Max score = " + maxScore.ToString());
    }

    /// <summary>
    /// Thresholds are strict. 81 percent gives the high text, exactly 80 gives mediumHigh, 37 gives
    /// low, and 0 or below gives the nothing text.
    /// </summary>
    public string TranslateScoreToText() {
        scoreInPercent = Mathf.FloorToInt(((float)score / maxScore) * 100);

        if (scoreInPercent > 80) {
            score_text = score_high;
        }
        else if (scoreInPercent > 60) {
            score_text = score_mediumHigh;
        }
        else if (scoreInPercent > 40) {
            score_text = score_medium;
        }
        else if (scoreInPercent > 20) {
            score_text = score_low;
        }
        else if (scoreInPercent > 0) {
            score_text = score_veryLow;
        }
        else {
            score_text = score_nothing;
        }

        return score_text;
    }

    public int GetScoreInPercent() {
        return scoreInPercent;
    }
}
