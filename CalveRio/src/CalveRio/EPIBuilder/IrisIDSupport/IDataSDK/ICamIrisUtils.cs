namespace CalveRio.EPIBuilder.IrisIDSupport.IDataSDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    using CalveRio.EPIBuilder.CybeNex;
    using EPIIrisInfoLib;
    using EPIUtils;
    using IrisIDIDataSDK;

    /// <summary>
    /// Turns the raw iris images of the iCAM device into iris info: the image, and through the
    /// IData SDK the template and quality score.
    /// </summary>
    internal static class ICamIrisUtils
    {
        public enum QualityRange
        {
            Good,
            Marginal,
            Poor,
            OutOfRange
        }

        /// <summary>
        /// Good is 80-100, Marginal 60-79, Poor 0-59; any other score is out of range.
        /// </summary>
        public static QualityRange GetQualityRange(int nQuality)
        {
            if (nQuality < 0 || nQuality > 100)
                return QualityRange.OutOfRange;
            if (nQuality >= 80)
                return QualityRange.Good;
            if (nQuality >= 60)
                return QualityRange.Marginal;
            return QualityRange.Poor;
        }

        /// <summary>
        /// Stores the raw dx x dy grayscale image in the iris info as a BMP, and with
        /// fReturnTemplates its template and quality.
        /// </summary>
        public static void SaveIrisInfo(IEPIIrisInfo irisInfo, EyeType eye, bool fReturnTemplates, int dx, int dy, int bits, byte[] rgbImage, byte[] rgbImageVerify)
        {
            // The device sent no image for an eye it was asked for
            if (rgbImage == null)
                throw new Exception(Strings.ErrIrisGeneral);

            if (fReturnTemplates)
            {
                byte[] template;
                int quality;
                CheckSDK(IDataSDK.CreateTemplate(rgbImage, dx, dy, out template), Strings.ErrSDKTemplateError);
                CheckSDK(IDataSDK.GetQuality(rgbImage, dx, dy, out quality), Strings.ErrIDataUnknown);
                irisInfo.Template = template;
                irisInfo.Quality = quality;
            }
            irisInfo.Image = ImageUtils.ConvertImageToGAImage(CreateGrayscaleImage(rgbImage, dx, dy, bits));
        }

        private static void CheckSDK(int nResult, string stError)
        {
            if (nResult != IDataSDK.IDATA_SUCCESS)
                throw new Exception(stError);
        }

        // An 8-bit image with a gray palette, rows as the device sends them
        private static Image CreateGrayscaleImage(byte[] rgbImage, int dx, int dy, int bits)
        {
            Bitmap image = new Bitmap(dx, dy, PixelFormat.Format8bppIndexed);
            ColorPalette palette = image.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            image.Palette = palette;

            BitmapData data = image.LockBits(new Rectangle(0, 0, dx, dy), ImageLockMode.WriteOnly, image.PixelFormat);
            int cbRow = dx * bits / 8;
            for (int y = 0; y < dy; y++)
            {
                Marshal.Copy(rgbImage, y * cbRow, data.Scan0 + y * data.Stride, cbRow);
            }
            image.UnlockBits(data);
            return image;
        }
    }
}
