/*
 * Builds the fixed-size main window, placing its top-left corner at that of the parent print
 * dialog before loading the XAML.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace PrinterPreferences
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region "Fields"
        #endregion

        #region "Constructors"
        public MainWindow() 
        {
            App.Log?.LogMsg(LogLevels.Production, "Main Window Starting...");

            // A Manual start location makes WPF use the Left and Top set below. The handle comes
            // from App.hPrintDialog, which App_Startup sets before creating this window.
            WindowStartupLocation = WindowStartupLocation.Manual;

            ResizeMode = ResizeMode.NoResize;

            User32Proxy.RECT rect = new();
            
            User32Proxy.GetWindowRect(((App)Application.Current).hPrintDialog, out rect);
            
            this.Left = rect.Left;
            this.Top = rect.Top;
            
            App.Log?.LogMsg(LogLevels.Production, "Init Components...");
            InitializeComponent();
        }
        #endregion

        #region "Methods"
        #endregion

        #region "Event Hanlers"
        #endregion
    }
}
