/*
 * Maps an ActivityProgressAndError value to a fixed WPF brush for data binding, using a chain of
 * equality tests inside a type-pattern switch. Inputs that are not this enum, including null, and
 * enum values none of the tests match, all leave the switch and get the same gray as NoProgress.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Elneto.InsiteStudio
{
    public class ProgressEnumToStatusColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A type pattern does not match null or boxed values of other types, so those skip the
            // case and go straight to the final return.
            switch (value)
            {
                case ActivityProgressAndError status:
                    if (status == ActivityProgressAndError.NoProgress)
                    {
                        return Brushes.Gray;
                    }

                    if (status == ActivityProgressAndError.Started)
                    {
                        return Brushes.DeepSkyBlue;
                    }

                    if (status == ActivityProgressAndError.Complete)
                    {
                        return Brushes.LimeGreen;
                    }

                    if (status == ActivityProgressAndError.Error)
                    {
                        return Brushes.Red;
                    }

                    if (status == ActivityProgressAndError.Disabled)
                    {
                        return Brushes.Yellow;
                    }

                    if (status == ActivityProgressAndError.Stopped)
                    {
                        return Brushes.Orange;
                    }

                    if (status == ActivityProgressAndError.UpdateAvailable)
                    {
                        return Brushes.Khaki;
                    }

                    // Reached only for an enum value none of the tests above match, such as an
                    // integer cast to the enum.
                    break;
            }

            return Brushes.Gray;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
