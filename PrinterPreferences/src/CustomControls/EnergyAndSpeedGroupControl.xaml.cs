/*
 * Code-behind for a WPF user control that loads its XAML content and then attaches preview-text
 * handlers to two DetailedTextBox elements. The box in EnergyGroupTemplate gets the integer
 * handler, and the box in SpeedGroupTemplate gets the decimal handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// Interaction logic for EnergyAndSpeedGroupControl.xaml
    /// </summary>
    public partial class EnergyAndSpeedGroupControl : UserControl
    {
        public EnergyAndSpeedGroupControl()
        {
            InitializeComponent();
            // Both lookups use the same element name but search different template roots, so each
            // one finds only the box inside its own group.
            DetailedTextBox IntegerEnergyTextBox =
                (DetailedTextBox)LogicalTreeHelper.FindLogicalNode(EnergyGroupTemplate, "DetailedTextBoxName");
            if (IntegerEnergyTextBox != null)
            {
                IntegerEnergyTextBox.AddPreviewTextHandler(TextRegexPreviews.IntegerTextbox_PreviewTextInput);
            }
            // This box is hooked separately, so a missing energy box does not stop the speed box
            // from getting its handler.
            DetailedTextBox DecimalSpeedTextBox =
                (DetailedTextBox)LogicalTreeHelper.FindLogicalNode(SpeedGroupTemplate, "DetailedTextBoxName");
            if (DecimalSpeedTextBox != null)
            {
                DecimalSpeedTextBox.AddPreviewTextHandler(TextRegexPreviews.DecimalTextBox_PreviewTextInput);
            }
        }
    }
}
