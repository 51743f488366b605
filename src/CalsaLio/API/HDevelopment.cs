using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HDevelopment
    {
        private readonly Dictionary<string, UnityAction> customDevActions = new Dictionary<string, UnityAction>();

        public IReadOnlyDictionary<string, UnityAction> CustomDevActions => customDevActions;

        [PublicAPI]
        public void AddCustomDevAction(string name, UnityAction action) => customDevActions[name] = action;

        [PublicAPI]
        public void RemoveCustomDevAction(string name) => customDevActions.Remove(name);
    }
}
