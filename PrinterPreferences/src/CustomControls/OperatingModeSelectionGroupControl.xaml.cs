/*
 * Code-behind for a WPF user control; its constructor does nothing but load the XAML-defined
 * content via InitializeComponent.
 */
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for OperatingModeSelectionGroupControl.xaml
    /// </summary>
    public partial class OperatingModeSelectionGroupControl : UserControl
    {
        public OperatingModeSelectionGroupControl()
        {
            InitializeComponent();
        }
    }
}
