// Working replacement of Prism's application (Prism is not served here): it registers the
// services, the program's types and its modules, then shows the shell.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Services.Dialogs;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]

namespace Prism
{
    public abstract class PrismApplication : Application
    {
        private readonly Container container = new Container();

        protected IContainerProvider Container => container;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ContainerLocator.Container = container;
            container.RegisterInstance<IContainerProvider>(container);
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IDialogService>(new DialogService(container));
            RegisterTypes(container);

            var catalog = new ModuleCatalog();
            ConfigureModuleCatalog(catalog);
            var modules = catalog.Modules.Select(p => (IModule)container.Resolve(p)).ToList();
            modules.ForEach(p => p.RegisterTypes(container));
            // Modules are initialized here before CreateShell. Prism creates the shell first and
            // initializes the modules before showing it.
            modules.ForEach(p => p.OnInitialized(container));

            MainWindow = CreateShell();
            MainWindow.Show();
        }

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }
    }
}

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
        void OnInitialized(IContainerProvider containerProvider);
    }

    public interface IModuleCatalog
    {
        void AddModule<T>() where T : IModule;
    }

    public class ModuleCatalog : IModuleCatalog
    {
        internal List<System.Type> Modules { get; } = new List<System.Type>();

        public void AddModule<T>() where T : IModule => Modules.Add(typeof(T));
    }
}
