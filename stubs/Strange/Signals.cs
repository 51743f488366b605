// Stand-in for the StrangeIoC library (signals): not the library, a small replacement written from the game's
// calls. A signal calls its listeners, then hands the dispatch on to the commands bound to it.
using System;

namespace strange.extensions.signal.impl
{
    public abstract class BaseSignal
    {
        /// <summary>Raised after the listeners with the payload type and value (null for none); the command binder listens.</summary>
        internal event Action<Type, object> Dispatched = delegate { };

        protected void OnDispatched(Type payloadType, object payload) => Dispatched(payloadType, payload);
    }

    public class Signal : BaseSignal
    {
        private Action listeners = delegate { };

        public void AddListener(Action callback) => listeners += callback;

        public void RemoveListener(Action callback) => listeners -= callback;

        public void Dispatch()
        {
            listeners();
            OnDispatched(null, null);
        }
    }

    public class Signal<T> : BaseSignal
    {
        private Action<T> listeners = delegate { };

        public void AddListener(Action<T> callback) => listeners += callback;

        public void RemoveListener(Action<T> callback) => listeners -= callback;

        public void Dispatch(T payload)
        {
            listeners(payload);
            OnDispatched(typeof(T), payload);
        }
    }
}
