/*
 * Loads the gameplay UI scene beside the core scene.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadGameplayUICommand : HCommand
    {
        public override void Execute() => SceneManager.LoadScene("GameplayUI", LoadSceneMode.Additive);
    }
}
