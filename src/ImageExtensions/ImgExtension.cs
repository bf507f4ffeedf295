using System;
using System.Windows.Markup;

namespace UwpToolUpgrader.Localization.ImageExtensions
{
    /// <summary>
    /// Short hand class for Image markup usage in XAML.
    /// </summary>
    [ContentProperty("Source")]
    public class ImgExtension : MarkupExtension
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public ImgExtension(String src)
        {
            Source = src;
        }

        public String Source { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // -1 selects the unsuffixed ".png" file and skips DecodePixelWidth, so the image loads
            // at its own size.
            return Images.ImageCache.ToImage(Source, -1);
        }
    }
}
