/*
 * Maps a localization key to a pack URI for a PNG in the Images folder of the
 * UwpToolUpgrader.Localization assembly, and ToImage loads that URI as a BitmapImage.
 */
using System;
using System.Windows.Media.Imaging;

namespace UwpToolUpgrader.Localization.Images
{
    public class ImageCache
    {
        public static string ToImageUri(String fullkey, Int32 imgSize)
        {
            if (String.IsNullOrEmpty(fullkey) == true)
            {
                // Returns an empty string.

                return String.Empty;
            }

            // Drops the text up to the first colon; with no colon IndexOf gives -1, so the whole
            // key is kept.
            fullkey = fullkey.Substring(fullkey.IndexOf(':') + 1);

            String key = fullkey;

            // Each suffix is checked once in array order, so "Save.Title" becomes "Save".
            foreach (String postFix in new String[] { ".FromButton", ".FromContextMenu", ".Title" })
            {
                if (key.EndsWith(postFix) == true)
                {
                    key = key.Substring(0, key.LastIndexOf(postFix));
                }
            }

            String packStr = "pack://application:,,,";
            String assemblyStr = "UwpToolUpgrader.Localization;component";
            String folderStr = "Images";
            String imgStr;

            if (imgSize > 0)
            {
                imgStr = String.Format("{0}.{1}x{1}.png", key, imgSize);
            }
            else
            {
                imgStr = String.Format("{0}.png", key);
            }

            return String.Format("{0}/{1}/{2}/{3}", packStr, assemblyStr, folderStr, imgStr);
        }

        public static BitmapImage ToImage(String fullkey, Int32 imgSize)
        {
            if (String.IsNullOrEmpty(fullkey) == true)
            {
                return null;
            }

            // Any exception while building the Uri or initializing the image returns null, as an
            // empty key does.
            try
            {
                BitmapImage result = new BitmapImage();

                result.BeginInit();

                String imgUri = ToImageUri(fullkey, imgSize);

                result.UriSource = new Uri(imgUri);

                // Only positive sizes set DecodePixelWidth, which must come between BeginInit and
                // EndInit to apply.
                if (imgSize > 0)
                {
                    result.DecodePixelWidth = imgSize;
                }

                result.EndInit();

                return result;
            }
            catch (Exception)
            {
                // No problem.

                return null;
            }
        }
    }
}
