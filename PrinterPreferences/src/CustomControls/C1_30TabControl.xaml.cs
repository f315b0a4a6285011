using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for C1_30TabControl.xaml
    /// </summary>
    public partial class C1_30TabControl : TabControl
    {
        public C1_30TabControl()
        {
            // Creates ContinuousLengthGroup and FileToPrinterGroup, which only some model tabs
            // declare; null until now.
            InitializeComponent();
        }
    }
}
