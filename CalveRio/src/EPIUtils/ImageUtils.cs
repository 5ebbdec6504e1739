/*
 * Moves images between System.Drawing and the GAImage library as BMP bytes held in Win32 global
 * memory, with finally blocks unlocking and freeing a block if a step fails. It also copies raw
 * 24-bit pixels into a Bitmap and fits sizes to an aspect ratio, with MulDiv rounding the scaled
 * side.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;

using EPIWinAPI;
using EPIBUILDER;

namespace EPIUtils
{
	internal static class ImageUtils
	{

		// Convert a .NET image to core image
		public static GAImage ConvertImageToGAImage(Image image)
		{
			GAImage gaimage = null;
			System.IO.MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();

				image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
				byte[] rawData = ms.GetBuffer();

				gaimage = LoadGAImageFromMemory(rawData, EPIBUILDER.ImageFormat.BMP);
			}
			finally
			{
				if (ms != null) ms.Close();
			}

			return gaimage;

		}

		// Convert a core image to .NET image
		public static System.Drawing.Image ConvertGAImageToImage(IGAImage gaimage)
		{
			System.IO.MemoryStream ms = null;
			byte[] rawData = null;
			IntPtr hMem = new IntPtr(0);
			IntPtr hLock = new IntPtr(0);
			System.Drawing.Image image = null;
			try
			{
				int size;
				int imageSize;
				int bitsPerPixel;
				gaimage.GetBitDepth(out bitsPerPixel);
				gaimage.WriteToMem(out size, out imageSize, (int)EPIBUILDER.ImageFormat.BMP, bitsPerPixel, 0, 0, 1);

				if (size != 0)
				{
					// The size reported by WriteToMem is used as a global memory handle. It is
					// locked so imageSize bytes can be copied into a managed array, and the
					// finally block frees it.
					hMem = new IntPtr(size);
					rawData = new byte[imageSize];
					hLock = DLLKernel32.GlobalLock(hMem);
					System.Runtime.InteropServices.Marshal.Copy(hLock, rawData, 0, imageSize);
					DLLKernel32.GlobalUnlock(hMem);
					// Zeroing hLock keeps the finally block from unlocking a second time.
					hLock = new IntPtr(0);

					ms = new System.IO.MemoryStream(rawData);

					image = System.Drawing.Image.FromStream(ms);
				}
			}
			finally
			{
				if (hLock != IntPtr.Zero) DLLKernel32.GlobalUnlock(hMem);
				if (hMem != IntPtr.Zero) DLLKernel32.GlobalFree(hMem);
			}

			return image;
		}

		
		// Loads an EPIBUILDER GAImage from memory. Byte arrays sent to GAImage.SetImageData must be
		//	allocated with GlobalAlloc/GlobalLock
		public static GAImage LoadGAImageFromMemory(byte[] rgbImage, EPIBUILDER.ImageFormat format)
		{
			IntPtr hMem = new IntPtr(0);
			IntPtr hLock = new IntPtr(0);
			GAImage gaimage = null;

			try
			{
				int imageSize = rgbImage.Length;
				hMem = DLLKernel32.GlobalAlloc(0, new UIntPtr((uint)imageSize));		// allocate memory block
				hLock = DLLKernel32.GlobalLock(hMem);								// lock memory block to see it as array
				System.Runtime.InteropServices.Marshal.Copy(rgbImage, 0, hLock, imageSize);
				DLLKernel32.GlobalUnlock(hMem); hLock = new IntPtr(0);				// unlock memory block

				gaimage = new EPIBUILDER.GAImageClass();							// create GAImage

				gaimage.SetImageData((int)hMem, imageSize, (int)format, 0);

				// Zeroing hMem after SetImageData keeps the finally block from freeing the block
				// now held by the image. After an earlier failure the block is still freed.
				hMem = new IntPtr(0);
			}
			finally
			{
				if (hLock != IntPtr.Zero) DLLKernel32.GlobalUnlock(hMem);			// unlock memory block
				if (hMem != IntPtr.Zero) DLLKernel32.GlobalFree(hMem);				// free memory block
			}

			return gaimage;
		}

		public static Image ConvertRawRGBToImage(byte[] rgbImage, int width, int height)
		{
			// A 24-bit row takes width*3 bytes, and GDI+ pads rows to a multiple of 4. Only widths
			// divisible by 4 give a stride of exactly width*3, which allows one flat copy; width
			// 640 gives a 1920-byte stride.
			if (width % 4 != 0)
			{
				throw new System.ArgumentException();
			}

			Bitmap image = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			Rectangle r = new Rectangle(0, 0, image.Width, image.Height);

			BitmapData bmp = image.LockBits(r,
													System.Drawing.Imaging.ImageLockMode.WriteOnly,
													image.PixelFormat);

			// The buffer must hold at least width*height*3 bytes, otherwise the copy fails; bytes
			// past those are not copied.
			Marshal.Copy(rgbImage, 0, bmp.Scan0, width * height * 3);

			image.UnlockBits(bmp);

			return image;
		}

		public static Size ShrinkAspectRatio(Size size, Size sizeRatio)
		{
			if (sizeRatio.Width == 0 || sizeRatio.Height == 0)
			{
				return size;
			}

			bool negWidth = false;
			if (size.Width < 0)
			{
				negWidth = true;
				size.Width = -size.Width;
			}

			bool negHeight = false;
			if (size.Height < 0)
			{
				negHeight = true;
				size.Height = -size.Height;
			}

			// Cross-multiplying compares the two width/height ratios without dividing. For size
			// 100x100 and ratio 4x3, 400 > 300, so the height becomes MulDiv(100,3,4) = 75, giving
			// 100x75. Signs removed above are restored afterwards.
			if (sizeRatio.Width * size.Height > size.Width * sizeRatio.Height)
			{
				size.Height = MulDiv(size.Width, sizeRatio.Height, sizeRatio.Width);
			}
			else
			{
				size.Width = sizeRatio.Width * size.Height / sizeRatio.Height;
			}

			if (negWidth)
			{
				size.Width = -size.Width;
			}

			if (negHeight)
			{
				size.Height = -size.Height;
			}

			return size;
		}

		public static Size GrowAspectRatio(Size size, Size sizeRatio)
		{
			if (sizeRatio.Width == 0 || sizeRatio.Height == 0)
			{
				return size;
			}

			// The long casts keep the cross products from overflowing. For 100x100 and ratio 4x3,
			// 400 < 300 is false, so the width becomes MulDiv(4,100,3) = 133, giving 133x100.
			if (sizeRatio.Width * (long)size.Height < size.Width * (long)sizeRatio.Height)
			{
				size.Height = MulDiv(size.Width, sizeRatio.Height, sizeRatio.Width);
			}
			else
			{
				size.Width = MulDiv(sizeRatio.Width, size.Height, sizeRatio.Height);
			}

			return size;
		}

		public static int MulDiv(int number, int numerator, int denominator)
		{
			// Adding 0.5 before the cast rounds positive results half up; 7*1/2 = 3.5 becomes 4.
			return (int)(((double)number * (double)numerator) / denominator + 0.5);
		}
	}
}
