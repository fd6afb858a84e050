/*
 * Runs the scan thread over a small grid board at a fast step and samples what it highlights. The
 * cases cover the visiting order of sequential row and column scans, and both phases of line scans
 * with their passes. They also cover stopping and restarting from the menu, and many resets in a
 * row.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Funcion;
using Manejo;
using Tipos;
using Xunit;

/// <summary>The scan over a 2×3 grid board (Clic Arriba Nada / Abajo Izquierda Derecha) with Izquierda disabled.</summary>
public class BarridoTests : System.IDisposable
{
	readonly Programa programa;
	public BarridoTests(Programa p) { programa = p; }
	/// <summary>
	/// xUnit disposes each test's instance, so speedScan goes back to 1000 after every test.
	/// </summary>
	public void Dispose() { Tablero.speedScan = 1000; }

	/// <summary>
	/// With index row × 3 + column, row 0 is Clic, Arriba, Nada and row 1 is Abajo, Izquierda,
	/// Derecha. Clearing activo and starting or resetting the scan makes it begin afresh with these
	/// settings.
	/// </summary>
	static void Cuadricula(int tipoBarrido)
	{
		MiColeccion mc = new MiColeccion();
		string[] nombres = { "Clic", "Arriba", "Nada", "Abajo", "Izquierda", "Derecha" };
		for (int i = 0; i < nombres.Length; i++)
			mc.Add(new MiBoton(nombres[i], i));
		new Cargar(mc, 2, 3, false);
		mc.Item("Izquierda").Enabled = false;
		Tablero.tipoBarrido = tipoBarrido;
		Tablero.speedScan = 100;
		Tablero.primeraFase = true;
		Tablero.activo = null;
		if (!Barrido.barriendo) Barrido.iniciarBarrido(); else Barrido.resetBarrido();
	}

	/// <summary>What the scan shows over ms milliseconds: the active button, or the lit line in the first phase.</summary>
	static List<string> Recorrido(int ms, bool lineas = false)
	{
		List<string> vistos = new List<string>();
		Stopwatch reloj = Stopwatch.StartNew();
		while (reloj.ElapsedMilliseconds < ms)
		{
			string visto = lineas
				? string.Join("+", Tablero.coleccion.Cast<MiBoton>().Where(b => b.BackColor == Tablero.colorB).Select(b => b.Name))
				: Tablero.activo?.Name;
			// Only changes are kept and empty samples are dropped, so with 10 ms sampling and 100
			// ms steps each highlight appears once.
			if (!string.IsNullOrEmpty(visto) && (vistos.Count == 0 || vistos[vistos.Count - 1] != visto)) vistos.Add(visto);
			Thread.Sleep(10);
		}
		return vistos;
	}

	[Fact]
	public void Secuencial_PorFilasYPorColumnasSaltaNadaDeshabilitadosYClicAlArrastrar()
	{
		Cuadricula(Tablero.B_SEC_FIL);
		Assert.Equal(new[] { "Clic", "Arriba", "Abajo", "Derecha", "Clic", "Arriba" }, Recorrido(1150).Take(6));

		Cuadricula(Tablero.B_SEC_COL);
		// By columns, column 0 gives Clic, Abajo; column 1 gives only Arriba, because Izquierda is
		// disabled; column 2 gives only Derecha.
		Assert.Equal(new[] { "Clic", "Abajo", "Arriba", "Derecha", "Clic", "Abajo" }, Recorrido(1150).Take(6));

		Seleccion.arrastrando = true;
		try
		{
			Cuadricula(Tablero.B_SEC_FIL);
			// While dragging, Clic is skipped as well, so the cycle is Arriba, Abajo, Derecha.
			Assert.Equal(new[] { "Arriba", "Abajo", "Derecha", "Arriba" }, Recorrido(750).Take(4));
		}
		finally { Seleccion.arrastrando = false; }
	}

	[Fact]
	public void PorFases_LineasYTrasLaPulsacionSusBotonesLasPasadasIndicadas()
	{
		Cuadricula(Tablero.B_COLUMNAS);
		// In the first phase by columns, Nada and the disabled Izquierda leave single buttons in
		// columns 1 and 2.
		Assert.Equal(new[] { "Clic+Abajo", "Arriba", "Derecha", "Clic+Abajo" }, Recorrido(650, true).Take(4));

		Tablero.pasadas = 2;
		Cuadricula(Tablero.B_FILAS);
		Assert.Equal(new[] { "Clic+Arriba", "Abajo+Derecha", "Clic+Arriba" }, Recorrido(450, true).Take(3));
		Assert.True(Programa.Esperar(() => Tablero.coleccion.Item("Abajo").BackColor == Tablero.colorB && Tablero.coleccion.Item("Derecha").BackColor == Tablero.colorB));
		// The press comes while row 1 is lit, so the second phase runs Abajo, Derecha twice before
		// primeraFase returns to true.
		TratamientoDatos.TratarInput("pul_abajo");
		Assert.False(Tablero.primeraFase);
		Assert.Equal(new[] { "Abajo", "Derecha", "Abajo", "Derecha" }, Recorrido(450).Take(4));
		Assert.True(Programa.Esperar(() => Tablero.primeraFase, 1000));
	}

	[Fact]
	public void MenuBarrido_LoParaYLoVuelveAPonerYReiniciarSeguidoNoLoTira()
	{
		// this thread has the board's culture (MiBoton sets it): aborting a scan thread just
		// started from here took Mono down
		Cuadricula(Tablero.B_FILAS);
		// Each reset aborts a thread that was just started; after three hundred of them the scan
		// must still run and reach row 1.
		for (int i = 0; i < 300; i++) Barrido.resetBarrido();
		Assert.Contains("Abajo+Derecha", Recorrido(450, true));

		Cuadricula(Tablero.B_SEC_FIL);
		Programa.Invocar(programa.ppal, "barrido_Click");
		Assert.False(Barrido.barriendo);
		Thread.Sleep(300);
		Assert.DoesNotContain(Tablero.coleccion.Cast<MiBoton>(), b => b.BackColor == Tablero.colorB);
		Tablero.activo = null;
		Programa.Invocar(programa.ppal, "barrido_Click");
		Assert.True(Barrido.barriendo);
		Assert.True(Programa.Esperar(() => Tablero.activo != null));
	}
}
