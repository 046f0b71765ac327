/*
 * Code-behind building the yes/no WPF user control from its XAML.
 */
using System.Windows.Controls;

namespace PrismMessageBoxPack.Views
{
    /// <summary>
    /// YesNoMessageBox.xaml の相互作用ロジック
    /// </summary>
    public partial class YesNoMessageBox : UserControl
    {
        public YesNoMessageBox()
        {
            // Named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
