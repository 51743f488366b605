/*
 * Registers the score model and the best score signal as cross-context singletons; the signal updates
 * the best score.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class BindScoreCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IScoreModel>().To<ScoreModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpdateBestScoreSignal>().ToSingleton().CrossContext();

            commandBinder.Bind<UpdateBestScoreSignal>().To<UpdateBestScoreCommand>();
        }
    }
}
