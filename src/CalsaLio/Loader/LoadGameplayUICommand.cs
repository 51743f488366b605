/*
 * Loads the gameplay UI scene beside the core scene.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadGameplayUICommand : HCommand
    {
        private const string GAMEPLAY_UI_SCENE = "GameplayUI";

        public override void Execute() => SceneManager.LoadScene(GAMEPLAY_UI_SCENE, LoadSceneMode.Additive);
    }
}
