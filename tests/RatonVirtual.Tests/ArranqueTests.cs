/*
 * Checks the state the fixture recorded when the program first started. With no last board file,
 * start-up warns, loads the standard seven-button horizontal board, connects to the server and
 * starts scanning.
 */
using System.Collections.Generic;
using Tipos;
using Xunit;

public class ArranqueTests
{
	readonly Programa programa;
	public ArranqueTests(Programa p) { programa = p; }

	[Fact]
	public void Arranque_SinUltimoTableroAvisaYCargaElEstandarConectadoYBarriendo()
	{
		Assert.Contains(Programa.Texto("strErrorCargarUltima"), programa.avisosIniciales);
		Assert.Equal(new List<string> { "Clic", "Arriba", "Abajo", "Izquierda", "Derecha", "DobleClic", "Arrastrar" }, programa.tableroInicial);
		Assert.Equal(Tablero.T_HORIZONTAL, programa.tipoTableroInicial);
		Assert.True(programa.conectadoInicial);
		Assert.True(programa.barriendoInicial);
	}
}
