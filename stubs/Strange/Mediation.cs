// Stand-in for the StrangeIoC library (mediation): not the library, a small replacement written from the game's
// calls. A View registers with the context of the nearest context view above it (else the first context); the
// context injects it and adds, injects and registers the mediators bound to its type.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinding
    {
        IMediationBinding ToMediator<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding BindView<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    using strange.extensions.mediation.api;

    public class View : MonoBehaviour
    {
        internal Context context;

        protected virtual void Awake() => Context.BubbleToContext(this);

        protected virtual void Start()
        {
        }

        protected virtual void OnDestroy()
        {
            if (context != null)
                context.RemoveView(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public IMediationBinding ToMediator<T>()
        {
            mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder : IMediationBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        private readonly Dictionary<View, List<Mediator>> mediated = new Dictionary<View, List<Mediator>>();

        public MediationBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public IMediationBinding BindView<T>()
        {
            if (!bindings.TryGetValue(typeof(T), out MediationBinding binding))
                bindings[typeof(T)] = binding = new MediationBinding();

            return binding;
        }

        internal void Register(View view)
        {
            injectionBinder.Inject(view, null);

            if (!bindings.TryGetValue(view.GetType(), out MediationBinding binding))
                return;

            var extra = new Dictionary<Type, object>();
            for (Type type = view.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                extra[type] = view;

            var mediators = new List<Mediator>();
            mediated[view] = mediators;
            foreach (Type mediatorType in binding.mediators)
            {
                var mediator = (Mediator) view.gameObject.AddComponent(mediatorType);
                injectionBinder.Inject(mediator, extra);
                mediators.Add(mediator);
                mediator.OnRegister();
            }
        }

        internal void Remove(View view)
        {
            if (!mediated.TryGetValue(view, out List<Mediator> mediators))
                return;

            mediated.Remove(view);
            foreach (Mediator mediator in mediators)
                mediator.OnRemove();
        }
    }
}
