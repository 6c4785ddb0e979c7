/*
 * Builds a borderless, read-only, wrapping TextBox for each BackgroundMessages item, showing its
 * Message with a foreground taken from the resource that ColorResourceName names. The result is a
 * control rather than a brush, so the binding target must accept a UI element, such as content.
 * Any other input gives null.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Elneto.InsiteStudio
{
    public class ResourceNameToColorConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case BackgroundMessages backgroundMessages:
                   
                    var message = new TextBox { Text = backgroundMessages.Message };
                    // SetResourceReference makes a dynamic resource link, so the foreground
                    // follows that resource if it is replaced later.
                    message.SetResourceReference(Control.ForegroundProperty, backgroundMessages.ColorResourceName);
                    message.AcceptsReturn = true;
                    message.TextWrapping = System.Windows.TextWrapping.Wrap;
                    message.Background = Brushes.Transparent;

                    // Zero border, padding and margin, together with the NaN height set below for
                    // auto sizing, lay the box out like plain text that grows with its wrapped
                    // lines.
                    message.BorderThickness = new System.Windows.Thickness(0);
                    message.Padding = new System.Windows.Thickness(0);
                    message.Margin = new System.Windows.Thickness(0);
                    message.Height = double.NaN;
                    // Being read-only still lets the user select and copy the message text.
                    message.IsReadOnly = true;

                    return message;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
