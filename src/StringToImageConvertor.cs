/*
 * Two multi-value converters choose an image from up to three bound strings, tried in order: the
 * first as an image path or URI, and the second and third as files that
 * ExtractImage.GetImageSourceFromExe reads an image from. Environment variables in each string are
 * expanded first. If no slot qualifies, or an attempt throws, both converters fall back to
 * Ghost.ico under the path from ElnetoUtils.GetInsitePath. The first converter returns image
 * sources. The second returns a path string for the first slot and for the fallback, but an Image
 * control for the other slots.
 */
using Elneto.Utilities;
using System;
using System.Globalization;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Elneto.InsiteStudio
{
	public class StringToImageConvertor : IMultiValueConverter
	{
		public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
		{
			// The converter is created outside the try, so the fallback after the catch can reuse
			// it.
			var converter = new ImageSourceConverter();

			try
			{
				// The "as string" cast turns a non-string value into null, so such a slot is
				// skipped. For example, with values {"", "%windir%\notepad.exe"}, slot zero is
				// skipped and the image comes from the expanded notepad path.
				if (value != null && value.Length > 0 && !String.IsNullOrEmpty(value[0] as string))
				{
					return converter.ConvertFromString(Environment.ExpandEnvironmentVariables(value[0] as string));
				}
				else if (value != null && value.Length > 1 && !String.IsNullOrEmpty(value[1] as string))
				{
					return ExtractImage.GetImageSourceFromExe(Environment.ExpandEnvironmentVariables(value[1] as string));
				}
				else if (value != null && value.Length > 2 && !String.IsNullOrEmpty(value[2] as string))
				{
					return ExtractImage.GetImageSourceFromExe(Environment.ExpandEnvironmentVariables(value[2] as string));
				}
			}
			catch
			{
			}
			// Reached when no slot applies or when a conversion threw. This call is outside the
			// try, so if it fails the exception goes to the binding.
			return converter.ConvertFromString(Environment.ExpandEnvironmentVariables(ElnetoUtils.GetInsitePath() + $"{Path.DirectorySeparatorChar}Programs{Path.DirectorySeparatorChar}InsiteStudio{Path.DirectorySeparatorChar}Images{Path.DirectorySeparatorChar}Ghost.ico"));
		}

		object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
	public class StringToImageForImageButtonConvertor : IMultiValueConverter
	{
		public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (value != null && value.Length > 0 && !String.IsNullOrEmpty(value[0] as string))
				{
					return Environment.ExpandEnvironmentVariables(value[0] as string);
				}
				else if (value != null && value.Length > 1 && !String.IsNullOrEmpty(value[1] as string))
				{
					return new Image()
					{
						Source = ExtractImage.GetImageSourceFromExe(Environment.ExpandEnvironmentVariables(value[1] as string))
					};
				}
				else if (value != null && value.Length > 2)
				{
					return new Image()
					{
						Source = ExtractImage.GetImageSourceFromExe(Environment.ExpandEnvironmentVariables(value[2] as string))
					};
				}
			}
			catch
			{
			}
			return Environment.ExpandEnvironmentVariables(ElnetoUtils.GetInsitePath() + $"{Path.DirectorySeparatorChar}Programs{Path.DirectorySeparatorChar}InsiteStudio{Path.DirectorySeparatorChar}Images{Path.DirectorySeparatorChar}Ghost.ico");
		}

		object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
