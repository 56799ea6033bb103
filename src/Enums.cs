/// <summary>
/// Shared enumerations for interactions, sounds, menus, popups, riddles, switches, routes and
/// tutorials. Only DoorDirection and RouteDirection assign explicit numbers; every other enum
/// counts from 0 in declaration order, so reordering members changes their stored integer values.
/// </summary>
public enum CombinationType { COMBINATION, REQUIREDITEM, REWARD, WRONGCOMBINATION }

public enum Direction { LEFT, RIGHT }

/// <summary>
/// UP is +1 and DOWN is -1, so a cast to int gives a signed unit step. With no access modifier this
/// enum is internal to its assembly.
/// </summary>
enum DoorDirection { UP = 1, DOWN = -1 }

[System.Serializable]
public enum DoorState { OPEN, CLOSED }

public enum EventTriggerTime { ENTER, STAY, EXIT }

public enum EventTriggerType { SINGLE, MULTI }

public enum GSConditionType
{
	Waypoint, InventoryItem, Chest, Switch, Door, FocusitemUsed, FocusItemSeen, Riddle, RiddleCondition
}

public enum GazeTime { LONG, SHORT, DIRECT, TRIGGER, INFINITE, EXTRALONG }

public enum GlobalSounds
{
	NOSOUND, COLLECT, CLOTH, UNLOCKSTONEDOOR, WALK, OPENINVENTORY, CLOSEINVENTORY, 
	RIDDLESUCCESS, RIDDLEERROR, ROTATECYLINDER, PICKUPGOLD, WAYPOINT, STICK, GAZE, 
	COMBINEITEM, ITEMFROMINVENTORY, ITEMININVENTORY, JADESTATUE, WRONGCOMBINATION, 
	SWITCHNORMAL, SWITCHNOFX, KEY, SANDDROP, FILLBOTTLE, GRINDMUSHROOM, LIGHTTORCH, 
	PRISMASOLVED, JUMP, STARTFIRE, PLACEJADESTATUE, PLACEJADESTATUEFINAL, INSERTCOGWHEEL, 
	/// <summary>
	/// MAX follows the last sound and equals 34, the count of entries before it, so it can size an
	/// array indexed by the other values.
	/// </summary>
	CLICK, TESTSOUND, MAX
}

public enum HiddenObjectType { REGULAR, GOLD }

public enum ItemType { SINGLEUSE, MULTIUSE, COMBINATION }

public enum MenuPopupState { NoPopup, NewGame, VR, Analytics, Quit }

/// <summary>
/// Max is 3 here, the count of menu states before it; ProgressType.MAX (7) and SoundType.MAX (2)
/// follow the same pattern.
/// </summary>
public enum MenuState { Main, Settings, HowToPlay, Max }

public enum PopupButtonType { OK, NO, MAINMENU, YES }

public enum PopupText
{
	/// <summary>
	/// UseCustomKey is 0, so an unset PopupText field reads as UseCustomKey.
	/// </summary>
	UseCustomKey,
	QUIT,
	RESTART,
	GAMEEND,
	PAUSE,
	TEST
}

public enum ProgressType
{
	NOONE, TEST, CHEST, ITEM, RIDDLE, SETTINGS, INFO, MAX
}

public enum RiddleState { UNSOLVED, SOLVED }

public enum RiddleType { MULTISWITCH, COMBINATION }

public enum RouteDirection
{
	/// <summary>
	/// The +1 and -1 values let a cast to int serve as a sign.
	/// </summary>
	FORWARD = 1, BACKWARDS = -1
}

public enum RoutePosition { START, END, INBETWEEN }

public enum SoundType { NOONE, TORCH, MAX }

public enum SwitchColor { DEFAULT, RED, GREEN, BLUE, YELLOW, MAGENTA, WHITE, CYAN }

/// <summary>
/// ON is 0, so an unset SwitchState reads as ON, not OFF.
/// </summary>
public enum SwitchState { ON, OFF }

public enum SwitchType { OnOff, ONESHOT }

public enum TimerType
{
	OFFDELAY, ONDELAY
}

public enum TutorialGazeEventType { ChangeGazeTime, NextTutorialTask }

public enum TutorialSituation { GAZE, TORCH, CHEST }

public enum TutorialTaskType { WAIT, LOOKAT, USE, COMBINE, SELECTITEM, OPENINVENTORY }
