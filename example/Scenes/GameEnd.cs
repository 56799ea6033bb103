using UnityEngine;
using static Build;

/// <summary>
/// Scene 3, "GameEnd".
/// </summary>
static class GameEndScene
{
    public static void Create()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }
}
