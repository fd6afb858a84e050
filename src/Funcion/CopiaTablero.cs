/*
 * Holds a second, static set of board settings, parsed from a board file by
 * TableroUsuario.cargarValores, so that a load failing partway never touches the live
 * Tipos.Tablero. Only when parsing finishes without an exception does copiarAlOriginal move every
 * field into the matching Tipos.Tablero field in one pass. After that copy,
 * CargarTableroDesdeArchivo replaces Tipos.Tablero.coleccion with a new collection and
 * correcionBotonesTablero reassigns the direction and click buttons from it, so the button fields
 * copied here are overwritten straight away.
 */
using System.Drawing;

using Tipos;

namespace Funcion
{
	// SOLUCIONA PROBLEMAS CUANDO YO GUARDO CON EL TABLERO CARGADOS
	public class CopiaTablero
	{
		public static string CultureInfo;
		public static string imagenCursor;
		public static int colorBarrido;
		/// <summary>
		/// Set from colorBarrido through Color.FromArgb when loading, so both must describe the
		/// same colour; for example, -16777216 (0xFF000000) gives opaque black.
		/// </summary>
		public static System.Drawing.Color colorB;
		public static int colorBotones;
		/// <summary>
		/// Built from colorBotones the same way colorB is built from colorBarrido.
		/// </summary>
		public static System.Drawing.Color colorBot;
		public static int speedScan;
		public static int speedCursor;
		public static int opacidad;
		public static bool transparencia;
		public static bool barra;
		public static int anchoBoton;
		public static int altoBoton;
		public static int tipoTablero;
		public static int tipoParada;
		public static int relacionVel;
		public static int tipoBarrido;
		public static int pasadas;
		public static int tipoManejo;
		public static int tipoEstilo;
		public static bool sonido;
		public static int filas;
		public static int columnas;

		public static MiBoton parada;

		public static MiBoton arribaDerecha;
		public static MiBoton abajoIzquierda;
		public static MiBoton abajoDerecha;
		public static MiBoton arribaIzquierda;

		public static MiBoton arriba;
		public static MiBoton abajo;
		public static MiBoton derecha;
		public static MiBoton izquierda;
		
		public static MiBoton arrastre;
		public static MiBoton dobleClic;
		public static MiBoton clicDerecho;
		public static MiBoton clicMedio;
		public static MiBoton clicIzquierdo;

		public static MisElementos elementos;
		public static MiColeccion coleccion;
		/// <summary>
		/// Assigns references, not copies: Tipos.Tablero ends up sharing the same button, element
		/// and collection objects held here. It is called only after cargarValores has run to the
		/// end, which keeps a half-read file out of the live board.
		/// </summary>
		public static void copiarAlOriginal(){
			Tipos.Tablero.CultureInfo	= CultureInfo;
			Tipos.Tablero.imagenCursor	= imagenCursor;
			Tipos.Tablero.colorBarrido	= colorBarrido;
			Tipos.Tablero.colorB		= colorB;
			Tipos.Tablero.colorBotones	= colorBotones;
			Tipos.Tablero.colorBot		= colorBot;
			Tipos.Tablero.speedCursor	= speedCursor;
			Tipos.Tablero.speedScan		= speedScan;
			Tipos.Tablero.opacidad		= opacidad;
			Tipos.Tablero.transparencia	= transparencia;
			Tipos.Tablero.barra			= barra;
			Tipos.Tablero.altoBoton		= altoBoton;
			Tipos.Tablero.anchoBoton	= anchoBoton;
			Tipos.Tablero.tipoTablero	= tipoTablero;
			Tipos.Tablero.tipoParada	= tipoParada;
			Tipos.Tablero.tipoManejo	= tipoManejo;
			Tipos.Tablero.tipoBarrido	= tipoBarrido;
			Tipos.Tablero.tipoEstilo	= tipoEstilo;
			Tipos.Tablero.sonido		= sonido;
			Tipos.Tablero.relacionVel	= relacionVel;
			Tipos.Tablero.pasadas		= pasadas;
			Tipos.Tablero.filas			= filas;
			Tipos.Tablero.columnas		= columnas;
			Tipos.Tablero.parada		= parada;
			Tipos.Tablero.arribaIzquierda = arribaIzquierda;
			Tipos.Tablero.arribaDerecha = arribaDerecha;
			Tipos.Tablero.abajoDerecha  = abajoDerecha;
			Tipos.Tablero.abajoIzquierda= abajoIzquierda;
			Tipos.Tablero.arriba		= arriba;
			Tipos.Tablero.abajo			= abajo;
			Tipos.Tablero.izquierda		= izquierda;
			Tipos.Tablero.derecha		= derecha;
			Tipos.Tablero.arrastre		= arrastre;
			Tipos.Tablero.clicIzquierdo = clicIzquierdo;
			Tipos.Tablero.clicMedio		= clicMedio;
			Tipos.Tablero.clicDerecho	= clicDerecho;
			Tipos.Tablero.dobleClic		= dobleClic;
			Tipos.Tablero.elementos		= elementos;
			Tipos.Tablero.coleccion		= coleccion;
		}
		
	}
}
