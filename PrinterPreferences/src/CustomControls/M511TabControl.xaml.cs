using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for M511TabControl.xaml
    /// </summary>
    public partial class M511TabControl : TabControl
    {
        public M511TabControl()
        {
            // Loads the XAML; this layout has no ContinuousLengthGroup field at all.
            InitializeComponent();
        }
    }
}
