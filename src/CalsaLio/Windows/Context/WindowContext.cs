/*
 * Dependency context for the window system: it binds the window model and factory so other
 * contexts can use them, attaches mediators to window views, and maps two binding signals to
 * command chains.
 */
using CalsaLio.AsyncLoader.Commands;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Leaderboards.ContextBinding;
using CalsaLio.Profile.Avatars;
using CalsaLio.Quit;
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Windows.Context{
    public class WindowContext : HContext{
        public WindowContext(MonoBehaviour view) : base(view){
        }

        protected override void mapBindings(){
            Debug.Log("[WindowContext] mapBindings()");
            injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton().CrossContext();
            // The factory is the instance already in the scene when bindings are mapped, found
            // with FindObjectOfType, not a new object.
            injectionBinder.Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>()).CrossContext();

            mediationBinder.BindView<WindowSound>().ToMediator<WindowSoundMediator>();

            // Close buttons get two mediators attached to the same view.
            mediationBinder.BindView<CloseWindowButton>().ToMediator<CloseWindowButtonMediator>().ToMediator<HButtonSoundMediator>();

            commandBinder.Bind<HMapContextBindingsSignal>().To<BindAsyncLoaderCommand>().To<BindCurrencyBonusWindowCommand>().To<BindSettingsWindowCommand>()
                .To<BindLeaderboardsWindowCommand>().To<BindAvatarsWindowCommand>().To<BindCustomizationWindowCommand>().To<BindQuitWindowCommand>().InSequence();

            // Init is tied to a signal separate from the binding commands above; InSequence runs
            // each chain's commands one after another.
            commandBinder.Bind<HPostContextBindingsSignal>().To<InitWindowModelCommand>().InSequence();
        }
    }

    public class WindowContextView : HContextView<WindowContext>{
    }
}
