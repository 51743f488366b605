/*
 * Loads a fresh gameplay scene beside the core scene, unloading the one already loaded.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadGameplayCommand : HCommand
    {
        private const string GAMEPLAY_SCENE = "Gameplay";

        public override void Execute()
        {
            if (SceneManager.GetSceneByName(GAMEPLAY_SCENE).isLoaded)
                SceneManager.UnloadSceneAsync(GAMEPLAY_SCENE);

            SceneManager.LoadScene(GAMEPLAY_SCENE, LoadSceneMode.Additive);
        }
    }
}
