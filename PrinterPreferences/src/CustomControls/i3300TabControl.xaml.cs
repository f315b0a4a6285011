namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for i3300TabControl.xaml
    /// </summary>
    public partial class i3300TabControl : System.Windows.Controls.TabControl
    {
        public i3300TabControl()
        {
            // Creates the groups, including CuttingGroup but not PrintQualityGroup; null until
            // this runs.
            InitializeComponent();
        }
    }
}
