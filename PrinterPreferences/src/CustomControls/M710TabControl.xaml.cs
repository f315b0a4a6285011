using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for M710TabControl.xaml
    /// </summary>
    public partial class M710TabControl : TabControl
    {
        public M710TabControl()
        {
            // Creates the tabs; OrientationGroup and the other named groups exist only afterwards.
            InitializeComponent();
        }
    }
}
