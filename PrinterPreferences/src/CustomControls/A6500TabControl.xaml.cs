using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for A6500TabControl.xaml
    /// </summary>
    public partial class A6500TabControl : TabControl
    {
        public A6500TabControl()
        {
            // Creates the three tabs; code touching DisplayGroup or AboutGroup must run after
            // this.
            InitializeComponent();
        }
    }
}
