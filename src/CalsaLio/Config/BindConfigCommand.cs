/*
 * Registers the config change signal and ConfigService as singletons shared across contexts, so
 * every context reads the same loaded configs.
 */
using CalsaLio.Strange;
using JetBrains.Annotations;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Config
{
    public class BindConfigCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnConfigChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<IConfigService>().To<ConfigService>().ToSingleton().CrossContext();
        }
    }
}
