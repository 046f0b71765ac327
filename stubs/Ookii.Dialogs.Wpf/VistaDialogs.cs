// Replacement of Ookii.Dialogs.Wpf (not served here): the three Vista dialogs, handed on to WPF's
// Microsoft.Win32 save, open and folder dialogs.
using Microsoft.Win32;

namespace Ookii.Dialogs.Wpf
{
    public class VistaSaveFileDialog
    {
        public string Title { get; set; }
        public string DefaultExt { get; set; }
        public string FileName { get; set; }
        public string Filter { get; set; }
        public bool RestoreDirectory { get; set; }
        public bool OverwritePrompt { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new SaveFileDialog { Title = Title, DefaultExt = DefaultExt, FileName = FileName, Filter = Filter, RestoreDirectory = RestoreDirectory, OverwritePrompt = OverwritePrompt };
            var result = dialog.ShowDialog();
            FileName = dialog.FileName;
            return result;
        }
    }

    public class VistaOpenFileDialog
    {
        public string Title { get; set; }
        public string Filter { get; set; }
        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new OpenFileDialog { Title = Title, Filter = Filter };
            var result = dialog.ShowDialog();
            FileName = dialog.FileName;
            return result;
        }
    }

    public class VistaFolderBrowserDialog
    {
        public string Description { get; set; }
        public bool UseDescriptionForTitle { get; set; }
        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            // SelectedPath is not passed in, so the dialog does not open at it, unlike Ookii's,
            // which starts there.
            var dialog = new OpenFolderDialog { Title = UseDescriptionForTitle ? Description : null };
            var result = dialog.ShowDialog();
            SelectedPath = dialog.FolderName;
            return result;
        }
    }
}
