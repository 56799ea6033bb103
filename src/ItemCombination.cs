/*
 * Describes one combination outcome: the source and reward items, a type that defaults to
 * WRONGCOMBINATION, and text looked up from localizationKey. The text is filled in Awake and again
 * whenever the public LocalizeTextkey is called.
 */
using UnityEngine;

public class ItemCombination : MonoBehaviour
{
    [SerializeField]
    public GameObject sourceItem;
    [SerializeField]
    public GameObject rewardItem;

    [SerializeField]
    public string localizationKey;
    public string text;

    [SerializeField]
    public CombinationType type = CombinationType.WRONGCOMBINATION;

    void Awake()
    {
        LocalizeTextkey();
    }

    public void LocalizeTextkey()
    {
        text = galrerel.Language.Get(localizationKey);
    }
}
