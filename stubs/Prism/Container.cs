// Working replacement of Prism's container (Prism is not served here): registrations, and
// resolving with constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
        object Resolve(Type type);
    }

    public interface IContainerRegistry
    {
        void RegisterInstance<T>(T instance);
        void Register<TFrom, TTo>() where TTo : TFrom;
        /// <summary>Registers a dialog view under its class name, with its view model.</summary>
        void RegisterDialog<TView, TViewModel>();
    }

    /// <summary>The container of the running application.</summary>
    public static class ContainerLocator
    {
        public static IContainerProvider Container { get; internal set; }
    }

    public class Container : IContainerProvider, IContainerRegistry
    {
        private readonly Dictionary<Type, Func<object>> registrations = new Dictionary<Type, Func<object>>();
        internal readonly Dictionary<string, (Type View, Type ViewModel)> Dialogs = new Dictionary<string, (Type, Type)>();

        public void RegisterInstance<T>(T instance) => registrations[typeof(T)] = () => instance;

        public void Register<TFrom, TTo>() where TTo : TFrom => registrations[typeof(TFrom)] = () => Create(typeof(TTo));

        public void RegisterDialog<TView, TViewModel>() => Dialogs[typeof(TView).Name] = (typeof(TView), typeof(TViewModel));

        public T Resolve<T>() => (T)Resolve(typeof(T));

        /// <summary>A registered type, or a new instance of a class.</summary>
        public object Resolve(Type type) => registrations.TryGetValue(type, out var factory) ? factory() : Create(type);

        private object Create(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(p => p.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
