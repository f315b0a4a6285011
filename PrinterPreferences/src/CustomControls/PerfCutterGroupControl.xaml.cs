/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for PerfCutterGroupControl.xaml
    /// </summary>
    public partial class PerfCutterGroupControl : UserControl
    {
        public PerfCutterGroupControl()
        {
            InitializeComponent();
        }
    }
}
