/*
 * Code-behind for a WPF user control; its constructor does nothing but load the XAML-defined
 * content via InitializeComponent.
 */
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for ThermalPrintMethodsGroupControl.xaml
    /// </summary>
    public partial class ThermalPrintMethodsGroupControl : UserControl
    {
        public ThermalPrintMethodsGroupControl()
        {
            InitializeComponent();
        }
    }
}
