using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's scene loading: each scene the game loads is built by its builder when the engine
/// raises sceneLoaded. The three level maps share one builder; the Loading scene has no objects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "Home": HomeScene.Build(); break;
            case "DustWall":
            case "IceWall":
            case "DustCastle":
            case "HunterWall": LevelScene.Build(scene.name); break;
        }
    }
}
