using System.Windows;

namespace PrinterPreferences
{
    /// <summary>
    /// Asks for the print job's file name: OK saves it, Cancel exits without saving.
    /// </summary>
    public partial class PromptFilenameWindow : Window
    {
        public PromptFilenameWindow()
        {
            InitializeComponent();
        }
    }
}
