/*
 * Tests four WPF value converters by calling Convert directly with sample inputs and asserting on
 * the brush, text box, image or path that comes back. Tests that build WPF objects run their
 * bodies through OnSta, which rethrows any failure on the test thread. The image tests set
 * INSITE_PATH for the whole process to paths under Root, so their results depend on which files
 * exist there.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Xunit;

namespace Elneto.InsiteStudio.Tests
{
    // One class, so the tests that set INSITE_PATH never run side by side.
    public class ConvertersTests
    {
        /// <summary>
        /// Computed once from this source file's compile-time path, one directory above it; for
        /// repo/tests/ConvertersTests.cs this gives repo.
        /// </summary>
        static readonly string Root = RootOf();
        /// <summary>
        /// The variable stays unexpanded in the string, so the executable cases pass only if the
        /// converters expand it.
        /// </summary>
        const string Notepad = @"%SystemRoot%\notepad.exe";

        static string RootOf([CallerFilePath] string file = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), ".."));
        }

        // WPF controls can only be made on an STA thread.
        static void OnSta(Action body)
        {
            Exception failure = null;
            // The exception is caught inside the thread because an unhandled one there would end
            // the test process instead of failing the test.
            var thread = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        [Fact]
        public void StatusBrushFollowsStateAndDefaultsToGray()
        {
            var converter = new ProgressEnumToStatusColorConverter();

            Assert.Same(Brushes.Red, converter.Convert(ActivityProgressAndError.Error, typeof(Brush), null, null));
            // A string is not the enum, so even the text "Error" falls back to gray.
            Assert.Same(Brushes.Gray, converter.Convert("Error", typeof(Brush), null, null));
        }

        [Fact]
        public void MessageBecomesReadOnlyTextBoxColouredByResource()
        {
            OnSta(() =>
            {
                var converter = new ResourceNameToColorConvertor();
                var panel = new StackPanel();
                panel.Resources["WarningBrush"] = Brushes.Orange;

                var box = Assert.IsType<TextBox>(converter.Convert(new BackgroundMessages { Message = "Disk almost full", ColorResourceName = "WarningBrush" }, typeof(object), null, null));
                // The brush lives only in the panel's resources, so the Foreground check below
                // holds only once the box sits inside the panel.
                panel.Children.Add(box);

                Assert.Equal("Disk almost full", box.Text);
                Assert.True(box.IsReadOnly);
                Assert.Same(Brushes.Orange, box.Foreground);
                // Input that is not a BackgroundMessages yields null.
                Assert.Null(converter.Convert("Disk almost full", typeof(object), null, null));
            });
        }

        [Fact]
        public void ImageComesFromPathThenExecutableThenGhost()
        {
            OnSta(() =>
            {
                var converter = new StringToImageConvertor();

                // Ghost.ico is missing under this install root, so a BitmapFrame here comes from the path itself.
                Environment.SetEnvironmentVariable("INSITE_PATH", Path.Combine(Root, "Programs", "InsiteStudio", "Images"));
                Assert.IsAssignableFrom<BitmapFrame>(converter.Convert(new object[] { @"%INSITE_PATH%\Ghost.ico", "", "" }, typeof(ImageSource), null, null));

                Environment.SetEnvironmentVariable("INSITE_PATH", Root);
                // With the first element empty, the executable's icon is used; InteropBitmap is
                // what CreateBitmapSourceFromHIcon returns.
                Assert.IsType<InteropBitmap>(converter.Convert(new object[] { "", Notepad, "" }, typeof(ImageSource), null, null));
                Assert.IsAssignableFrom<BitmapFrame>(converter.Convert(new object[] { "", "", "" }, typeof(ImageSource), null, null));
            });
        }

        [Fact]
        public void ImageButtonGetsPathOrImageOrGhostPath()
        {
            OnSta(() =>
            {
                var converter = new StringToImageForImageButtonConvertor();
                Environment.SetEnvironmentVariable("INSITE_PATH", Root);

                // This converter returns the expanded path as a string rather than loading an
                // image.
                Assert.Equal(Path.Combine(Root, "icon.ico"), converter.Convert(new object[] { @"%INSITE_PATH%\icon.ico", "", "" }, typeof(object), null, null));
                Assert.NotNull(Assert.IsType<Image>(converter.Convert(new object[] { "", Notepad, "" }, typeof(object), null, null)).Source);

                var ghost = Assert.IsType<string>(converter.Convert(new object[] { "", "", "" }, typeof(object), null, null));
                Assert.EndsWith("Ghost.ico", ghost);
                // The ghost path must point to a real file under Root.
                Assert.True(File.Exists(ghost));
            });
        }
    }
}
