/*
 * Two-way WPF converter between Visibility and bool. Inverted picks the direction, Not negates the
 * bool side, and a value of the wrong type gives DependencyProperty.UnsetValue.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace BraneNia.App.UI.Converters
{
    public class VisToBoolConverter: IValueConverter
    {
        public bool Inverted { get; set; } = false;
        public bool Not { get; set; } = false;

        private object VisibilityToBool(object value)
        {
            if (value is Visibility visibility)
            {
                // Hidden and Collapsed both count as not visible; with Not set, Visible gives
                // false and Collapsed gives true.
                return (visibility == Visibility.Visible) ^ this.Not;
            }

            return DependencyProperty.UnsetValue;
        }

        private object BoolToVisibility(object value)
        {
            if (value is bool visible)
            {
                // Going to Visibility, false gives Collapsed, never Hidden; with Not set, true
                // gives Collapsed and false gives Visible.
                return (visible ^ this.Not) ? Visibility.Visible : Visibility.Collapsed;
            }
            
            return DependencyProperty.UnsetValue;
        }


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With Inverted false, Convert reads Visibility and ConvertBack produces it; setting
            // Inverted swaps the two.
            if (!this.Inverted)
            {
                return this.VisibilityToBool(value);
            }
            
            return this.BoolToVisibility(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!this.Inverted)
            {
                return this.BoolToVisibility(value);
            }
            
            return this.VisibilityToBool(value);
        }
    }
}
