// Working replacement of Prism's MVVM helpers (Prism is not served here): change notification,
// commands, view models wired to views by name, and AddRange on collections.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Prism.Ioc;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// With AutoWireViewModel set, a view X.Views.Name gets X.ViewModels.NameViewModel from the
    /// container as its DataContext.
    /// </summary>
    public static class ViewModelLocator
    {
        public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
            "AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), new PropertyMetadata(false, AutoWire));

        public static bool GetAutoWireViewModel(DependencyObject view) => (bool)view.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject view, bool value) => view.SetValue(AutoWireViewModelProperty, value);

        private static void AutoWire(DependencyObject view, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue || ContainerLocator.Container == null || !(view is FrameworkElement element)) return;
            var type = view.GetType();
            // The suffix is always ViewModel, so a view named MainView looks for MainViewViewModel
            // here. Prism adds only Model to a name that ends in View.
            var viewModelType = type.Assembly.GetType(type.FullName.Replace(".Views.", ".ViewModels.") + "ViewModel", true);
            element.DataContext = ContainerLocator.Container.Resolve(viewModelType);
        }
    }
}

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;

        public DelegateCommand(Action execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>
        /// CanExecute is always true, and CanExecuteChanged drops its handlers, unlike Prism, whose
        /// command can take a canExecute delegate and raise the event.
        /// </summary>
        public bool CanExecute(object parameter) => true;

        public void Execute() => execute();

        void ICommand.Execute(object parameter) => execute();
    }

    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public DelegateCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(T parameter) => execute(parameter);

        void ICommand.Execute(object parameter) => execute((T)parameter);
    }
}

namespace System.Collections.ObjectModel
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items) collection.Add(item);
        }
    }
}
