/*
 * Drives the design, advanced design, cell, settings and advanced scan dialogs through their
 * private fields and handlers, then checks the static Tablero state they leave. Other cases switch
 * the interface language and back, and save a board to an XML file and load it again. Broken files
 * must fail validation, or pass it and fail loading. Dialogs opened along the way are answered by
 * the fixture's watcher, either through alAbrir or by noting message boxes in avisos.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Funcion;
using Interfaz;
using Tipos;
using Xunit;
using static Programa;

/// <summary>The design and settings dialogs, the language and the board files.</summary>
public class DisenoTests
{
	readonly Programa programa;
	public DisenoTests(Programa p) { programa = p; }

	[Fact]
	public void Diseno_AceptarRehaceElTableroConLoElegidoYCancelarLoDeja()
	{
		Diseño d = new Diseño();
		// After this click and the choices below, the accepted board holds Parar, Clic, the four
		// directions and the four diagonals.
		Invocar(d, "todosMovimiento_Click");
		d.clicIzquierdo.Checked = true;
		d.dobleClic.Checked = false;
		d.arrastre.Checked = false;
		d.vertical.Checked = true;
		Campo<ComboBox>(d, "comboEstilo").SelectedIndex = Tablero.E_ROJO;
		Campo<CheckBox>(d, "checkSonido").Checked = false;
		Campo<NumericUpDown>(d, "altoBoton").Value = 60;
		// Symmetry is on here, so a height of 60 drags the width to 60 × anchoBoton / altoBoton of
		// the current board.
		Assert.Equal(Campo<NumericUpDown>(d, "altoBoton").Value * Tablero.anchoBoton / Tablero.altoBoton, Campo<NumericUpDown>(d, "anchoBoton").Value);
		// colorFondo is a non-public field, so the background colour is set by reflection; after
		// accepting it becomes colorBot.
		d.GetType().GetField("colorFondo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(d, Color.LightBlue);
		d.aceptar_Click(null, null);

		Assert.Equal(Tablero.T_VERTICAL, Tablero.tipoTablero);
		Assert.Equal(new[] { "Parar", "Clic", "Arriba", "Abajo", "Izquierda", "Derecha", "ArribaIzda", "AbajoDcha", "ArribaDcha", "AbajoIzda" }.OrderBy(n => n), Nombres().Where(n => n != "Nada").OrderBy(n => n));
		// A vertical board has a single column, so its row count equals its button count, Nada
		// slots included.
		Assert.Equal(Nombres().Count, Tablero.filas);
		Assert.Equal(60, Tablero.altoBoton);
		Assert.Equal(Tablero.E_ROJO, Tablero.tipoEstilo);
		Assert.EndsWith("clicRojo.gif", Tablero.elementos.Item("Clic").nombreImagen);
		Assert.True(Tablero.sonido);
		Assert.Equal(Color.LightBlue, Tablero.colorBot);
		Assert.Same(Tablero.parada, Tablero.coleccion.Item("Parar"));

		// with symmetry a size past its limit stops at the limit, the other following it
		d = new Diseño();
		NumericUpDown alto = Campo<NumericUpDown>(d, "altoBoton"), ancho = Campo<NumericUpDown>(d, "anchoBoton");
		Campo<CheckBox>(d, "checkSimetria").Checked = false;
		// Worked case: with symmetry off the sizes become 200 × 100, a 2:1 ratio. With it on, a
		// width of 200 asks for a height of 400; the height stops at its limit of 300 and the
		// width follows back to 150.
		alto.Value = 200;
		ancho.Value = 100;
		Campo<CheckBox>(d, "checkSimetria").Checked = true;
		ancho.Value = 200;
		Assert.Equal(new[] { 300m, 150m }, new[] { alto.Value, ancho.Value });

		// Cancel must leave both the board and its type as the first part of this test accepted
		// them.
		var antes = Nombres();
		d = new Diseño();
		d.arriba.Checked = false;
		d.horizontal.Checked = true;
		Invocar(d, "cancelar_Click");
		Assert.Equal(antes, Nombres());
		Assert.Equal(Tablero.T_VERTICAL, Tablero.tipoTablero);
	}

	[Fact]
	public void DisenoCelda_EstiloUsuarioCambiaImagenYSonidoYLosEstilosFijosSonDeSoloLectura()
	{
		Diseño d = new Diseño();
		d.Show();
		Campo<ComboBox>(d, "comboEstilo").SelectedIndex = Tablero.E_USUARIO;
		string imagen = Ruta("Imagenes/EstiloRojo/arribaRojo.gif"), sonido = Ruta("Sonidos/clic.wav");
		// errorDialogo is cleared first so an exception from an earlier dialog action cannot fail
		// this test. The action registered next runs once, when the watcher sees a DiseñoCelda
		// form.
		errorDialogo = null;
		alAbrir["DiseñoCelda"] = f =>
		{
			Elemento e = Campo<Elemento>(f, "elemento");
			e.nombreImagen = imagen;
			e.Imagen = Image.FromFile(imagen);
			e.nombreSonido = sonido;
			Invocar(f, "panel_Click");
			Invocar(f, "aceptar_Click");
		};
		// Selecting the second style entry opens the cell dialog, which the action above gives an
		// image and a sound and then accepts.
		Campo<ListBox>(d, "listaEstilo").SelectedIndex = 1;
		Assert.Null(errorDialogo);
		Assert.Equal(imagen, Tablero.elementos.Item("Arriba").nombreImagen);
		Assert.Equal(sonido, Tablero.elementos.Item("Arriba").nombreSonido);

		// A cell dialog built on the fixed blue style disables both accepting and changing the
		// image.
		DiseñoCelda celda = new DiseñoCelda(d, "Arriba", Texto("strEstiloAzul"), Tablero.cargarEstiloAzul(), "Arriba");
		Assert.False(Campo<Button>(celda, "aceptar").Enabled);
		Assert.False(Campo<Button>(celda, "imagen").Enabled);
		d.Close();
	}

	[Fact]
	public void DisenoAvanzado_ArrastraAvisaDeMedidasMalasRedibujaYAceptaEnEseOrden()
	{
		DiseñoAvanzado da = new DiseñoAvanzado(new Diseño());
		Panel panel = Campo<Panel>(da, "panel");
		// Pressing MiEtiqueta9 starts a drag, and the Arrastre constructor copies the label's name
		// into chivato.
		Campo<MiEtiqueta>(da, "MiEtiqueta9").MiEtiqueta_MouseDown(null, null);
		Assert.Equal("Parar", DiseñoAvanzado.chivato.Text);
		((MiEtiqueta)panel.Controls[0]).MiEtiqueta_MouseDown(null, null);
		Assert.Null(DiseñoAvanzado.arrastre);
		Assert.Equal("Parar", panel.Controls[0].Name);

		avisos.Clear();
		// A 5 × 6 grid, 30 slots, is refused with the strErrorCampos message box, which the
		// watcher records in avisos; the 2 × 6 grid of 12 slots below is accepted.
		Campo<NumericUpDown>(da, "filas").Text = "5";
		Campo<NumericUpDown>(da, "columnas").Text = "6";
		Invocar(da, "ok_Click");
		Assert.True(Esperar(() => avisos.Contains(Texto("strErrorCampos"))));

		Campo<NumericUpDown>(da, "filas").Text = "2";
		Campo<NumericUpDown>(da, "columnas").Text = "6";
		Invocar(da, "ok_Click");
		Assert.Equal(12, panel.Controls.Count);
		Assert.True(Campo<RadioButton>(da, "radioCuadricula").Checked);
		// Slots without an image count as Nada, which gives the order the accepted board's button
		// names must follow.
		string[] orden = panel.Controls.Cast<Control>().Select(c => ((MiEtiqueta)c).Image == null ? "Nada" : c.Name).ToArray();
		da.aceptar_Click(null, null);

		Assert.Equal(Tablero.T_CUADRICULA, Tablero.tipoTablero);
		Assert.Equal(2, Tablero.filas);
		Assert.Equal(6, Tablero.columnas);
		Assert.Equal(orden, Nombres());
		Assert.Equal("Parar", Nombres()[0]);
		new Cargar();
		Assert.Equal(new[] { 2, 6 }, new[] { Tablero.filas, Tablero.columnas });
	}

	[Fact]
	public void Configuracion_AplicaValoresYTiposDeBarridoYReiniciaElBarrido()
	{
		// The scan must be running so that accepting the settings can be seen to restart it on a
		// new thread.
		if (!Barrido.barriendo) Barrido.iniciarBarrido();
		configuracion c = new configuracion();
		Campo<TrackBar>(c, "trackBarrido").Value = 700;
		Campo<TrackBar>(c, "trackCursor").Value = 9;
		Campo<TrackBar>(c, "trackOpacidad").Value = 80;
		Campo<CheckBox>(c, "transparencia").Checked = true;
		Campo<RadioButton>(c, "pulsacionDoble").Checked = true;
		// The speed ratio is typed with surrounding spaces, and " 1/3 " still ends up as
		// relacionVel 3.
		Campo<DomainUpDown>(c, "relacionVelocidad").Text = " 1/3 ";
		barridoAvanzado ba = new barridoAvanzado(c);
		Campo<RadioButton>(ba, "barridoColumnas").Checked = true;
		Campo<NumericUpDown>(ba, "pasadas").Value = 4;
		Invocar(ba, "aceptar_Click");
		Assert.False(c.cancelar.Enabled);
		System.Threading.Thread anterior = Barrido.tMov;
		Invocar(c, "aceptar_Click");

		Assert.Equal(700, Tablero.speedScan);
		Assert.Equal(9, Tablero.speedCursor);
		Assert.Equal(80, Tablero.opacidad);
		Assert.Equal(0.8, programa.ppal.Opacity, 2);
		Assert.True(Tablero.transparencia);
		Assert.Equal(Tablero.colorBot, programa.ppal.TransparencyKey);
		Assert.Equal(Tablero.P_DOBLE, Tablero.tipoParada);
		Assert.Equal(3, Tablero.relacionVel);
		Assert.Equal(Tablero.B_COLUMNAS, Tablero.tipoBarrido);
		Assert.Equal(4, Tablero.pasadas);
		Assert.True(Barrido.barriendo);
		Assert.NotSame(anterior, Barrido.tMov);

		c = new configuracion();
		Campo<TrackBar>(c, "trackBarrido").Value = 5000;
		// The defaults restore the values just saved, so the 5000 typed above goes back to the 700
		// from the previous accept.
		Invocar(c, "predeterminados_Click");
		Assert.Equal(700, Campo<TrackBar>(c, "trackBarrido").Value);
		Campo<CheckBox>(c, "transparencia").Checked = false;
		Campo<RadioButton>(c, "pulsacionSimple").Checked = true;
		Invocar(c, "aceptar_Click");

		// Restaurar brings back the saved stop type; with the sound driver the release stop is
		// not offered and the simple one stands
		Tablero.tipoParada = Tablero.P_COMPUESTO;
		c = new configuracion();
		Campo<RadioButton>(c, "pulsacionSimple").Checked = true;
		Invocar(c, "predeterminados_Click");
		Invocar(c, "aceptar_Click");
		Assert.Equal(Tablero.P_COMPUESTO, Tablero.tipoParada);
		// Accepting with sound handling turns the stored compound stop into P_SIMPLE; tipoManejo
		// is then set back to keyboard for later tests.
		Tablero.tipoManejo = Tablero.M_SONIDO;
		Invocar(new configuracion(), "aceptar_Click");
		Tablero.tipoManejo = Tablero.M_TECLADO;
		Assert.Equal(Tablero.P_SIMPLE, Tablero.tipoParada);
	}

	[Fact]
	public void Idioma_InglesYCastellanoCambianLosTextosDeLaVentanaYLosDialogos()
	{
		try
		{
			// The finally block puts the program back in Spanish even if an English assertion
			// fails, because later tests share this static state.
			Invocar(programa.ppal, "ingles_Click");
			Assert.Equal("en-AU", Tablero.CultureInfo);
			Assert.Equal("Scan", Campo<MenuItem>(programa.ppal, "barrido").Text);
			Assert.Equal("Design", new Diseño().Text);
			Assert.Equal("Advanced design", new DiseñoAvanzado(new Diseño()).Text);
			Assert.Equal("Settings", new configuracion().Text);
			Assert.Equal("Advanced options", new barridoAvanzado(new configuracion()).Text);
			Assert.Equal("About", new AcercaDe().Text);
		}
		finally
		{
			Invocar(programa.ppal, "castellano_Click");
		}
		Assert.Equal("es-ES", Tablero.CultureInfo);
		Assert.Equal("Barrido", Campo<MenuItem>(programa.ppal, "barrido").Text);
		Assert.Equal("Diseño", new Diseño().Text);
	}

	static bool Valida(string fichero)
	{
		using (Stream s = File.OpenRead(fichero)) return TableroUsuario.ValidarXML(s);
	}

	[Fact]
	public void Tablero_GuardadoValidaYSeCargaIgualYLosFicherosMalosSeRechazan()
	{
		string fichero = Path.GetTempFileName(), malo = Path.GetTempFileName();
		var nombres = Nombres();
		int tipo = Tablero.tipoTablero, velocidad = Tablero.speedScan, alto = Tablero.altoBoton;
		Assert.True(TableroUsuario.GuardarTableroEnArchivo(File.Create(fichero)));
		Assert.True(Valida(fichero));

		// Speed and height are changed before loading, so their return to the saved values shows
		// that both come from the file.
		Tablero.speedScan = 1;
		Tablero.altoBoton = 1;
		Assert.True(TableroUsuario.CargarTableroDesdeArchivo(File.OpenRead(fichero)));
		Assert.Equal(nombres, Nombres());
		Assert.Equal(tipo, Tablero.tipoTablero);
		Assert.Equal(velocidad, Tablero.speedScan);
		Assert.Equal(alto, Tablero.altoBoton);
		Assert.Same(Tablero.coleccion.Item("Clic"), Tablero.clicIzquierdo);

		string texto = File.ReadAllText(fichero);
		// A renamed element and a file cut in half both fail the schema, while the original still
		// passes.
		File.WriteAllText(malo, texto.Replace("<forma>", "<formas>").Replace("</forma>", "</formas>"));
		Assert.False(Valida(malo));
		File.WriteAllText(malo, texto.Substring(0, texto.Length / 2));
		Assert.False(Valida(malo));
		Assert.True(Valida(fichero));

		Tablero.speedScan = 1;
		// Style type 7 is still a single digit, so it passes the schema, but loading refuses it.
		// speedScan stays at 1, so a refused load does not apply the file's scan speed.
		File.WriteAllText(malo, System.Text.RegularExpressions.Regex.Replace(texto, "<estilo>\\s*<tipo>\\d</tipo>", "<estilo><tipo>7</tipo>"));
		Assert.True(Valida(malo));
		Assert.False(TableroUsuario.CargarTableroDesdeArchivo(File.OpenRead(malo)));
		Assert.Equal(1, Tablero.speedScan);
		Tablero.speedScan = velocidad;
	}
}
