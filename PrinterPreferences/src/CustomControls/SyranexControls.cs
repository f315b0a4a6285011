using System.Windows.Controls;

namespace PrinterPreferences.CustomControls
{
    /// <summary>
    /// The window's main action button (OK).
    /// </summary>
    public class SyranexSolidButton : Button
    {
    }

    /// <summary>
    /// The window's secondary action button (Cancel).
    /// </summary>
    public class SyranexOutlineButton : Button
    {
    }

    /// <summary>
    /// The horizontal line under an option group.
    /// </summary>
    public class LineSeparator : Separator
    {
    }
}
