/*
 * Lets the user pick a target file either by dragging it onto the view or through a file browser
 * dialog. Either way, the chosen path is stored in Path for binding and published as
 * ChangeTargetFileEvent, so other view models can react to the new target.
 */
using Gui.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System.IO;
using System.Linq;
using System.Windows;

namespace Gui.ViewModels
{
    public class FileSelectorViewModel : BindableBase
    {
        private string _path;
        private IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;

        public string Path
        {
            get => _path;
            set => SetProperty(ref _path, value);
        }

        public DelegateCommand<DragEventArgs> DragOverCommand { get; }
        public DelegateCommand<IDataObject> DropCommand { get; }
        public DelegateCommand SelectFileCommand { get; }

        public FileSelectorViewModel(IEventAggregator ea, IDialogService dialogService)
        {
            DragOverCommand = new DelegateCommand<DragEventArgs>(DragOver);
            DropCommand = new DelegateCommand<IDataObject>(Drop);
            SelectFileCommand = new DelegateCommand(SelectFile);

            _eventAggregator = ea;
            _dialogService = dialogService;
        }

        private void DragOver(DragEventArgs e)
        {
            // Passing true lets data that can be converted to a file drop count as well, and the
            // copy cursor is shown only when such data is present.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
                e.Effects = DragDropEffects.Copy;
            else
                e.Effects = DragDropEffects.None;
            // Marking the event as handled means the view's own drag handling does not replace the
            // chosen effect.
            e.Handled = true;
        }

        private void Drop(IDataObject data)
        {
            var dropFiles = data.GetData(DataFormats.FileDrop) as string[];
            // Nothing happens if the dropped data is not a file list or the list is empty.
            if (dropFiles is null || dropFiles.Count() == 0)
                return;

            // Only the first of several dropped files is used, and it is taken as dropped, with no
            // check of its extension or of whether it exists.
            Path = dropFiles[0];
            _eventAggregator.GetEvent<ChangeTargetFileEvent>().Publish(dropFiles[0]);
        }

        /// <summary>
        /// ファイル選択処理
        /// </summary>
        private void SelectFile()
        {
            var path = _dialogService.ShowFileBrowserDialog("TTLG, zipファイルを選択してください。","TTLG ファイル(.ttlg, .zip)|*.ttlg;*.zip");
            // An empty result, or a path that is not on disk, leaves Path unchanged and publishes
            // no event.
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                Path = path;
                _eventAggregator.GetEvent<ChangeTargetFileEvent>().Publish(path);
            }
        }
    }
}
