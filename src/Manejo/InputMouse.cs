using System.Drawing;
using System.Runtime.InteropServices;

namespace Manejo
{
	/// <summary>
	/// Descripción breve de InputMouse.
	/// </summary>
	public class InputMouse
	{
		#region Estructuras de datos

		/// <summary>
		/// Managed copy of the Win32 INPUT record for a mouse event. Its field order and sizes must
		/// match the native layout, because SendInput gets its size from Marshal.SizeOf: the extra
		/// info is pointer-sized, as in a 64-bit process.
		/// </summary>
		public struct INPUT 
		{
			public int type;
			public MOUSEINPUT mi;
		}
		
		public struct MOUSEINPUT
		{
			public int dx;
			public int dy;
			public int mouseData;
			public int dwFlags;
			public int time;
			public System.IntPtr dwExtraInfo;
		}

		#endregion

		#region Interfaces utilizadas
		[DllImport("User32.dll")]
		public static extern int SendInput(int nInputs, ref INPUT pInputs, int cbSize);

		[DllImport("user32.dll")]
		public static extern bool GetCursorPos(out Point lpPoint);

		[DllImport("user32.dll")]
		public static extern bool SetCursorPos(int x, int y);

		#endregion
	
		#region Constantes

		private const int MOUSEEVENTF_LEFTDOWN = 0x2;
		private const int MOUSEEVENTF_LEFTUP = 0x4;
		private const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;
		private const int MOUSEEVENTF_MIDDLEUP = 0x0040;        
		private const int MOUSEEVENTF_RIGHTDOWN = 0x8;
		private const int MOUSEEVENTF_RIGHTUP = 0x10;
		/// <summary>
		/// Without this flag, dx and dy are relative moves in mickeys.
		/// </summary>
		private const int MOUSEEVENTF_ABSOLUTE = 0x8000;
		
		private const int INPUT_MOUSE = 0;

		#endregion

		/// <summary>
		/// Current direction, each part in -1..1. The move thread reads it on every step, so
		/// changing it changes the direction of a running move.
		/// </summary>
		public static int dx, dy;

		/// <summary>
		/// Sends one mouse event. With MOUSEEVENTF_MOVE and dx=1, dy=0 the cursor moves about one
		/// unit right.
		/// </summary>
		public static void accionMouse(int flag, int dx, int dy)
		{
			INPUT i = new INPUT();
			MOUSEINPUT mi = new MOUSEINPUT();
			mi.dwFlags = flag;
			mi.dx=dx;
			mi.dy=dy;
			i.mi=mi;
			i.type = InputMouse.INPUT_MOUSE;
			SendInput(1, ref i, System.Runtime.InteropServices.Marshal.SizeOf(i));
		}
	}
}
