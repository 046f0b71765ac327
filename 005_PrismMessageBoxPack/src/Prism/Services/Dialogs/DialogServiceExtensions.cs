/*
 * Adds extension methods to Prism's dialog service. Two of them open the registered OK and Yes/No
 * message boxes by name, passing the message and title as dialog parameters. The other three show
 * Ookii Vista-style save, open and folder dialogs directly. Those three return the chosen path, or
 * an empty string (save, open) or null (folder) when nothing usable is chosen.
 */
using Ookii.Dialogs.Wpf;
using System.IO;

namespace Prism.Services.Dialogs
{
    public static class DialogServiceExtensions
    {
        public static void ShowOK(this IDialogService dlgService, string message, string title = "通知")
        {
            var dialogParams = new DialogParameters();
            // The keys "Message" and "Title" must match the ones the message box view models read
            // in OnDialogOpened.
            dialogParams.Add("Message", message);
            dialogParams.Add("Title", title);
            // The name must match the view registered in MessageBoxModule, since RegisterDialog
            // uses the view's type name by default. No callback is passed, so the result is
            // discarded.
            dlgService.ShowDialog("OKMessageBox", dialogParams, null);
        }

        public static ButtonResult ShowYesNo(this IDialogService dlgService, string message, string title = "確認")
        {
            var dialogParams = new DialogParameters();
            dialogParams.Add("Message", message);
            dialogParams.Add("Title", title);
            // Cancel is only the starting value; the callback overwrites it with the result the
            // dialog closes with.
            var dialogRes = ButtonResult.Cancel;
            // ShowDialog is modal and blocks until the box closes, so the callback has already set
            // dialogRes when the next line returns it.
            dlgService.ShowDialog("YesNoMessageBox", dialogParams, r => dialogRes = r.Result);
            return dialogRes;
        }

        public static string ShowSaveFileDialog(this IDialogService dlgService, string fileName, string fileExtension, string title = "保存先を指定してください")
        {
            // For fileExtension ".csv" the filter becomes "*.csv|*.csv", a single entry whose
            // label and pattern match. OverwritePrompt asks before an existing file is replaced.
            var dlg = new VistaSaveFileDialog
            {
                Title = title,
                DefaultExt = fileExtension,
                FileName = fileName,
                RestoreDirectory = true,
                OverwritePrompt = true,
                Filter = $"*{fileExtension}|*{fileExtension}"
            };

            // A path is returned only when the user confirms and its folder exists; otherwise the
            // empty string stands for cancel.
            if (dlg.ShowDialog() == true && Directory.Exists(Path.GetDirectoryName(dlg.FileName)))
            {
                return dlg.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>ファイル選択ダイアログボックスを開く</summary>
        public static string ShowFileBrowserDialog(this IDialogService dlgService, string title, string filter = "")
        {
            var openFileDialog = new VistaOpenFileDialog
            {
                Title = title,
                Filter = filter
            };

            if (openFileDialog.ShowDialog() == true)
            {
                return openFileDialog.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>フォルダ選択ダイアログボックスを開く</summary>
        public static string ShowOpenFolderDialog(this IDialogService dlgService, string description)
        {
            var openFolderDialog = new VistaFolderBrowserDialog
            {
                UseDescriptionForTitle = true,
                Description = description
            };

            if (openFolderDialog.ShowDialog() == true)
            {
                return openFolderDialog.SelectedPath;
            }
            else
            {
                // Unlike the two file dialogs, cancelling here yields null, so callers must test
                // for null rather than for an empty string.
                return null;
            }
        }
    }
}
