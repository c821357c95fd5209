/*
 * Builds WPF bitmaps from Base64 text or from a resource file of the app.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace Daltevia
{
    public static class ImageHelper
    {
        public static BitmapImage ImageFromString(string data)
        {
            // Text that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException.
            byte[] buffer = Convert.FromBase64String(data);
            BitmapImage image = new();
            image.BeginInit();
            image.StreamSource = new MemoryStream(buffer);
            image.EndInit();
            return image;
        }

        public static BitmapImage ImageFromAssetsFile(string fileName)
        {
            Uri uri = new(fileName, UriKind.Relative);
            StreamResourceInfo sri = Application.GetResourceStream(uri);
            BitmapImage image = new();
            image.BeginInit();
            image.StreamSource = sri.Stream;
            // OnLoad decodes the whole image during EndInit, which is what allows the resource
            // stream to be closed right after.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            sri.Stream.Close();
            return image;
        }
    }
}
