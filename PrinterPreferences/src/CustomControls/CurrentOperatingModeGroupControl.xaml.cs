/*
 * Code-behind for a user control whose only logic is building its XAML-declared content when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using PrinterPreferences.Properties;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for CurrentOperatingModeGroupControl.xaml
    /// </summary>
    public partial class CurrentOperatingModeGroupControl : UserControl
    {
        public CurrentOperatingModeGroupControl()
        {
            InitializeComponent();
        }
    }
}
