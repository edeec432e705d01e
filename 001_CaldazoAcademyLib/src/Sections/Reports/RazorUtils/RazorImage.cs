/*
 * Wraps an image for use in Razor report templates. Writing the object into a template calls
 * ToString, which saves the image as a PNG temporary file and emits an img tag pointing at it
 * through a file URL.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Sections.Reports.RazorUtils
{
    public class RazorImage
    {
        private readonly Image _image;

        public RazorImage(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            _image = image;
        }
        public override string ToString()
        {
            var html = string.Format("<img src='{0}' />", this.GetImageUrl());
            return html;
        }
        public string GetImageUrl()
        {
            // Each call creates a new temporary file, so every render of the same image writes
            // another copy.
            var tempFile = new TempFile();
            _image.Save(tempFile.Filename, ImageFormat.Png);

            return ToUrl(tempFile.Filename);
        }
        private string ToUrl(string filename)
        {
            // file://C:\tmp\tmpEF1B.tmp.png

            return "file://" + filename.Replace("\\", "/");
        }
    }
}
