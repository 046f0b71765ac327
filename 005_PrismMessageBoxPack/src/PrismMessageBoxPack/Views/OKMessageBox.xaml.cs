/*
 * Code-behind that builds this WPF user control from its XAML markup.
 */
using System.Windows.Controls;

namespace PrismMessageBoxPack.Views
{
    /// <summary>
    /// OKMessageBox.xaml の相互作用ロジック
    /// </summary>
    public partial class OKMessageBox : UserControl
    {
        public OKMessageBox()
        {
            // Loads the elements declared in the markup.
            InitializeComponent();
        }
    }
}
