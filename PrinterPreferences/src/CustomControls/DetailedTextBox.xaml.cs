using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// A text box inside a named UserControl, so a group finds it by the name
    /// "DetailedTextBoxName" and filters its input.
    /// </summary>
    public partial class DetailedTextBox : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(DetailedTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public DetailedTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler receives the inner TextBox as its sender.
        /// </summary>
        public void AddPreviewTextHandler(TextCompositionEventHandler handler)
        {
            InnerTextBox.PreviewTextInput += handler;
        }
    }
}
