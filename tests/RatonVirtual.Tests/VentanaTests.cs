/*
 * Drives the main window through its private click handlers with the Invocar and Campo helpers,
 * then checks the window's properties and the static Tablero state. The tests use the Programa
 * they receive through the constructor, and Tablero state persists between tests. Several tests
 * therefore first apply a layout through Interfaz.Diseño's accept handler before acting.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tipos;
using Xunit;
using static Programa;

/// <summary>The main window's menus, exit and restart, resizing.</summary>
public class VentanaTests
{
	readonly Programa programa;
	public VentanaTests(Programa p) { programa = p; }

	[Fact]
	public void Barra_OcultaYMuestraElBordeYAjustaLaVentanaAlTablero()
	{
		Interfaz.Diseño d = new Interfaz.Diseño();
		d.vertical.Checked = true;
		d.aceptar_Click(null, null);
		// The item starts checked, so the first click hides the border and the second restores it.
		Campo<MenuItem>(programa.ppal, "barra").Checked = true;
		Invocar(programa.ppal, "barra_Click");
		Assert.Equal(FormBorderStyle.None, programa.ppal.FormBorderStyle);
		Assert.False(Tablero.barra);
		// In the vertical layout the window is one button wide and all buttons tall; for example,
		// five buttons 40 high give a client height of 200.
		Assert.Equal(new Size(Tablero.anchoBoton, Tablero.altoBoton * Tablero.coleccion.Count), programa.ppal.ClientSize);
		Invocar(programa.ppal, "barra_Click");
		Assert.Equal(FormBorderStyle.FixedToolWindow, programa.ppal.FormBorderStyle);
		Assert.True(Tablero.barra);
	}

	[Fact]
	public void Manejo_UnDriverCadaVezYSonidoAbreSusParametros()
	{
		Invocar(programa.ppal, "raton_Click");
		Assert.Equal(Tablero.M_RATON, Tablero.tipoManejo);
		Assert.True(Campo<MenuItem>(programa.ppal, "raton").Checked);
		Invocar(programa.ppal, "enter_Click");
		Assert.Equal(Tablero.M_TECLADO, Tablero.tipoManejo);
		Assert.False(Campo<MenuItem>(programa.ppal, "raton").Checked);
		bool abierto = false;
		// The hook keyed by form name runs when Parametros opens, which shows that sound mode
		// opened it.
		alAbrir["Parametros"] = f => abierto = true;
		Invocar(programa.ppal, "sonido_Click");
		Assert.True(abierto);
		Assert.Equal(Tablero.M_SONIDO, Tablero.tipoManejo);
		// Puts keyboard mode back so later tests do not start in sound mode.
		Invocar(programa.ppal, "enter_Click");
	}

	[Fact]
	public void AyudaYAcercaDe_AbrenLaPaginaDeAyudaYElDialogo()
	{
		avisos.Clear();
		Invocar(programa.ppal, "ayuda_Click");
		Assert.True(File.Exists(Application.StartupPath + Texto("strFileAyuda")));
		// Gives the help page time to open before checking that no error notice was raised.
		System.Threading.Thread.Sleep(300);
		Assert.DoesNotContain(Texto("strErrorAyuda"), avisos);
		string titulo = null;
		alAbrir["AcercaDe"] = f => titulo = f.Text;
		Invocar(programa.ppal, "acercaDe_Click");
		Assert.Equal(Texto("strAcerca"), titulo);
	}

	[Fact]
	public void Salir_GuardaElTableroYElSiguienteArranqueLoRestaura()
	{
		Interfaz.Diseño d = new Interfaz.Diseño();
		d.cuadricula.Checked = true;
		d.aceptar_Click(null, null);
		Tablero.speedScan = 1500;
		var nombres = Nombres();
		int filas = Tablero.filas, columnas = Tablero.columnas;
		avisos.Clear();
		programa.Reiniciar();
		Assert.True(File.Exists(Ruta("_Data/_last.xml")));
		Assert.Empty(avisos);
		Assert.Equal(nombres, Nombres());
		Assert.Equal(Tablero.T_CUADRICULA, Tablero.tipoTablero);
		Assert.Equal(filas, Tablero.filas);
		Assert.Equal(columnas, Tablero.columnas);
		Assert.Equal(1500, Tablero.speedScan);
		Assert.True(Manejo.Conexion.conectado);
		Assert.True(Funcion.Barrido.barriendo);
	}

	[Fact]
	public void Redimensionar_RecolocaLosBotonesLlenandoLaVentana()
	{
		Interfaz.Diseño d = new Interfaz.Diseño();
		d.horizontal.Checked = true;
		d.aceptar_Click(null, null);
		// Ninety pixels per column and a 70-pixel height should give each button exactly 90×70 in
		// one row.
		programa.ppal.ClientSize = new Size(90 * Tablero.columnas, 70);
		foreach (MiBoton b in programa.ppal.Controls)
		{
			Assert.Equal(new Size(90, 70), b.Size);
			// The digits after the first two characters of orden are the column, so column 3 sits
			// at x = 270.
			Assert.Equal(new Point(90 * int.Parse(b.orden.Substring(2)), 0), b.Location);
		}
		// Prevents the loop above from passing with no buttons.
		Assert.NotEmpty(programa.ppal.Controls);
	}
}
