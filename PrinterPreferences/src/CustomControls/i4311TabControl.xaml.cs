namespace PrinterPreferences.CustomControls
{
    /// <summary>
    ///     Interaction logic for i4311TabControl.xaml
    /// </summary>
    public partial class i4311TabControl : System.Windows.Controls.TabControl
    {
        public i4311TabControl()
        {
            // Loads the XAML; FileToPrinterGroup sits on the advanced tab and is null before this.
            InitializeComponent();
        }
    }
}
