/*
 * Turns progress events into a percentage for a loading view. A reset event sets the total and
 * clears the count, and each update event adds to that count.
 */
using Gui.Events;
using Prism.Events;
using Prism.Mvvm;

namespace Gui.ViewModels
{
    public class LoadingViewModel : BindableBase
    {
        private int totalCount;
        private int value;
        public int ProgressValue
        {
            // The result is a truncated percentage: with a total of 8 and a count of 3 it is 3 / 8
            // × 100 = 37.5, which gives 37. A total of zero gives 0 and avoids division by zero.
            get => totalCount == 0 ? 0 : (int)((float)value / totalCount * 100f);
        }

        public LoadingViewModel(IEventAggregator ea)
        {
            ea.GetEvent<ResetProgressEvent>().Subscribe(totalCount =>
            {
                this.totalCount = totalCount;
                this.value = 0;
                RaisePropertyChanged(nameof(this.ProgressValue));
            });
            ea.GetEvent<UpdateProgressEvent>().Subscribe(value =>
            {
                // Updates are added to the running count rather than replacing it.
                this.value += value;
                RaisePropertyChanged(nameof(this.ProgressValue));
            });
        }
    }
}
