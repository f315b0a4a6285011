using System.Windows;
using System.Windows.Controls;
using PrinterPreferences.Properties;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for AboutGroupControl.xaml
    /// </summary>
    public partial class AboutGroupControl : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML.
        /// </summary>
        public AboutGroupControl()
        {
            InitializeComponent();
        }
    }
}
