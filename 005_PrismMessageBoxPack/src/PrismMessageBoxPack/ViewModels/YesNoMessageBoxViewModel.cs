using Prism.Services.Dialogs;
using Prism.Mvvm;
using Prism.Commands;

namespace PrismMessageBoxPack.ViewModels
{
    /// <summary>
    /// Backs the two-button confirmation box. Message and Title come from the dialog parameters on
    /// open, and each command asks the host to close with a Yes or No result, which ShowYesNo hands
    /// back to its caller.
    /// </summary>
    public class YesNoMessageBoxViewModel : BindableBase, IDialogAware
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

        public DelegateCommand YesCommand { get; }
        public DelegateCommand NoCommand { get; }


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

        public YesNoMessageBoxViewModel()
        {
            // Each command raises RequestClose with its own ButtonResult. The host passes that
            // result to the ShowDialog callback, which is where ShowYesNo picks it up.
            YesCommand = new DelegateCommand(() => { RequestClose?.Invoke(new DialogResult(ButtonResult.Yes)); });
            NoCommand = new DelegateCommand(() => { RequestClose?.Invoke(new DialogResult(ButtonResult.No)); });
        }
    }
}
