using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Elneto.Utilities
{
    /// <summary>
    /// Reads the icon that an executable carries and hands it to WPF as an ImageSource.
    /// </summary>
    public static class ExtractImage
    {
        public static ImageSource GetImageSourceFromExe(string path)
        {
            // Throws FileNotFoundException when the file is missing.
            using (var icon = Icon.ExtractAssociatedIcon(path))
            {
                return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
        }
    }
}
