/*
 * Code-behind for the paper tab. It loads its XAML and points the print-quality label at whichever
 * quality control is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Views
{
    public partial class TabPaper : UserControl
    {
        public TabPaper()
        {
            InitializeComponent();
        }

        private void StandardOptions_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // If the standard options are visible, the label's access key focuses the slider;
            // otherwise it focuses the combo box.
            PrintQualityLabel.Target = (bool)e.NewValue ? PrintQualitySlider : (UIElement)PageOutputQualityComboBox;
        }
    }
}
