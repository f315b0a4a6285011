using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for LabelGroupControl.xaml
    /// </summary>
    public partial class LabelGroupControl : UserControl
    {
        public LabelGroupControl()
        {
            // Builds the panel from its markup; no input filter is attached here.
            InitializeComponent();
        }
    }
}
