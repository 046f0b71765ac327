// Working replacement of Prism's dialog service (Prism is not served here): a registered view in
// a modal window titled by its view model, closed when the view model asks.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Prism.Ioc;

namespace Prism.Services.Dialogs
{
    /// <summary>
    /// This has only three of Prism's members, with Prism's values. There is no None, so a default
    /// ButtonResult here is an unnamed 0.
    /// </summary>
    public enum ButtonResult
    {
        Cancel = 2,
        Yes = 6,
        No = 7,
    }

    public interface IDialogParameters
    {
        T GetValue<T>(string key);
    }

    public class DialogParameters : IDialogParameters
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Add(string key, object value) => values[key] = value;

        public T GetValue<T>(string key) => values.TryGetValue(key, out var value) ? (T)value : default;
    }

    public interface IDialogResult
    {
        ButtonResult Result { get; }
    }

    public class DialogResult : IDialogResult
    {
        public ButtonResult Result { get; }

        public DialogResult(ButtonResult result)
        {
            Result = result;
        }
    }

    public interface IDialogAware
    {
        string Title { get; }
        event Action<IDialogResult> RequestClose;
        bool CanCloseDialog();
        void OnDialogClosed();
        void OnDialogOpened(IDialogParameters parameters);
    }

    public interface IDialogService
    {
        void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
    }

    public class DialogService : IDialogService
    {
        private readonly Container container;

        public DialogService(Container container)
        {
            this.container = container;
        }

        /// <summary>
        /// Blocks until the dialog closes; the callback gets the result the view model closed it
        /// with, and is not called when the window is closed otherwise.
        /// </summary>
        public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            var (viewType, viewModelType) = container.Dialogs[name];
            var viewModel = (IDialogAware)container.Resolve(viewModelType);
            var owner = Application.Current?.MainWindow;
            var window = new Window
            {
                Content = container.Resolve(viewType),
                DataContext = viewModel,
                Owner = owner != null && owner.IsVisible ? owner : null,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            window.SetBinding(Window.TitleProperty, new Binding(nameof(IDialogAware.Title)));

            IDialogResult result = null;
            viewModel.RequestClose += p =>
            {
                result = p;
                window.Close();
            };
            window.Closing += (sender, e) => e.Cancel = !viewModel.CanCloseDialog();
            window.Closed += (sender, e) => viewModel.OnDialogClosed();

            viewModel.OnDialogOpened(parameters);
            window.ShowDialog();
            if (result != null) callback?.Invoke(result);
        }
    }
}
