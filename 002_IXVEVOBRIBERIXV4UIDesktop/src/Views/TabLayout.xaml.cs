/*
 * Code-behind that only loads this tab control's XAML content.
 */
using System.Windows.Controls;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Views
{
    public partial class TabLayout : UserControl
    {
        public TabLayout()
        {
            InitializeComponent();
        }
    }
}
