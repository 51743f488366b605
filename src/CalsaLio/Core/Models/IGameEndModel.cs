/*
 * Ends a lost game, or offers a continue first; counts the deaths of the current run.
 */
namespace CalsaLio.Core.Models
{
    public interface IGameEndModel
    {
        int DeathsDuringGameplayCount { get; set; }

        void TryEndGame(string reason = null);
    }
}
