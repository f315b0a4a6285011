using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for J7300TabControl.xaml
    /// </summary>
    public partial class J7300TabControl : TabControl
    {
        public J7300TabControl()
        {
            // Creates all five settings groups, including PrintQualityGroup and CuttingGroup; null
            // before this.
            InitializeComponent();
        }
    }
}
