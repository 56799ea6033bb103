/*
 * Evaluates one condition each frame by comparing the current state of a referenced game object
 * with an expected value chosen by conditionType. The result is stored in fulfilled for the owning
 * GS_Hint to read. Waypoint and inventory conditions can be inverted through isAtWaypoint and
 * itemIsInInventory.
 */
using UnityEngine;

[RequireComponent(typeof(GS_Hint))]
public class GS_HintCondition : MonoBehaviour {

    #region Variables

    [SerializeField]
    public GSConditionType conditionType;

    [SerializeField]
    public GameObject o_waypoint;

    [SerializeField]
    public GameObject o_chest;
    [SerializeField]
    public Switch o_switch;
    [SerializeField]
    public DungeonSlidingDoor o_door;

    [SerializeField]
    public GameObject o_item;

    [SerializeField]
    public FocusItem o_focusItem;

    [SerializeField]
    public Riddle o_riddle;
    [SerializeField]
    public RiddleCondition o_riddleCondition;

    public SwitchState switchState;

    public DoorState doorState;
    public DoorState chestState;

    public bool o_focusItemUsed;

    /// <summary>
    /// GS_Hint reads this field instead of calling CheckFulfilled, so it sees whatever this
    /// component's last Update wrote.
    /// </summary>
    public bool fulfilled;

    public bool isAtWaypoint = true;
    public bool itemIsInInventory = true;
    public bool o_focusItemSeen = true;

    /// <summary>
    /// Also serves as the expected state for RiddleCondition, where it is compared against that
    /// condition's value.
    /// </summary>
    public RiddleState o_riddleState = RiddleState.SOLVED;

    #endregion

    void Update()
    {
        CheckFulfilled();        
    }

    ///<summary>
    /// for debugging in update, collect data with this method.
    ///</summary>
    public bool CheckFulfilled()
    {        
        switch (conditionType)
        {
            case GSConditionType.Waypoint:
                // An unassigned waypoint makes the condition false in both directions, so an
                // inverted waypoint condition also needs a target.
                if (o_waypoint == null)
                {
                    fulfilled = false;
                    return false;
                }
                else
                {
                    if (isAtWaypoint)
                    {
                        fulfilled = DungeonWaypointController.instance.GetCurrentWaypointObject() == o_waypoint;
                        return fulfilled;  
                    }
                    else
                    {
                        // With isAtWaypoint off, the condition holds at every waypoint except
                        // o_waypoint.
                        fulfilled = DungeonWaypointController.instance.GetCurrentWaypointObject() != o_waypoint;
                        return fulfilled;
                    }                   
                }                 
                
            case GSConditionType.InventoryItem:
                if (itemIsInInventory)
                {
                    fulfilled = (InventoryController.instance.InventoryContainsItem(o_item));
                    return fulfilled;
                }
                else
                {
                    // With itemIsInInventory off, the condition holds while o_item is absent from
                    // the inventory.
                    fulfilled = !(InventoryController.instance.InventoryContainsItem(o_item));
                    return fulfilled;
                }
                
            case GSConditionType.Door:
                fulfilled = (o_door.doorState == doorState);
                return fulfilled;                

            case GSConditionType.Switch:
                fulfilled = (o_switch.switchState == switchState);
                return fulfilled;                

            case GSConditionType.FocusitemUsed:
                fulfilled = (o_focusItem.used == o_focusItemUsed);
                return fulfilled;

            case GSConditionType.FocusItemSeen:
                fulfilled = (o_focusItem.objectIsSeen == o_focusItemSeen);
                return fulfilled;

            case GSConditionType.Riddle:
                fulfilled = (o_riddle.riddleState == o_riddleState);
                return fulfilled;

            case GSConditionType.RiddleCondition:
                fulfilled = (o_riddleCondition.condition == o_riddleState);
                return fulfilled;

            // An unhandled type returns false but leaves fulfilled at its previous value.
            default:
                return false;
        }     
    }

    public void RemoveCondition()
    {
        // DestroyImmediate removes the component at once, which also works in edit mode, where
        // deferred Destroy is not allowed; false forbids destroying assets.
        DestroyImmediate(this, false);
    }
    
}
