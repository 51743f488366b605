// Stand-in for the StrangeIoC library (commands): not the library, a small replacement written from the game's
// calls. Binds commands to a signal; each dispatch creates the commands, injects them (the signal's payload by
// its type) and executes them in the order they were bound.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding InSequence();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind<TSignal>();
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.command.api;

    public abstract class Command
    {
        public abstract void Execute();
    }

    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        public ICommandBinding To<T>()
        {
            commands.Add(typeof(T));
            return this;
        }

        /// <summary>Commands here never wait, so a sequence is the binding order, which every binding keeps.</summary>
        public ICommandBinding InSequence() => this;
    }

    public class CommandBinder : ICommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        public CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        /// <summary>The signal is bound as a singleton here when no context binds it yet; binding it again adds commands.</summary>
        public ICommandBinding Bind<TSignal>()
        {
            Type signalType = typeof(TSignal);
            if (bindings.TryGetValue(signalType, out CommandBinding binding))
                return binding;

            if (!injectionBinder.HasBinding(signalType))
                injectionBinder.Bind(signalType).ToSingleton();

            bindings[signalType] = binding = new CommandBinding();
            var signal = (BaseSignal) injectionBinder.GetInstance(signalType);
            signal.Dispatched += (payloadType, payload) => Execute(binding, payloadType, payload);
            return binding;
        }

        private void Execute(CommandBinding binding, Type payloadType, object payload)
        {
            var extra = payloadType == null ? null : new Dictionary<Type, object> { { payloadType, payload } };
            foreach (Type commandType in binding.commands.ToArray())
                ((Command) injectionBinder.Create(commandType, extra)).Execute();
        }
    }
}
