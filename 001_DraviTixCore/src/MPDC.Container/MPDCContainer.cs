using System;
using System.Collections.Generic;
using System.Reflection;

namespace MPDC.Container
{
    public sealed class MPDCContainer
    {
        public static MPDCContainer Instance { get; } = new MPDCContainer();

        readonly Dictionary<Type, Func<object>> factories = new Dictionary<Type, Func<object>>();
        readonly object syncRoot = new object();

        MPDCContainer()
        {
        }

        // Binds TInterface to TImplementation: a new instance on each Get, or one shared instance
        // when TImplementation is marked [Lifetime(Lifetime.Singleton)]. Registering again replaces the binding.
        public void Register<TInterface, TImplementation>() where TImplementation : TInterface, new()
        {
            Func<object> factory = () => new TImplementation();

            if (typeof(TImplementation).GetCustomAttribute<LifetimeAttribute>()?.Lifetime == Lifetime.Singleton)
            {
                var instance = new Lazy<object>(factory);
                factory = () => instance.Value;
            }

            lock (syncRoot)
                factories[typeof(TInterface)] = factory;
        }

        // Binds TInterface to an instance made by the caller (the platform's services).
        public void Register<TInterface>(TInterface instance)
        {
            lock (syncRoot)
                factories[typeof(TInterface)] = () => instance;
        }

        public T Get<T>()
        {
            Func<object> factory;

            lock (syncRoot)
            {
                if (!factories.TryGetValue(typeof(T), out factory))
                    throw new InvalidOperationException($"{typeof(T).FullName} is not registered.");
            }

            return (T)factory();
        }
    }
}
