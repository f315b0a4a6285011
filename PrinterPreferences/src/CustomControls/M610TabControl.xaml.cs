using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for M610TabControl.xaml
    /// </summary>
    public partial class M610TabControl : TabControl
    {
        public M610TabControl()
        {
            // Creates the named groups, including ContinuousLengthGroup; they stay null before
            // this call.
            InitializeComponent();
        }
    }
}
