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
        /// Builds only the empty grid declared in the XAML; nothing else is set up here.
        /// </summary>
        public AboutGroupControl()
        {
            InitializeComponent();
        }
    }
}
