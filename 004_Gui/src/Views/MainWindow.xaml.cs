using System.Windows;
using System.Windows.Controls;
using Gui.ViewModels;

namespace Gui.Views
{
    /// <summary>
    /// The program's window; its events are handed on to the view model's commands.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private MainWindowViewModel ViewModel => (MainWindowViewModel)DataContext;

        private void OnLoaded(object sender, RoutedEventArgs e) => ViewModel.LoadedCommand.Execute();

        private void OnPreviewsSelectionChanged(object sender, SelectionChangedEventArgs e) => ViewModel.SelectPreviewCommand.Execute(e);
    }
}
