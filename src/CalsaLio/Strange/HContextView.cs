/*
 * Scene component that creates its context on Awake. The root context (the first one created) starts from
 * Start, once every context view of the scene exists; other contexts start when a command asks them to.
 */
using System;
using strange.extensions.context.impl;

namespace CalsaLio.Strange
{
    public class HContextView<T> : ContextView where T : HContext
    {
        protected virtual void Awake() => Activator.CreateInstance(typeof(T), new object[] { this });

        protected virtual void Start()
        {
            if (Context.firstContext == context)
                context.Start();
        }
    }
}
