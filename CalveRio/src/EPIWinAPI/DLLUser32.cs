using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace EPIWinAPI
{
	/// <summary>
	/// Window calls of user32.dll, used to fit the live preview into the host's window.
	/// </summary>
	internal static class DLLUser32
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			public Size Size
			{
				get { return new Size(Right - Left, Bottom - Top); }
			}
		}

		[DllImport("user32.dll")]
		public static extern bool GetClientRect(IntPtr hWnd, ref RECT lpRect);
	}
}
