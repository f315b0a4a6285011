using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for A6200TabControl.xaml
    /// </summary>
    public partial class A6200TabControl : TabControl
    {
        public A6200TabControl()
        {
            // Loads the XAML; named group fields such as CopyGroup are assigned only here.
            InitializeComponent();
        }
    }
}
