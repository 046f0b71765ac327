using System.Windows;
using System.Windows.Controls;
using Gui.ViewModels;

namespace Gui.Views
{
    /// <summary>
    /// The path of the survey file, chosen with the dialog or dropped here.
    /// </summary>
    public partial class FileSelector : UserControl
    {
        public FileSelector()
        {
            InitializeComponent();
        }

        private FileSelectorViewModel ViewModel => (FileSelectorViewModel)DataContext;

        private void OnDragOver(object sender, DragEventArgs e) => ViewModel.DragOverCommand.Execute(e);

        private void OnDrop(object sender, DragEventArgs e) => ViewModel.DropCommand.Execute(e.Data);
    }
}
