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
        /// Builds only the empty grid declared in the XAML; no options are added.
        /// </summary>
        public ContinuousGroupControl()
        {
            InitializeComponent();
        }
    }
}
