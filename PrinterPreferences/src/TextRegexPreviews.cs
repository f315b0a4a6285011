/*
 * Checks characters typed into WPF text boxes before they reach the box. Each PreviewTextInput
 * handler builds the text the box would hold after the input replaces the selection, and cancels
 * the input if that text fails its pattern. A carriage return (Enter) instead moves focus to the
 * main window. The two handlers differ only in their pattern.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrinterPreferences
{
    public class TextRegexPreviews
    {
        /// <summary>
        /// Allows an optional leading minus and up to three digits, so "-12" and "" pass but "1234"
        /// fails.
        /// </summary>
        private static Regex IntegerRegex = new Regex("^-?\\d{0,3}$");
        /// <summary>
        /// Allows up to five digits, one optional point and up to three decimals; "12345.678"
        /// passes, while "1.2345" and "-1" fail.
        /// </summary>
        private static Regex DecimalRegex = new Regex("^\\d{0,5}\\.?\\d{0,3}$");

        public static void IntegerTextbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textbox = sender as TextBox;
            string testString = textbox.Text;

            if (string.Equals(e.Text, "\r"))
            {
                Keyboard.ClearFocus();
                FocusManager.SetFocusedElement(
                    Application.Current.MainWindow,
                    Application.Current.MainWindow);

                return;
            }

            // With a selection, the input replaces it: "123" with "2" selected and "9" typed tests
            // "193".
            if (string.IsNullOrEmpty(textbox.SelectedText))
                testString = testString.Insert(textbox.SelectionStart, e.Text);
            else
                testString = testString.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, e.Text);

            if (!IntegerRegex.IsMatch(testString))
            {
                // Marking the event handled keeps the typed text out of the box.
                e.Handled = true;
                return;
            }

            e.Handled = false;
        }

        public static void DecimalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textbox = sender as TextBox;
            string testString = textbox.Text;

            if (string.Equals(e.Text, "\r"))
            {
                Keyboard.ClearFocus();
                FocusManager.SetFocusedElement(
                    Application.Current.MainWindow,
                    Application.Current.MainWindow);

                return;
            }

            if (string.IsNullOrEmpty(textbox.SelectedText))
                testString = testString.Insert(textbox.SelectionStart, e.Text);
            else
                testString = testString.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, e.Text);

            if (!DecimalRegex.IsMatch(testString))
            {
                e.Handled = true;
                return;
            }

            e.Handled = false;
        }
    }
}
