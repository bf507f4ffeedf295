/*
 * Checks the pack URIs ImageCache builds under the assembly's Images folder from a key name and a
 * pixel size.
 */
using UwpToolUpgrader.Localization.ImageExtensions;
using UwpToolUpgrader.Localization.Images;
using UwpToolUpgrader.Localization.Keys;
using Xunit;

namespace UwpToolUpgrader.Localization.Tests
{
    public class ImageCacheTests
    {
        private const string Folder = "pack://application:,,,/UwpToolUpgrader.Localization;component/Images/";

        [Fact]
        public void ImageUriNamesKeyAndSize()
        {
            // The name keeps its first two parts, dropping FromButton, and the size becomes 16x16;
            // ToImg16x16 on a key gives the same URI.
            Assert.Equal(Folder + "Window.Download.16x16.png", ImageCache.ToImageUri("Window.Download.FromButton", 16));
            Assert.Equal(Folder + "Window.Download.16x16.png", Window.Download.ToImg16x16());
        }

        [Fact]
        public void ImageUriWithoutSizeOrName()
        {
            // Size 0 leaves the size out, a prefix up to a colon is dropped, and an empty name
            // gives an empty string.
            Assert.Equal(Folder + "Window.Download.png", ImageCache.ToImageUri("Section:Window.Download", 0));
            Assert.Equal(string.Empty, ImageCache.ToImageUri(string.Empty, 16));
        }
    }
}
