/*
 * Exposes the tab control in row 1, column 0 of MainGrid. Setting adds the given control at that
 * cell, and getting returns the first TabControl there, throwing if none exists.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace PrinterPreferences
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public TabControl PrinterTabControl
        {
            get
            {
                return MainGrid.Children.OfType<TabControl>().Where(ele => Grid.GetRow(ele) == 1 && Grid.GetColumn(ele) == 0).First();
            }
            set
            {
                Grid.SetRow(value, 1);
                Grid.SetColumn(value, 0);
                MainGrid.Children.Add(value);
            }
        }
    }
}
