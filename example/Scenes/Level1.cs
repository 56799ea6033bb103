using UnityEngine;
using static Build;

/// <summary>
/// Scene 2, "Level1": the dungeon.
/// </summary>
static partial class Level1Scene
{
    public static void Create()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }
}
