using System.Windows.Controls;

namespace Gui.Views
{
    /// <summary>
    /// The progress of a conversion.
    /// </summary>
    public partial class Loading : UserControl
    {
        public Loading()
        {
            InitializeComponent();
        }
    }
}
