using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for M611TabControl.xaml
    /// </summary>
    public partial class M611TabControl : TabControl
    {
        public M611TabControl()
        {
            // Loads the XAML; every x:Name field, like LayoutGroup, is null until then.
            InitializeComponent();
        }
    }
}
