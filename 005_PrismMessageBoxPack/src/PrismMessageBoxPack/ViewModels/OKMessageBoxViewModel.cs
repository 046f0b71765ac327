using Prism.Services.Dialogs;
using Prism.Mvvm;
using Prism.Commands;

namespace PrismMessageBoxPack.ViewModels
{
    /// <summary>
    /// Backs the single-button message box: it copies the message and title from the dialog
    /// parameters when opened, and asks the host to close when OK runs.
    /// </summary>
    public class OKMessageBoxViewModel : BindableBase, IDialogAware
    {
        private string _title;
        public string Title
        {
            get => _title;
            set { SetProperty(ref _title, value); }
        }

        private string _message;
        public string Message
        {
            get => _message;
            set { SetProperty(ref _message, value); }
        }

        public DelegateCommand OkCommand { get; }


        #region IDialogAware Members
        public event System.Action<IDialogResult> RequestClose;

        /// <summary>
        /// Closing is never vetoed.
        /// </summary>
        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            Message = parameters.GetValue<string>("Message");
            Title = parameters.GetValue<string>("Title");
        }
        #endregion

        public OKMessageBoxViewModel()
        {
            // Passing null asks to close without a result object. The ?. skips the call when no
            // dialog host is listening.
            OkCommand = new DelegateCommand(() => { RequestClose?.Invoke(null); });
        }
    }
}
