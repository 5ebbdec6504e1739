// STAND-IN for the iris template SDK (IData), which these machines lack. It works on the image
// it is given: the quality grows with the image's contrast, and the template is the mean
// brightness of a 16 x 16 grid over the image.
using System;

namespace IrisIDIDataSDK
{
    public static class IDataSDK
    {
        public const int IDATA_SUCCESS = 0;
        public const int IDATA_ERROR_IMAGE_SIZE = -1;

        const int nGrid = 16;

        /// <summary>Quality 0-100 from the standard deviation of the 8-bit pixels.</summary>
        public static int GetQuality(byte[] rgbImage, int width, int height, out int quality)
        {
            quality = 0;
            if (!CheckSize(rgbImage, width, height))
                return IDATA_ERROR_IMAGE_SIZE;
            double sum = 0, sumSquares = 0;
            foreach (byte b in rgbImage)
            {
                sum += b;
                sumSquares += b * b;
            }
            double mean = sum / rgbImage.Length;
            double deviation = Math.Sqrt(Math.Max(0, sumSquares / rgbImage.Length - mean * mean));
            quality = (int)Math.Min(100, deviation * 100 / 64);
            return IDATA_SUCCESS;
        }

        public static int CreateTemplate(byte[] rgbImage, int width, int height, out byte[] template)
        {
            template = null;
            if (!CheckSize(rgbImage, width, height) || width < nGrid || height < nGrid)
                return IDATA_ERROR_IMAGE_SIZE;
            long[] sums = new long[nGrid * nGrid];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    sums[(y * nGrid / height) * nGrid + x * nGrid / width] += rgbImage[y * width + x];
            long cell = (long)(width / nGrid) * (height / nGrid);
            template = Array.ConvertAll(sums, s => (byte)Math.Min(255, s / cell));
            return IDATA_SUCCESS;
        }

        static bool CheckSize(byte[] rgbImage, int width, int height)
        {
            return rgbImage != null && width > 0 && height > 0 && rgbImage.Length == width * height;
        }
    }
}
