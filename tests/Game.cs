using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, as in the game: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene as the start builds it and runs its first frame.</summary>
static class Game
{
    static Game() => Scenes.Register();

    public static GameObject Load(string scene)
    {
        Application.quit = false;
        Time.timeScale = 1;
        GlobalVariables.postp = true;
        SceneManager.LoadScene(scene);
        Program.Run("");
        return GameObject.Find("Lander");
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
