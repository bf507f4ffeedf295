/*
 * Extension methods turn a BaseKey into an image pack URI string or a BitmapImage by passing its
 * FullKey and a fixed pixel size to ImageCache.ToImageUri.
 */
using System;
using System.Windows.Media.Imaging;

using UwpToolUpgrader.Localization.Keys;

namespace UwpToolUpgrader.Localization.ImageExtensions
{
    public static class KeyExtensions
    {
        public static BitmapImage ToBitMapImg16x16(this BaseKey key)
        {
            // Wraps the string from ToImg16x16 in an absolute Uri; an empty FullKey yields an
            // empty string, which the Uri constructor rejects.
            return new BitmapImage(new Uri(ToImg16x16(key), UriKind.Absolute));
        }

        public static BitmapImage ToBitMapImg32x32(this BaseKey key)
        {
            return new BitmapImage(new Uri(ToImg32x32(key), UriKind.Absolute));
        }

        public static String ToImg16x16(this BaseKey key)
        {
            return Images.ImageCache.ToImageUri(key.FullKey, 16);
        }

        public static String ToImg32x32(this BaseKey key)
        {
            return Images.ImageCache.ToImageUri(key.FullKey, 32);
        }

        public static String ToImg80x80(this BaseKey key)
        {
            return Images.ImageCache.ToImageUri(key.FullKey, 80);
        }

        public static String ToImg(this BaseKey key)
        {
            // Size -1 gives the file name without a size suffix.
            return Images.ImageCache.ToImageUri(key.FullKey, -1);
        }
    }
}
