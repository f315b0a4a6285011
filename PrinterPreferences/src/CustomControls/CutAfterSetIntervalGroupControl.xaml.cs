/*
 * Code-behind for a WPF user control that loads its XAML content, then finds a named
 * DetailedTextBox inside CutAfterSetIntervalTemplate and attaches
 * TextRegexPreviews.IntegerTextbox_PreviewTextInput to it.
 */
using System.Windows.Controls;
using System.Windows;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for CutAfterSetIntervalGroupControl.xaml
    /// </summary>
    public partial class CutAfterSetIntervalGroupControl : UserControl
    {
        public CutAfterSetIntervalGroupControl()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which assigns the
            // CutAfterSetIntervalTemplate field. FindLogicalNode returns null when no element has
            // that name, so the handler is then skipped.
            DetailedTextBox IntegerTextBox =
                (DetailedTextBox)LogicalTreeHelper.FindLogicalNode(CutAfterSetIntervalTemplate, "DetailedTextBoxName");
            if (IntegerTextBox != null)
            {
                IntegerTextBox.AddPreviewTextHandler(TextRegexPreviews.IntegerTextbox_PreviewTextInput);
            }
        }
    }
}
