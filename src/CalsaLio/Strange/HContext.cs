/*
 * Base of the app's contexts. Start maps the context's own bindings, then dispatches its three start-up phases
 * in order: bind commands, init commands, then, once waiting views are registered, launch commands. Each phase
 * signal belongs to its own context. Live contexts can be looked up by type until their view is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    public class HContext : Context
    {
        private static readonly List<HContext> contexts = new List<HContext>();

        public HContext(MonoBehaviour view) : base(view)
        {
            injectionBinder.Bind<HMapContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HLaunchContextSignal>().ToSingleton();
            contexts.Add(this);
        }

        public static T GetContext<T>() where T : HContext => contexts.OfType<T>().FirstOrDefault();

        public override Context Start()
        {
            mapBindings();
            injectionBinder.GetInstance<HMapContextBindingsSignal>().Dispatch();
            injectionBinder.GetInstance<HPostContextBindingsSignal>().Dispatch();
            postBindings();
            injectionBinder.GetInstance<HLaunchContextSignal>().Dispatch();
            return this;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            contexts.Remove(this);
        }
    }
}
