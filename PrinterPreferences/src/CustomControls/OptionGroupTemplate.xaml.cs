/*
 * Reusable group layout with a title, an optional bottom divider and three side-by-side item
 * containers whose column widths are dependency properties. The constructor sets defaults, builds
 * the XAML, then gives the title, divider and grid columns this control as DataContext, so any
 * bindings declared on them resolve against these properties. The content properties expose the
 * containers' item collections directly.
 */
namespace PrinterPreferences.CustomControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for OptionGroupTemplate.xaml
    /// </summary>
    public partial class OptionGroupTemplate : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the title is null until a caller sets it.
        /// </summary>
        public static readonly DependencyProperty GroupTitleProperty = DependencyProperty.Register("GroupTitle", typeof(string), typeof(OptionGroupTemplate));
        public string GroupTitle
        {
            get { return (string)GetValue(GroupTitleProperty); }
            set { SetValue(GroupTitleProperty, value); }
        }

        /// <summary>
        /// Registered without a default, which would make it false; the constructor sets it to true
        /// instead.
        /// </summary>
        public static readonly DependencyProperty DisplayLineDividerProperty = DependencyProperty.Register("DisplayLineDivider", typeof(bool), typeof(OptionGroupTemplate));
        public bool DisplayLineDivider
        {
            get { return (bool)GetValue(DisplayLineDividerProperty); }
            set { SetValue(DisplayLineDividerProperty, value); }
        }

        /// <summary>
        /// Star widths split space proportionally: with left at 2* and the others at 1*, the left
        /// column gets 2/4, or half, of the width.
        /// </summary>
        public static readonly DependencyProperty LeftContentWidthProperty = DependencyProperty.Register("LeftContentWidth", typeof(GridLength), typeof(OptionGroupTemplate));
        public GridLength LeftContentWidth
        {
            get { return (GridLength)GetValue(LeftContentWidthProperty); }
            set { SetValue(LeftContentWidthProperty, value); }
        }

        public static readonly DependencyProperty MiddleContentWidthProperty = DependencyProperty.Register("MiddleContentWidth", typeof(GridLength), typeof(OptionGroupTemplate));
        public GridLength MiddleContentWidth
        {
            get { return (GridLength)GetValue(MiddleContentWidthProperty); }
            set { SetValue(MiddleContentWidthProperty, value); }
        }

        public static readonly DependencyProperty RightContentWidthProperty = DependencyProperty.Register("RightContentWidth", typeof(GridLength), typeof(OptionGroupTemplate));
        public GridLength RightContentWidth
        {
            get { return (GridLength)GetValue(RightContentWidthProperty); }
            set { SetValue(RightContentWidthProperty, value); }
        }

        public ItemCollection MiddleContent
        {
            get { return MiddleContainer.Items; }
            set
            {
                // Assigning appends each item of the given collection and keeps items already
                // present; a null value throws when enumerated.
                foreach (object itemObj in value)
                    MiddleContainer.Items.Add(itemObj);
            }
        }

        public ItemCollection LeftContent
        {
            get { return LeftContainer.Items; }
            set
            {
                foreach (object itemObj in value)
                    LeftContainer.Items.Add(itemObj);
            }
        }

        public ItemCollection RightContent
        {
            get { return RightContainer.Items; }
            set
            {
                foreach (object itemObj in value)
                    RightContainer.Items.Add(itemObj);
            }
        }

        public OptionGroupTemplate()
        {
            // Set defaults
            this.DisplayLineDivider = true;
            // Each column defaults to 1*, so the three columns share the width equally unless
            // overridden.
            this.LeftContentWidth = new GridLength(1, GridUnitType.Star);
            this.MiddleContentWidth = new GridLength(1, GridUnitType.Star);
            this.RightContentWidth = new GridLength(1, GridUnitType.Star);

            InitializeComponent();

            // Runs after InitializeComponent because the named elements are only created there.
            this.GroupNameText.DataContext = this;
            this.BottomDivider.DataContext = this;
            // Columns also get this DataContext so their widths can follow the width properties.
            foreach (ColumnDefinition column in this.GroupGrid.ColumnDefinitions)
                column.DataContext = this;
        }
    }
}
