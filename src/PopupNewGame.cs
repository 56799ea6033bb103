/*
 * A PopupController subclass that adds no members, so it behaves exactly like its base.
 */
using UnityEngine;

public class PopupNewGame : PopupController {
}
