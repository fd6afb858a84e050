/*
 * Sends switch codes through the local server and into the program's socket receiver, then checks
 * their effect on the selected button and on the real pointer, read back from the X server through
 * libX11. Other cases press board buttons directly to test each stop type, wrapping at the screen
 * edge, and the clicks and drag that reach a form.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Funcion;
using Manejo;
using Tipos;
using Xunit;

/// <summary>Switch codes through the server, moving the pointer, clicks on the X display.</summary>
public class EntradaTests
{
	readonly Programa programa;
	public EntradaTests(Programa p) { programa = p; }

	[DllImport("libX11.so.6")] static extern System.IntPtr XOpenDisplay(string nombre);
	[DllImport("libX11.so.6")] static extern System.IntPtr XDefaultRootWindow(System.IntPtr d);
	[DllImport("libX11.so.6")] static extern bool XQueryPointer(System.IntPtr d, System.IntPtr w, out System.IntPtr raiz, out System.IntPtr hijo, out int x, out int y, out int wx, out int wy, out uint mascara);

	/// <summary>
	/// The display connection is opened on the first call to Botones and kept for the rest of the
	/// run.
	/// </summary>
	static System.IntPtr pantalla;

	static uint Botones()
	{
		if (pantalla == System.IntPtr.Zero) pantalla = XOpenDisplay(null);
		XQueryPointer(pantalla, XDefaultRootWindow(pantalla), out _, out _, out _, out _, out _, out _, out uint mascara);
		return mascara;
	}

	static Point Puntero()
	{
		InputMouse.GetCursorPos(out Point p);
		return p;
	}

	static bool Quieto()
	{
		Point a = Puntero();
		Thread.Sleep(300);
		return Puntero() == a;
	}

	/// <summary>The standard board, the scan on but slow, so that the test chooses the button.</summary>
	void TableroEstandar(int tipoParada)
	{
		Interfaz.Diseño d = new Interfaz.Diseño();
		foreach (CheckBox c in new[] { d.parada, d.arribaIzquierda, d.arribaDerecha, d.abajoIzquierda, d.abajoDerecha, d.clicDerecho, d.clicMedio })
			c.Checked = false;
		foreach (CheckBox c in new[] { d.clicIzquierdo, d.arriba, d.abajo, d.izquierda, d.derecha, d.dobleClic, d.arrastre })
			c.Checked = true;
		d.horizontal.Checked = true;
		d.aceptar_Click(null, null);
		Tablero.tipoParada = tipoParada;
		Tablero.tipoBarrido = Tablero.B_SEC_FIL;
		// A 20-second step keeps the scan from changing activo while a test works. The pointer
		// starts at 500, 300, so moves are measured from there.
		Tablero.speedScan = 20000;
		Tablero.tipoManejo = Tablero.M_TECLADO;
		Tablero.speedCursor = 5;
		Tablero.relacionVel = 4;
		if (!Barrido.barriendo) Barrido.iniciarBarrido(); else Barrido.resetBarrido();
		Thread.Sleep(200);
		InputMouse.SetCursorPos(500, 300);
	}

	static void Pulsar(MiBoton boton)
	{
		// Makes the given button active and sends the press the scan would act on, then leaves 300
		// ms for its effect.
		Tablero.activo = boton;
		TratamientoDatos.TratarInput("pul_abajo");
		Thread.Sleep(300);
	}

	[Fact]
	public void CodigosDelServidor_SeleccionSinBarridoDirectosYDescartadosEntre10y11()
	{
		TableroEstandar(Tablero.P_SIMPLE);
		Barrido.pararBarrido();
		MiBoton primero = Tablero.activo = Tablero.coleccion.Item(0);
		Programa.Pulsar(4);	// sel_derecha
		Assert.True(Programa.Esperar(() => Tablero.activo != primero));
		MiBoton segundo = Tablero.activo;

		// Once the program has sent 10 and until it sends 11, the server drops driver codes, so
		// this code 4 leaves activo unchanged.
		Conexion.Enviar(10);
		Programa.Pulsar(4);
		Thread.Sleep(300);
		Assert.Same(segundo, Tablero.activo);
		Conexion.Enviar(11);
		Programa.Pulsar(4);
		Assert.True(Programa.Esperar(() => Tablero.activo != segundo));

		Point inicio = Puntero();
		Programa.Pulsar(12);	// mov_derecha
		Assert.True(Programa.Esperar(() => Puntero().X > inicio.X + 20));
		Programa.Pulsar(18);	// mov_stop
		Assert.True(Programa.Esperar(Quieto));

		// the program's receive, as it listens to the server: two codes in one read, then one
		// code split over two reads
		TcpListener escucha = new TcpListener(IPAddress.Loopback, 0);
		escucha.Start();
		Socket raton = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		raton.Connect(escucha.LocalEndpoint);
		Socket servidor = escucha.AcceptSocket();
		escucha.Stop();
		new SocketEscucha(raton).SetupRecieveCallback();
		List<MiBoton> pasos = new List<MiBoton>();
		// Moves right twice from primero with MoverDerecha and records the button after each move,
		// which gives where one and two code-4 presses should land.
		for (Tablero.activo = primero; pasos.Count < 2; pasos.Add(Tablero.activo))
			MovimientoTablero.MoverDerecha();
		Tablero.activo = primero;
		// Each group of four bytes is one little-endian int, here 4 twice in a single send.
		servidor.Send(new byte[] { 4, 0, 0, 0, 4, 0, 0, 0 });	// sel_derecha twice
		Assert.True(Programa.Esperar(() => Tablero.activo == pasos[1]));
		Tablero.activo = primero;
		// One code is split over two sends with a pause between; the receiver must join the halves
		// into a single 4, giving one move.
		servidor.Send(new byte[] { 4, 0 });
		Thread.Sleep(300);
		servidor.Send(new byte[] { 0, 0 });
		Assert.True(Programa.Esperar(() => Tablero.activo == pasos[0]));
		servidor.Close();
	}

	[Fact]
	public void Mover_CadaTipoDeParadaYVueltaPorElBorde()
	{
		TableroEstandar(Tablero.P_SIMPLE);
		Pulsar(Tablero.arriba);
		// After a direction press the active button becomes Parar, and pressing it stops the
		// pointer.
		Assert.True(Puntero().Y < 300);
		Assert.Equal("Parar", Tablero.activo.Name);
		Pulsar(Tablero.activo);
		Assert.True(Quieto());

		TableroEstandar(Tablero.P_COMPUESTO);
		Pulsar(Tablero.izquierda);
		Assert.True(Puntero().X < 500);
		// With the compound stop, releasing the switch (pul_arriba) stops the movement.
		TratamientoDatos.TratarInput("pul_arriba");
		Assert.True(Quieto());

		TableroEstandar(Tablero.P_DOBLE);
		Pulsar(Tablero.abajo);
		// With the double stop, a second press of the same direction speeds it up. With
		// relacionVel 4, the fast 300 ms must cover more than twice the slow distance.
		int lento = Puntero().Y - 300;
		Pulsar(Tablero.abajo);
		int y = Puntero().Y;
		Thread.Sleep(300);
		int rapido = Puntero().Y - y;
		Assert.True(rapido > 2 * lento, lento + " " + rapido);
		Assert.Equal("Parar", Tablero.activo.Name);
		Pulsar(Tablero.activo);
		Assert.True(Quieto());

		TableroEstandar(Tablero.P_SIMPLE);
		Rectangle r = Screen.AllScreens[0].Bounds;
		// Five pixels from the right edge, moving right must wrap the pointer into the left half
		// of the screen.
		InputMouse.SetCursorPos(r.Width - 5, 300);
		Pulsar(Tablero.derecha);
		Assert.True(Programa.Esperar(() => Puntero().X < r.Width / 2));
		Pulsar(Tablero.activo);
	}

	[Fact]
	public void Clics_LlegananXYArrastrarMantieneElBotonYDeshabilitaLosClics()
	{
		List<MouseButtons> pulsados = new List<MouseButtons>();
		// A topmost form under the pointer at 700, 500 records every mouse-down button. The local
		// Esperar pumps messages for up to a second until n have arrived; dobleClic counts as two
		// left presses.
		Form f = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(600, 400), Size = new Size(200, 200), TopMost = true };
		f.MouseDown += (s, e) => pulsados.Add(e.Button);
		f.Show();
		InputMouse.SetCursorPos(700, 500);
		void Esperar(int n) { for (int i = 0; i < 100 && pulsados.Count < n; i++) { Application.DoEvents(); Thread.Sleep(10); } }
		Esperar(0);
		Seleccion.clic(); Esperar(1);
		Seleccion.dobleClic(); Esperar(3);
		Seleccion.botonMedio(); Esperar(4);
		Seleccion.botonDerecha(); Esperar(5);
		f.Close();
		Assert.Equal(new[] { MouseButtons.Left, MouseButtons.Left, MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right }, pulsados.ToArray());

		TableroEstandar(Tablero.P_SIMPLE);
		Seleccion.arrastrar();
		// The drag keeps the button held, which the X mask bit 0x100 shows, and it disables Clic
		// and DobleClic until the second arrastrar releases it.
		Assert.True(Programa.Esperar(() => (Botones() & 0x100) != 0));
		Assert.False(Tablero.clicIzquierdo.Enabled);
		Assert.False(Tablero.dobleClic.Enabled);
		Seleccion.arrastrar();
		Assert.True(Programa.Esperar(() => (Botones() & 0x100) == 0));
		Assert.True(Tablero.clicIzquierdo.Enabled);
	}
}
