/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for StoreToFileGroupControl.xaml
    /// </summary>
    public partial class StoreToFileGroupControl : UserControl
    {
        public StoreToFileGroupControl()
        {
            InitializeComponent();
        }
    }
}
