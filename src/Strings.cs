/// <summary>
/// Localization keys as compile-time string constants, each value spelled exactly like its field
/// name, so callers name a text key through a checked identifier instead of a loose literal.
/// Because the fields are const, their values are copied into calling code at compile time, and
/// changing a value takes effect only once those callers are rebuilt. The class holds no state and
/// no methods. Fields are listed in ordinal character-code order of their names: underscore sorts
/// after letters, which is why T_HINTS precedes T_HINT_01 and T_TUTORIAL precedes T_TUT_01.
/// </summary>
public class Strings
{
    /// <summary>
    /// Single keys for miscellaneous screens and objects. Each value must match the key in the text
    /// tables exactly, including case, since only the string is passed on.
    /// </summary>
    public const string T_ABOUTCARDBOARD = "T_ABOUTCARDBOARD";
    public const string T_ADS_CONTINUE = "T_ADS_CONTINUE";
    public const string T_ALCOVEDOOR_SIGN = "T_ALCOVEDOOR_SIGN";
    public const string T_ANOTHERWAY = "T_ANOTHERWAY";
    public const string T_APPNAME = "T_APPNAME";
    public const string T_BASSINFAKESWITCH = "T_BASSINFAKESWITCH";
    public const string T_COGMECHANISM = "T_COGMECHANISM";
    /// <summary>
    /// Combination keys name the two things being combined after the T_COMBINE_ prefix. Both CRACED
    /// and CRACKED spellings appear as separate keys, so a lookup must use whichever spelling the
    /// field holds.
    /// </summary>
    public const string T_COMBINE_BURNINGTORCHBOTTLEBOMB = "T_COMBINE_BURNINGTORCHBOTTLEBOMB";
    public const string T_COMBINE_CRACEDWALLBLACKPOWDER = "T_COMBINE_CRACEDWALLBLACKPOWDER";
    public const string T_COMBINE_CRACEDWALLBOTTLEBLACKPOWDER = "T_COMBINE_CRACEDWALLBOTTLEBLACKPOWDER";
    public const string T_COMBINE_CRACKEDWALLBOTTLEBOMB = "T_COMBINE_CRACKEDWALLBOTTLEBOMB";
    /// <summary>
    /// T_COMBINE_DEFAULT sorts between the CRACKED and MECHANISM keys because 'D' follows 'C' in
    /// ordinal order.
    /// </summary>
    public const string T_COMBINE_DEFAULT = "T_COMBINE_DEFAULT";
    public const string T_COMBINE_MECHANISMCOG = "T_COMBINE_MECHANISMCOG";
    public const string T_COMBINE_MUSHROOMBOTTLEEMPTY = "T_COMBINE_MUSHROOMBOTTLEEMPTY";
    public const string T_COMBINE_MUSHROOMPOWDERROOT = "T_COMBINE_MUSHROOMPOWDERROOT";
    public const string T_COMBINE_MUSHROOMROOT = "T_COMBINE_MUSHROOMROOT";
    public const string T_COMBINE_POWDERBOTTLEEMPTY = "T_COMBINE_POWDERBOTTLEEMPTY";
    public const string T_COMBINE_STATUEWRONGSLOT = "T_COMBINE_STATUEWRONGSLOT";
    public const string T_COMBINE_TORCHBURNINGROOT = "T_COMBINE_TORCHBURNINGROOT";
    public const string T_COMBINE_TORCHROOT = "T_COMBINE_TORCHROOT";
    public const string T_CONTINUE = "T_CONTINUE";
    /// <summary>
    /// Control labels share the T_CONTROLS_ prefix and sort by the action word that follows.
    /// </summary>
    public const string T_CONTROLS_BACK = "T_CONTROLS_BACK";
    public const string T_CONTROLS_CANCEL = "T_CONTROLS_CANCEL";
    public const string T_CONTROLS_CONFIRM = "T_CONTROLS_CONFIRM";
    public const string T_CONTROLS_CONTINUE = "T_CONTROLS_CONTINUE";
    public const string T_CONTROLS_MENU = "T_CONTROLS_MENU";
    public const string T_CONTROLS_MOVE = "T_CONTROLS_MOVE";
    public const string T_CONTROLS_PAUSE = "T_CONTROLS_PAUSE";
    public const string T_CONTROLS_QUIT = "T_CONTROLS_QUIT";
    public const string T_CONTROLS_SELECT = "T_CONTROLS_SELECT";
    public const string T_CONTROLS_START = "T_CONTROLS_START";
    public const string T_CONTROLS_ZOOM = "T_CONTROLS_ZOOM";
    public const string T_COPYRIGHT_FONT_CARTERONE = "T_COPYRIGHT_FONT_CARTERONE";
    /// <summary>
    /// Popup keys come in groups of header, text and answer buttons sharing one prefix; this group
    /// and the two below follow that shape.
    /// </summary>
    public const string T_CROSS_PROMO_HEADER = "T_CROSS_PROMO_HEADER";
    public const string T_CROSS_PROMO_LATER = "T_CROSS_PROMO_LATER";
    public const string T_CROSS_PROMO_TEXT = "T_CROSS_PROMO_TEXT";
    public const string T_CROSS_PROMO_YES = "T_CROSS_PROMO_YES";
    public const string T_DEADMAGICIAN = "T_DEADMAGICIAN";
    public const string T_EMPTYITEM = "T_EMPTYITEM";
    public const string T_FACEBOOK_LIKE_HEADER = "T_FACEBOOK_LIKE_HEADER";
    public const string T_FACEBOOK_LIKE_LATER = "T_FACEBOOK_LIKE_LATER";
    public const string T_FACEBOOK_LIKE_SHORT = "T_FACEBOOK_LIKE_SHORT";
    public const string T_FACEBOOK_LIKE_TEXT = "T_FACEBOOK_LIKE_TEXT";
    public const string T_FACEBOOK_LIKE_YES = "T_FACEBOOK_LIKE_YES";
    /// <summary>
    /// The forced-ads group adds separate free and pay answers beside continue.
    /// </summary>
    public const string T_FORCED_ADS_CONTINUE = "T_FORCED_ADS_CONTINUE";
    public const string T_FORCED_ADS_FREE = "T_FORCED_ADS_FREE";
    public const string T_FORCED_ADS_HEADER = "T_FORCED_ADS_HEADER";
    public const string T_FORCED_ADS_PAY = "T_FORCED_ADS_PAY";
    public const string T_FORCED_ADS_TEXT = "T_FORCED_ADS_TEXT";
    /// <summary>
    /// Service error and status keys; the six error keys share a T_GAMECENTER_ERROR_ prefix
    /// followed by the cause.
    /// </summary>
    public const string T_GAMECENTER_ERROR_AUTHENTICATING = "T_GAMECENTER_ERROR_AUTHENTICATING";
    public const string T_GAMECENTER_ERROR_CANCELLED = "T_GAMECENTER_ERROR_CANCELLED";
    public const string T_GAMECENTER_ERROR_CHALLENGE_INVALID = "T_GAMECENTER_ERROR_CHALLENGE_INVALID";
    public const string T_GAMECENTER_ERROR_GENERIC = "T_GAMECENTER_ERROR_GENERIC";
    public const string T_GAMECENTER_ERROR_NOT_AUTHENTICATED = "T_GAMECENTER_ERROR_NOT_AUTHENTICATED";
    public const string T_GAMECENTER_ERROR_UNEXPECTED_CONNECTION = "T_GAMECENTER_ERROR_UNEXPECTED_CONNECTION";
    public const string T_GAMECENTER_OK = "T_GAMECENTER_OK";
    public const string T_GAMECENTER_TITLE = "T_GAMECENTER_TITLE";
    /// <summary>
    /// T_GOLD sorts before the T_GOOGLE_ keys because 'L' precedes 'O'.
    /// </summary>
    public const string T_GOLD = "T_GOLD";
    /// <summary>
    /// Consent popup keys; the _SHORT variant sits beside the full text key as its own entry.
    /// </summary>
    public const string T_GOOGLE_ANALYTICS_NO = "T_GOOGLE_ANALYTICS_NO";
    public const string T_GOOGLE_ANALYTICS_TEXT = "T_GOOGLE_ANALYTICS_TEXT";
    public const string T_GOOGLE_ANALYTICS_TEXT_SHORT = "T_GOOGLE_ANALYTICS_TEXT_SHORT";
    public const string T_GOOGLE_ANALYTICS_TITLE = "T_GOOGLE_ANALYTICS_TITLE";
    public const string T_GOOGLE_ANALYTICS_YES = "T_GOOGLE_ANALYTICS_YES";
    public const string T_GOOGLE_GUEST = "T_GOOGLE_GUEST";
    public const string T_GOOGLE_LOGIN = "T_GOOGLE_LOGIN";
    public const string T_GOOGLE_LOGIN_TEXT = "T_GOOGLE_LOGIN_TEXT";
    public const string T_GOOGLE_LOGIN_TITLE = "T_GOOGLE_LOGIN_TITLE";
    public const string T_GOOGLE_LOGOUT = "T_GOOGLE_LOGOUT";
    /// <summary>
    /// T_HINTS is the heading key, and the numbered hints run from 01 to 15 with two digits, so 01
    /// to 09 keep their leading zero and sort correctly as text.
    /// </summary>
    public const string T_HINTS = "T_HINTS";
    public const string T_HINT_01 = "T_HINT_01";
    public const string T_HINT_02 = "T_HINT_02";
    public const string T_HINT_03 = "T_HINT_03";
    public const string T_HINT_04 = "T_HINT_04";
    public const string T_HINT_05 = "T_HINT_05";
    public const string T_HINT_06 = "T_HINT_06";
    public const string T_HINT_07 = "T_HINT_07";
    public const string T_HINT_08 = "T_HINT_08";
    public const string T_HINT_09 = "T_HINT_09";
    public const string T_HINT_10 = "T_HINT_10";
    public const string T_HINT_11 = "T_HINT_11";
    public const string T_HINT_12 = "T_HINT_12";
    public const string T_HINT_13 = "T_HINT_13";
    public const string T_HINT_14 = "T_HINT_14";
    public const string T_HINT_15 = "T_HINT_15";
    public const string T_HOWTOPLAY = "T_HOWTOPLAY";
    public const string T_HUD_COLLECTEDGOLD = "T_HUD_COLLECTEDGOLD";
    /// <summary>
    /// In-app purchase keys use the T_INAPP_ prefix; T_INNAPP_REMOVE_ADS further down is spelled
    /// with a double N and sorts after the T_INFO_ group for that reason.
    /// </summary>
    public const string T_INAPP_BUY = "T_INAPP_BUY";
    public const string T_INAPP_BUY_SHORT = "T_INAPP_BUY_SHORT";
    public const string T_INAPP_GET_IT = "T_INAPP_GET_IT";
    public const string T_INAPP_PURCHASES_FINISHED = "T_INAPP_PURCHASES_FINISHED";
    public const string T_INAPP_PURCHASE_POPUP = "T_INAPP_PURCHASE_POPUP";
    public const string T_INAPP_THANKS = "T_INAPP_THANKS";
    public const string T_INFO_COPYRIGHT = "T_INFO_COPYRIGHT";
    public const string T_INFO_DISCLAIMER_FLURRY = "T_INFO_DISCLAIMER_FLURRY";
    public const string T_INFO_DISCLAIMER_GOOGLE = "T_INFO_DISCLAIMER_GOOGLE";
    public const string T_INFO_DISCLAIMER_KIIP = "T_INFO_DISCLAIMER_KIIP";
    public const string T_INFO_DISCLAIMER_SPONSORPAY = "T_INFO_DISCLAIMER_SPONSORPAY";
    public const string T_INFO_DISCLAIMER_SUPERSONIC = "T_INFO_DISCLAIMER_SUPERSONIC";
    public const string T_INFO_HEADER = "T_INFO_HEADER";
    public const string T_INFO_OK = "T_INFO_OK";
    public const string T_INFO_PRIVACY_POLICY = "T_INFO_PRIVACY_POLICY";
    public const string T_INFO_SUPPORT_EMAIL = "T_INFO_SUPPORT_EMAIL";
    public const string T_INFO_VENDOR = "T_INFO_VENDOR";
    /// <summary>
    /// Must be looked up with the double-N spelling exactly as written.
    /// </summary>
    public const string T_INNAPP_REMOVE_ADS = "T_INNAPP_REMOVE_ADS";
    public const string T_INTERSTITIAL_COUNTDOWN = "T_INTERSTITIAL_COUNTDOWN";
    public const string T_INVENTORY_FULL = "T_INVENTORY_FULL";
    /// <summary>
    /// Inventory item keys, one per item state, so a lit and an unlit torch or an empty and a
    /// filled bottle each get their own text.
    /// </summary>
    public const string T_ITEM_BLACKPOWDER = "T_ITEM_BLACKPOWDER";
    public const string T_ITEM_BOTTLEBLACKPOWDER = "T_ITEM_BOTTLEBLACKPOWDER";
    public const string T_ITEM_BOTTLEBOMB = "T_ITEM_BOTTLEBOMB";
    public const string T_ITEM_BOTTLEEMPTY = "T_ITEM_BOTTLEEMPTY";
    public const string T_ITEM_BOTTLEPOISON = "T_ITEM_BOTTLEPOISON";
    public const string T_ITEM_BOTTLEPOWDER = "T_ITEM_BOTTLEPOWDER";
    public const string T_ITEM_BOTTLEWATER = "T_ITEM_BOTTLEWATER";
    public const string T_ITEM_CLOTH = "T_ITEM_CLOTH";
    public const string T_ITEM_COG = "T_ITEM_COG";
    public const string T_ITEM_KEYBLUE = "T_ITEM_KEYBLUE";
    public const string T_ITEM_KEYRED = "T_ITEM_KEYRED";
    public const string T_ITEM_KEYYELLOW = "T_ITEM_KEYYELLOW";
    public const string T_ITEM_MUSHROOM = "T_ITEM_MUSHROOM";
    public const string T_ITEM_MUSHROOMPOWDER = "T_ITEM_MUSHROOMPOWDER";
    public const string T_ITEM_PAPYRUS = "T_ITEM_PAPYRUS";
    public const string T_ITEM_PRISMA = "T_ITEM_PRISMA";
    public const string T_ITEM_SAND = "T_ITEM_SAND";
    /// <summary>
    /// The four statue keys differ only by a two-digit suffix.
    /// </summary>
    public const string T_ITEM_STATUE01 = "T_ITEM_STATUE01";
    public const string T_ITEM_STATUE02 = "T_ITEM_STATUE02";
    public const string T_ITEM_STATUE03 = "T_ITEM_STATUE03";
    public const string T_ITEM_STATUE04 = "T_ITEM_STATUE04";
    public const string T_ITEM_STICK = "T_ITEM_STICK";
    public const string T_ITEM_TORCH = "T_ITEM_TORCH";
    public const string T_ITEM_TORCHBURNING = "T_ITEM_TORCHBURNING";
    public const string T_LOADING = "T_LOADING";
    public const string T_LOCKED = "T_LOCKED";
    public const string T_MAINMENU = "T_MAINMENU";
    public const string T_MORE_GAMES = "T_MORE_GAMES";
    public const string T_MORE_GAMES_ASCII = "T_MORE_GAMES_ASCII";
    public const string T_NEWGAME = "T_NEWGAME";
    public const string T_NO = "T_NO";
    /// <summary>
    /// Object keys use the pattern object name, then _INV and the held item, for the text shown
    /// when that item is used on that object; a key without _INV is the object's own text.
    /// </summary>
    public const string T_OBJ_CRACEDWALL_INVBOTTLEBOMB = "T_OBJ_CRACEDWALL_INVBOTTLEBOMB";
    public const string T_OBJ_CRACKEDWALL = "T_OBJ_CRACKEDWALL";
    public const string T_OBJ_DOORBLUE_INVKEYBLUE = "T_OBJ_DOORBLUE_INVKEYBLUE";
    public const string T_OBJ_DOORBLUE_INVKEYRED = "T_OBJ_DOORBLUE_INVKEYRED";
    public const string T_OBJ_DOORBLUE_INVKEYYELLOW = "T_OBJ_DOORBLUE_INVKEYYELLOW";
    public const string T_OBJ_LIGHTTORCH = "T_OBJ_LIGHTTORCH";
    public const string T_OBJ_LIGHTTORCH_INVBURNING = "T_OBJ_LIGHTTORCH_INVBURNING";
    public const string T_OBJ_LIGHTTORCH_INVUNLIT = "T_OBJ_LIGHTTORCH_INVUNLIT";
    public const string T_OBJ_MORTARANDPESTLE = "T_OBJ_MORTARANDPESTLE";
    public const string T_OBJ_MORTARPESTLE_INVMUSHROOM = "T_OBJ_MORTARPESTLE_INVMUSHROOM";
    public const string T_OBJ_PRISMAHOLDER = "T_OBJ_PRISMAHOLDER";
    /// <summary>
    /// Keys for the same cracked wall appear under both the WALLCRACKED and the CRACEDWALL or
    /// CRACKEDWALL word orders, each a distinct key.
    /// </summary>
    public const string T_OBJ_WALLCRACKED_INVBLACKPOWDER = "T_OBJ_WALLCRACKED_INVBLACKPOWDER";
    public const string T_OBJ_WALLCRACKED_INVBOTTLEBOMB = "T_OBJ_WALLCRACKED_INVBOTTLEBOMB";
    public const string T_OBJ_WALLTORCH_INVTORCHUNLIT = "T_OBJ_WALLTORCH_INVTORCHUNLIT";
    public const string T_PLEASE_WAIT_TEXT = "T_PLEASE_WAIT_TEXT";
    /// <summary>
    /// T_POPUPBUTTON_MAINMENU sorts before the T_POPUP_ keys because 'B' precedes the underscore.
    /// </summary>
    public const string T_POPUPBUTTON_MAINMENU = "T_POPUPBUTTON_MAINMENU";
    public const string T_POPUP_GAMEEND = "T_POPUP_GAMEEND";
    public const string T_POPUP_NEWGAME = "T_POPUP_NEWGAME";
    public const string T_POPUP_QUIT = "T_POPUP_QUIT";
    public const string T_POPUP_USECARDBOARD = "T_POPUP_USECARDBOARD";
    public const string T_PREPARE_VR = "T_PREPARE_VR";
    public const string T_PREPARE_VR_2 = "T_PREPARE_VR_2";
    /// <summary>
    /// T_RATING_LATER_OLD follows T_RATING_LATER because a shorter prefix sorts first.
    /// </summary>
    public const string T_RATING_HEADER = "T_RATING_HEADER";
    public const string T_RATING_LATER = "T_RATING_LATER";
    public const string T_RATING_LATER_OLD = "T_RATING_LATER_OLD";
    public const string T_RATING_TEXT = "T_RATING_TEXT";
    public const string T_RATING_YES = "T_RATING_YES";
    /// <summary>
    /// The Android variants of the remove-ads answers sit right after their general keys.
    /// </summary>
    public const string T_REMOVE_ADS_FREE = "T_REMOVE_ADS_FREE";
    public const string T_REMOVE_ADS_HEADER = "T_REMOVE_ADS_HEADER";
    public const string T_REMOVE_ADS_NO = "T_REMOVE_ADS_NO";
    public const string T_REMOVE_ADS_NO_ANDROID = "T_REMOVE_ADS_NO_ANDROID";
    public const string T_REMOVE_ADS_PAY = "T_REMOVE_ADS_PAY";
    public const string T_REMOVE_ADS_PAY_ANDROID = "T_REMOVE_ADS_PAY_ANDROID";
    public const string T_REMOVE_ADS_TEXT = "T_REMOVE_ADS_TEXT";
    public const string T_RESTORE_TRANSACTIONS = "T_RESTORE_TRANSACTIONS";
    public const string T_RESTORE_TRANSACTIONS_BIG = "T_RESTORE_TRANSACTIONS_BIG";
    public const string T_RIDDLE_SWITCHES_NOCLUE = "T_RIDDLE_SWITCHES_NOCLUE";
    public const string T_ROOTBLOCK = "T_ROOTBLOCK";
    public const string T_ROOTBLOCK_INVBOTTLE = "T_ROOTBLOCK_INVBOTTLE";
    /// <summary>
    /// The score keys keep lower and mixed case after the prefix, and the value repeats that case
    /// exactly; ALL sorts first because upper-case letters precede lower-case ones.
    /// </summary>
    public const string T_SCORE_ALL = "T_SCORE_ALL";
    public const string T_SCORE_low = "T_SCORE_low";
    public const string T_SCORE_medium = "T_SCORE_medium";
    public const string T_SCORE_mediumHigh = "T_SCORE_mediumHigh";
    public const string T_SCORE_nothing = "T_SCORE_nothing";
    public const string T_SCORE_veryLow = "T_SCORE_veryLow";
    public const string T_SETTINGS = "T_SETTINGS";
    public const string T_SHOP_TEASER_1 = "T_SHOP_TEASER_1";
    public const string T_SHOP_TEASER_2 = "T_SHOP_TEASER_2";
    public const string T_STARTUP1 = "T_STARTUP1";
    public const string T_STARTUP2 = "T_STARTUP2";
    public const string T_STARTUP3 = "T_STARTUP3";
    public const string T_SWITCH_OPENBRIDGELEDGE = "T_SWITCH_OPENBRIDGELEDGE";
    public const string T_TUTORIAL = "T_TUTORIAL";
    /// <summary>
    /// Tutorial steps run from 01 to 12 with two digits; T_TUT_TORCH follows them because letters
    /// sort after digits.
    /// </summary>
    public const string T_TUT_01 = "T_TUT_01";
    public const string T_TUT_02 = "T_TUT_02";
    public const string T_TUT_03 = "T_TUT_03";
    public const string T_TUT_04 = "T_TUT_04";
    public const string T_TUT_05 = "T_TUT_05";
    public const string T_TUT_06 = "T_TUT_06";
    public const string T_TUT_07 = "T_TUT_07";
    public const string T_TUT_08 = "T_TUT_08";
    public const string T_TUT_09 = "T_TUT_09";
    public const string T_TUT_10 = "T_TUT_10";
    public const string T_TUT_11 = "T_TUT_11";
    public const string T_TUT_12 = "T_TUT_12";
    public const string T_TUT_TORCH = "T_TUT_TORCH";
    public const string T_VIDEO_TEXT = "T_VIDEO_TEXT";
    public const string T_VIDEO_TEXT_2 = "T_VIDEO_TEXT_2";
    /// <summary>
    /// Settings and VR labels.
    /// </summary>
    public const string T_VIRTUALNOSE = "T_VIRTUALNOSE";
    public const string T_VRHARDWARE = "T_VRHARDWARE";
    public const string T_VRMODE = "T_VRMODE";
    public const string T_YES = "T_YES";
}
