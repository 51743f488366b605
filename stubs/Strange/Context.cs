// Stand-in for the StrangeIoC library (contexts): not the library, a small replacement written from the game's
// calls. A context owns an injection, a command and a mediation binder; the first context alive is the root,
// which views without a context view above them join. Views that come before their context is ready wait for it.
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public Context context;
        internal readonly List<View> waiting = new List<View>();

        protected virtual void OnDestroy()
        {
            if (context != null)
                context.OnRemove();
        }
    }

    public abstract class Context
    {
        public static Context firstContext;
        private static readonly List<View> orphans = new List<View>();

        public readonly IInjectionBinder injectionBinder;
        public readonly ICommandBinder commandBinder;
        public readonly IMediationBinder mediationBinder;

        private readonly List<View> pending = new List<View>();
        private bool ready;

        protected Context(MonoBehaviour view)
        {
            if (firstContext == null)
            {
                InjectionBinder.ResetCrossContext();
                firstContext = this;
            }

            var injection = new InjectionBinder();
            injectionBinder = injection;
            commandBinder = new CommandBinder(injection);
            mediationBinder = new MediationBinder(injection);
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<ICommandBinder>().ToValue(commandBinder);
            injectionBinder.Bind<IMediationBinder>().ToValue(mediationBinder);

            if (view is ContextView contextViewComponent)
            {
                contextViewComponent.context = this;
                AdoptAll(contextViewComponent.waiting);
            }

            if (firstContext == this)
                AdoptAll(orphans);
        }

        /// <summary>
        /// In StrangeIoC, Start is already implemented and runs the core setup, mapBindings,
        /// postBindings and launch in turn; here it is abstract, so each subclass must call
        /// mapBindings and postBindings itself, and no view is registered until postBindings sets
        /// ready.
        /// </summary>
        public abstract Context Start();

        protected virtual void mapBindings()
        {
        }

        /// <summary>Bindings are in place: views that waited are registered now, later ones at once.</summary>
        protected virtual void postBindings()
        {
            ready = true;
            foreach (View view in pending.ToArray())
                if (view != null)
                    Register(view);

            pending.Clear();
        }

        public virtual void OnRemove()
        {
            if (firstContext == this)
                firstContext = null;
        }

        internal static void BubbleToContext(View view)
        {
            for (Transform parent = view.transform; parent != null; parent = parent.parent)
            {
                ContextView contextView = parent.GetComponent<ContextView>();
                if (contextView == null)
                    continue;

                if (contextView.context != null)
                    contextView.context.AddView(view);
                else
                    contextView.waiting.Add(view);
                return;
            }

            if (firstContext != null)
                firstContext.AddView(view);
            else
                orphans.Add(view);
        }

        private void AdoptAll(List<View> views)
        {
            foreach (View view in views)
                AddView(view);

            views.Clear();
        }

        private void AddView(View view)
        {
            view.context = this;
            if (ready)
                Register(view);
            else
                pending.Add(view);
        }

        private void Register(View view) => ((MediationBinder) mediationBinder).Register(view);

        internal void RemoveView(View view)
        {
            pending.Remove(view);
            ((MediationBinder) mediationBinder).Remove(view);
        }
    }
}
