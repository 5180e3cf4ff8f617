// Stand-in for MvvmCross's IoC container (MvvmCross.Platform.Mvx), which is not served: singletons
// registered by type, and a type constructed by resolving its constructor's parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        static readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            singletons[typeof(TInterface)] = instance;
        }

        public static T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public static object IocConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }

        static object Resolve(Type type)
        {
            if (singletons.TryGetValue(type, out var instance))
                return instance;
            throw new InvalidOperationException("Nothing is registered for " + type.FullName);
        }
    }
}
