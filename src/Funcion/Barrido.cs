using System.Collections;
using System.Threading;
using Manejo;
using Tipos;

namespace Funcion
{
	/// <summary>
	/// Barrido de los botones del tablero, la entrada principal del programa: el botón resaltado es
	/// el que activa la siguiente pulsación.
	/// </summary>
	public class Barrido
	{
		public static bool barriendo = false;
		public static Thread tMov;

		/// <summary>
		/// Fila o columna resaltada en la primera fase; la segunda fase recorre sus botones.
		/// </summary>
		private static int linea = 0;

		public static void iniciarBarrido()
		{
			barriendo = true;
			Conexion.Comenzar();
			comenzar();
		}

		public static void pararBarrido()
		{
			if (tMov != null && tMov.IsAlive)
				tMov.Abort();
			barriendo = false;
			// se quita el resaltado
			if (Tablero.coleccion != null)
				resaltar(Tablero.coleccion, new ArrayList());
			Conexion.Parar();
		}

		/// <summary>
		/// Vuelve a empezar el barrido con los valores actuales, si está en marcha.
		/// </summary>
		public static void resetBarrido()
		{
			if (!barriendo)
				return;
			if (tMov != null && tMov.IsAlive)
				tMov.Abort();
			comenzar();
		}

		/// <summary>
		/// Pone en marcha el hilo del barrido (también Movimiento.parar, tras un movimiento).
		/// </summary>
		public static void comenzar()
		{
			tMov = new Thread(new ThreadStart(scanmov));
			// sin el contexto del hilo que lo crea: Mono cae si se aborta el hilo mientras lo restaura
			using (ExecutionContext.SuppressFlow()) tMov.Start();
			tMov.Name = "tmov";
		}

		/// <summary>
		/// Recorre el tablero, un paso cada speedScan milisegundos, hasta que se aborta el hilo.
		/// </summary>
		public static void scanmov()
		{
			for (;;)
			{
				MiColeccion c = Tablero.coleccion;
				bool porFilas = Tablero.tipoBarrido == Tablero.B_SEC_FIL || Tablero.tipoBarrido == Tablero.B_FILAS;
				int lineas = porFilas ? Tablero.filas : Tablero.columnas;
				bool hecho = false;

				if (Tablero.BarridoPorFases() && Tablero.primeraFase)
				{
					// primera fase: filas o columnas enteras
					for (int l = 0; l < lineas; l++)
					{
						ArrayList botones = botonesLinea(c, porFilas, l);
						if (botones.Count > 0)
						{
							linea = l;
							resaltar(c, botones);
							hecho = true;
							Thread.Sleep(Tablero.speedScan);
						}
					}
				}
				else if (Tablero.BarridoPorFases())
				{
					// segunda fase: los botones de la línea elegida, tantas pasadas como se indique
					resaltar(c, new ArrayList());
					for (int p = 0; p < Tablero.pasadas; p++)
						foreach (MiBoton b in botonesLinea(c, porFilas, linea))
							hecho = paso(b);
					Tablero.primeraFase = true;
				}
				else if (porFilas)
				{
					for (int i = 0; i < c.Count; i++)
						if (seBarre(c.Item(i)))
							hecho = paso(c.Item(i));
				}
				else
				{
					for (int l = 0; l < lineas; l++)
						foreach (MiBoton b in botonesLinea(c, false, l))
							hecho = paso(b);
				}
				// sin nada que barrer se espera igualmente
				if (!hecho)
					Thread.Sleep(Tablero.speedScan);
			}
		}

		/// <summary>
		/// Botones que se barren de la fila (o columna) l; el índice es fila × columnas + columna.
		/// </summary>
		private static ArrayList botonesLinea(MiColeccion c, bool porFilas, int l)
		{
			ArrayList botones = new ArrayList();
			int largo = porFilas ? Tablero.columnas : Tablero.filas;
			for (int k = 0; k < largo; k++)
			{
				int i = porFilas ? l * Tablero.columnas + k : k * Tablero.columnas + l;
				if (i < c.Count && seBarre(c.Item(i)))
					botones.Add(c.Item(i));
			}
			return botones;
		}

		/// <summary>
		/// Se saltan los huecos "Nada", los botones deshabilitados y, mientras se arrastra, los de
		/// clic y parada.
		/// </summary>
		private static bool seBarre(MiBoton b)
		{
			return !b.Name.Equals("Nada") && b.Enabled && (!Seleccion.arrastrando || b.barridoArrastre());
		}

		private static bool paso(MiBoton b)
		{
			MovimientoTablero.seleccionar(b);
			Thread.Sleep(Tablero.speedScan);
			return true;
		}

		private static void resaltar(MiColeccion c, ArrayList botones)
		{
			foreach (MiBoton b in c)
				b.BackColor = botones.Contains(b) ? Tablero.colorB : Tablero.colorBot;
		}
	}
}
