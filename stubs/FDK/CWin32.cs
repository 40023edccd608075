// Stand-in for FDK's CWin32 and Win32 (the maker's framework FDK can't be had here): the WM_COPYDATA message
// and its COPYDATA struct, which the main window reads in its WndProc.
using System;
using System.Runtime.InteropServices;

namespace FDK
{
	public static class CWin32
	{
		public const int WM_COPYDATA = 0x004A;

		[StructLayout( LayoutKind.Sequential )]
		public struct COPYDATA
		{
			public IntPtr dwData;
			public int cbData;
			[MarshalAs( UnmanagedType.LPWStr )]
			public string lpData;
		}
	}

	// The game only aliases the name FDK.Win32 (using Win32 = FDK.Win32;); nothing in it is used, so it stays empty.
	public static class Win32
	{
	}
}
