/*
 * Code-behind for a control that opens its popup from a button or from a press anywhere on its
 * grid.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BraneNia.App.UI.Controls
{
    /// <summary>
    /// Логика взаимодействия для DeliveryTypeSelector.xaml
    /// </summary>
    public partial class DeliveryTypeSelector : UserControl
    {
        public DeliveryTypeSelector()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
        }

        private async void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // For 500 ms after a press the popup stays open whatever is clicked; after that
            // StaysOpen is false again, and a click outside closes it.
            popup.IsOpen = true;
            popup.StaysOpen = true;
            await Task.Delay(500);
            popup.StaysOpen = false;
        }
    }
}
