/*
 * Pairs one photo ledger type with whether its check box is ticked, raising change notifications
 * for both so a bound check box stays in sync.
 */
using Core.Shared;
using Prism.Mvvm;

namespace Gui.ViewModels
{
    public class PhotoLedgerTypeCheckBoxModel : BindableBase
    {
        private PhotoLedgerType _ledgerType;
        public PhotoLedgerType LedgerType
        {
            get => _ledgerType;
            set => SetProperty(ref _ledgerType, value);
        }
        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set { SetProperty(ref _isChecked, value); }
        }
        /// <summary>
        /// Assigns the backing fields directly, so construction raises no PropertyChanged.
        /// </summary>
        public PhotoLedgerTypeCheckBoxModel(PhotoLedgerType ledgerType, bool isChecked)
        {
            (_ledgerType, _isChecked) = (ledgerType, isChecked);
        }
    }
}
