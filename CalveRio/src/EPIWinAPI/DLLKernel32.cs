using System;
using System.Runtime.InteropServices;

namespace EPIWinAPI
{
	/// <summary>
	/// Global memory calls of kernel32.dll, through which images cross to the host's GAImage.
	/// </summary>
	internal static class DLLKernel32
	{
		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll")]
		public static extern bool GlobalUnlock(IntPtr hMem);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalFree(IntPtr hMem);
	}
}
