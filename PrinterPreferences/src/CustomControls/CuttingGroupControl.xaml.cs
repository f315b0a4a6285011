/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for CuttingGroupControl.xaml
    /// </summary>
    public partial class CuttingGroupControl : UserControl
    {
        public CuttingGroupControl()
        {
            InitializeComponent();
        }
    }
}
