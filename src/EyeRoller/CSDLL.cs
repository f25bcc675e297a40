using System;
using System.Runtime.InteropServices;

namespace EyeRoller
{
	internal class CSDLL
	{
		[DllImport("shell32.dll")]
		internal static extern void SHChangeNotify(int wEventId, int uFlags, IntPtr dwItem1, IntPtr dwItem2);
	}
}
