using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for A5500TabControl.xaml
    /// </summary>
    public partial class A5500TabControl : TabControl
    {
        public A5500TabControl()
        {
            // Builds the tabs from XAML; LabelGroup and other named groups are null before this.
            InitializeComponent();
        }
    }
}
