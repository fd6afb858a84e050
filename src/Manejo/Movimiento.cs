using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Globalization;

using Tipos;
using Funcion;

namespace Manejo
{
	/// <summary>
	/// Descripción breve de Movimiento.
	/// </summary>
	public class Movimiento
	{
		/// <summary>
		/// Used only when tipoParada is 1.
		/// </summary>
		public static bool moviendo=false;
		/// <summary>
		/// Used when tipoParada is 2 to tell the first move command from the second.
		/// </summary>
		private static bool segundoMov=false;
		/// <summary>
		/// Taken before the move thread starts, since comenzarMov changes segundoMov right after.
		/// </summary>
		private static bool lento=false;

		public static Thread t;

		private const int MOUSEEVENTF_MOVE = 0x1;

		/// <summary>
		/// Para el movimiento del cursor, si se pulsó algún botón de movimiento.
		/// </summary>
		public static void parar()
		{
			t.Abort();
			if (Barrido.barriendo)
				Barrido.comenzar();
			else
			{
				Tablero.activo=Tablero.oldActivo;
				Tablero.activo.Select();
			}
		}
		
		/// <summary>
		/// Mueve el cursor hacia arriba.
		/// </summary>
		public static void haciaArriba()
		{
			InputMouse.dx=0;
			InputMouse.dy=-1;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia abajo.
		/// </summary>
		public static void haciaAbajo()
		{
			InputMouse.dx=0;
			InputMouse.dy=1;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia la izquierda.
		/// </summary>
		public static void haciaIzda()
		{
			InputMouse.dx=-1;
			InputMouse.dy=0;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia la derecha.
		/// </summary>
		public static void haciaDcha()
		{
			InputMouse.dx=1;
			InputMouse.dy=0;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia arriba y la izquierda.
		/// </summary>
		public static void haciaArribaIzda()
		{
			InputMouse.dx=-1;
			InputMouse.dy=-1;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia arriba y la derecha.
		/// </summary>
		public static void haciaArribaDcha()
		{
			InputMouse.dx=1;
			InputMouse.dy=-1;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia abajo y la izquierda.
		/// </summary>
		public static void haciaAbajoIzda()
		{
			InputMouse.dx=-1;
			InputMouse.dy=1;
			comenzarMov();
		}

		/// <summary>
		/// Mueve el cursor hacia abajo y la derecha.
		/// </summary>
		public static void haciaAbajoDcha()
		{
			InputMouse.dx=1;
			InputMouse.dy=1;
			comenzarMov();
		}
		
		/// <summary>
		/// Comienza un thread que se encarga de mover el cursor en la dirección deseada.
		/// </summary>
		private static void comenzarMov()
		{
			if (t!=null && t.IsAlive)
				t.Abort();
			lento = Tablero.tipoParada==Tablero.P_DOBLE && !segundoMov;
			t = new Thread(new ThreadStart(moverMouse));	
			// sin el contexto de este hilo, como el barrido (Barrido.comenzar)
			using (ExecutionContext.SuppressFlow()) t.Start();
			t.Name="t";
			// Scanning is stopped here; parar restarts it.
			if (Barrido.barriendo)
				Barrido.tMov.Abort();

			if (Tablero.tipoParada==Tablero.P_SIMPLE)
			{
				if (Tablero.parada!=null)
				{
					Tablero.activo=Tablero.parada;
					Tablero.parada.Select();
				}
				else
					Tablero.activo=new MiBoton("Parar");
				Thread.CurrentThread.CurrentCulture = new CultureInfo(Tablero.CultureInfo);
				if (!Tablero.BarridoPorFases())
					Tablero.CambiarTitulo(Tablero.Idiomas.GetString("strParar", Thread.CurrentThread.CurrentCulture));
			}
			else if (Tablero.tipoParada==Tablero.P_COMPUESTO)
			{
				moviendo=true;
			}
			else
			{
				if (!segundoMov)
				{
					segundoMov=true;
				}
				else
				{
					segundoMov=false;
					if (Tablero.parada!=null)
					{
						Tablero.activo=Tablero.parada;
						Tablero.parada.Select();
					}
					else
						Tablero.activo=new MiBoton("Parar");
					Thread.CurrentThread.CurrentCulture = new CultureInfo(Tablero.CultureInfo);
					Tablero.CambiarTitulo(Tablero.Idiomas.GetString("strParar", Thread.CurrentThread.CurrentCulture));
				}
			}
			if (Tablero.tipoTablero==Tablero.T_SOLOBOTON)
				Cargar.cambiarVista();
		}
		
		/// <summary>
		/// Realiza el movimiento del cursor en la dirección indicada por los valores [-1, 0, 1] de dx, dy. Si el cursor llega al extremo de la pantalla, aparece en el extremo opuesto.
		/// </summary>
		private static void moverMouse()
		{
			// Wraps against the primary screen only. It assumes that screen starts at 0,0.
			Screen s=Screen.AllScreens[0];
			Rectangle r=s.Bounds;
			Point p;
			// Milliseconds slept per step. When tipoParada is 2, the first move runs slower:
			// speedCursor 10 with relacionVel 3 gives 30 ms.
			int aceleracion = lento? Tablero.speedCursor*Tablero.relacionVel : Tablero.speedCursor;
			// Runs until the thread is aborted, by parar or by the next move.
			for(;;)
			{
				InputMouse.accionMouse(MOUSEEVENTF_MOVE, InputMouse.dx, InputMouse.dy);
				Thread.Sleep(aceleracion);
				InputMouse.GetCursorPos(out p);
				// On reaching the last pixel of an edge, the cursor jumps to the opposite edge.
				// For a 1024-wide screen, x=1023 becomes 0 and x=0 becomes 1023.
				if (p.X==r.Width-1)
					InputMouse.SetCursorPos(0, p.Y);
				if (p.Y==r.Height-1)
					InputMouse.SetCursorPos(p.X, 0);
				if (p.X==0)
					InputMouse.SetCursorPos(r.Width-1, p.Y);
				if (p.Y==0)
					InputMouse.SetCursorPos(p.X, r.Height-1);
			}
		}
	}
}
