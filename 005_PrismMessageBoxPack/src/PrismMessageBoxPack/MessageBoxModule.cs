/*
 * Registers the OK and Yes/No message box views with their view models as Prism dialogs, so the
 * dialog service can open them by name.
 */
using PrismMessageBoxPack.ViewModels;
using PrismMessageBoxPack.Views;
using Prism.Ioc;
using Prism.Modularity;

namespace PrismMessageBoxPack
{
    public class MessageBoxModule : IModule
    {
        /// <summary>
        /// Nothing needs to run after registration.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterDialog<OKMessageBox, OKMessageBoxViewModel>();
            containerRegistry.RegisterDialog<YesNoMessageBox, YesNoMessageBoxViewModel>();
        }
    }
}
