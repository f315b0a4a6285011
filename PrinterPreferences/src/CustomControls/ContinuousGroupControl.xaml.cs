using System.Windows;
using System.Windows.Controls;
using PrinterPreferences.Properties;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for ContinuousGroupControl.xaml
    /// </summary>
    public partial class ContinuousGroupControl : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML.
        /// </summary>
        public ContinuousGroupControl()
        {
            InitializeComponent();
        }
    }
}
