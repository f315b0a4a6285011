using System.Windows;
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for CopyGroupControl.xaml
    /// </summary>
    public partial class CopyGroupControl : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML.
        /// </summary>
        public CopyGroupControl()
        {
            InitializeComponent();
        }
    }
}
