// Stand-in for the StrangeIoC library (injector part): not the library, a small replacement written from the
// game's calls. Binds types to implementations, singletons or values, shares cross-context bindings between
// contexts, and fills [Inject] fields and properties (private ones and those of base classes too).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
}

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
        object GetInstance(Type key);
    }
}

namespace strange.extensions.injector.api
{
    public interface IInjector
    {
        object Inject(object target, bool attemptConstructorInjection);
    }

    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object value);
        IInjectionBinding CrossContext();
    }

    public interface IInjectionBinder : strange.framework.api.IInstanceProvider
    {
        IInjector injector { get; }
        IInjectionBinding Bind<T>();
    }

    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder binder;
        internal readonly Type key;
        internal Type concrete;
        internal object value;
        internal bool hasValue;
        internal bool singleton;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = key;
            concrete = key;
        }

        public IInjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            this.value = value;
            hasValue = true;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            binder.MoveToCrossContext(this);
            return this;
        }
    }

    public class InjectionBinder : IInjectionBinder, IInjector
    {
        private static readonly Dictionary<Type, InjectionBinding> crossContextBindings = new Dictionary<Type, InjectionBinding>();
        private readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();

        public IInjector injector => this;

        /// <summary>Forgets every cross-context binding; a new root context starts from none.</summary>
        public static void ResetCrossContext() => crossContextBindings.Clear();

        public IInjectionBinding Bind<T>() => Bind(typeof(T));

        public InjectionBinding Bind(Type key)
        {
            var binding = new InjectionBinding(this, key);
            bindings[key] = binding;
            return binding;
        }

        internal void MoveToCrossContext(InjectionBinding binding)
        {
            bindings.Remove(binding.key);
            crossContextBindings[binding.key] = binding;
        }

        public bool HasBinding(Type key) => bindings.ContainsKey(key) || crossContextBindings.ContainsKey(key);

        public T GetInstance<T>() => (T) GetInstance(typeof(T));

        public object GetInstance(Type key) => Resolve(key, null);

        public object Inject(object target, bool attemptConstructorInjection) => Inject(target, null);

        /// <summary>Fills the [Inject] members of target; extra values (a signal's payload, a mediator's view) come first.</summary>
        public object Inject(object target, IDictionary<Type, object> extra)
        {
            for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute), true)))
                    field.SetValue(target, Resolve(field.FieldType, extra));

                foreach (PropertyInfo property in type.GetProperties(flags).Where(p => p.IsDefined(typeof(InjectAttribute), true)))
                    property.SetValue(target, Resolve(property.PropertyType, extra));
            }

            // No [PostConstruct] method is called once the members are filled, whereas StrangeIoC
            // calls such methods after injection.
            return target;
        }

        /// <summary>Creates type through its longest constructor, then injects it.</summary>
        public object Create(Type type, IDictionary<Type, object> extra)
        {
            // The constructor with the most parameters wins here, whereas StrangeIoC prefers one
            // tagged [Construct] and otherwise takes the one with the fewest parameters.
            ConstructorInfo constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderByDescending(c => c.GetParameters().Length).First();
            object[] args = constructor.GetParameters().Select(p => Resolve(p.ParameterType, extra)).ToArray();
            return Inject(constructor.Invoke(args), extra);
        }

        private object Resolve(Type key, IDictionary<Type, object> extra)
        {
            if (extra != null && extra.TryGetValue(key, out object given))
                return given;

            if (!bindings.TryGetValue(key, out InjectionBinding binding) && !crossContextBindings.TryGetValue(key, out binding))
                throw new InjectionException("No binding for " + key.FullName);

            // A bound value is handed out as given, with its [Inject] members left unfilled;
            // StrangeIoC injects into a value on its first retrieval unless the binding turns
            // injection off.
            if (binding.hasValue)
                return binding.value;

            if (!binding.singleton)
                return Create(binding.concrete, null);

            binding.value = Create(binding.concrete, null);
            binding.hasValue = true;
            return binding.value;
        }
    }
}
