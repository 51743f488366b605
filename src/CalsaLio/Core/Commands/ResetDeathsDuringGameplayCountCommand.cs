/*
 * Sets the in-game death counter back to zero when a game restarts.
 */
using CalsaLio.Core.Models;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class ResetDeathsDuringGameplayCountCommand : HCommand
    {
        [Inject] private IGameEndModel gameEndModel;

        public override void Execute() => gameEndModel.DeathsDuringGameplayCount = 0;
    }
}
