/*
 * Turns input code strings into board actions: press codes start or advance scanning, selection
 * codes move the highlight, and any other code is looked up as a button name. A chosen action runs
 * on a new thread in tratarEnter, which acts on the name of Tipos.Tablero.activo. Both paths share
 * primeraFase, Barrido.barriendo, Movimiento.moviendo and activo with the scanning and movement
 * code.
 */
using System.Threading;
using System.Windows.Forms;

namespace Manejo
{
	/// <summary>
	/// Resumen de COBA.
	/// </summary>
	public class TratamientoDatos
	{
		/// <summary>
		/// Points to the most recently started worker thread only; each new action replaces the
		/// reference.
		/// </summary>
		private static System.Threading.Thread tEnter;
		
		public static void TratarInput(string tipo)
		{
			switch ( tipo )
			{
				/********************************Para control de movimiento y barrido*/
				case "pul_abajo":
					// Acts only while scanning and when no selection or movement is running. In a
					// scan by phases the first press ends phase one and restarts the scan for
					// phase two; any other press carries out the highlighted button.
					if( !Seleccion.ocupado && Funcion.Barrido.barriendo && !Movimiento.moviendo)
						// es un barrido por fases
						if( Tipos.Tablero.BarridoPorFases() && Tipos.Tablero.primeraFase )
						{
							Tipos.Tablero.primeraFase = false;

							Funcion.Barrido.resetBarrido();
						}
						else
						{
							tEnter = new System.Threading.Thread(new System.Threading.ThreadStart(tratarEnter));
							tEnter.Start();
							tEnter.Name = "tenter";
						}
					break;
				case "pul_arriba":
                    if(Movimiento.moviendo) { 
						// Setting primeraFase back to true makes the next press begin again at
						// phase one.
						if (Tipos.Tablero.BarridoPorFases()) Tipos.Tablero.primeraFase = true; //fuerza que cuando vuelvan a pulsar empieze de nuevo
						Movimiento.parar();
						Movimiento.moviendo = false; 
					}
					break;
				case "sel_abajo":
					// Arrow moves only take effect when no scan is running.
					if(!Funcion.Barrido.barriendo)
						MovimientoTablero.MoverAbajo();
					break;
				case "sel_arriba":
					if(!Funcion.Barrido.barriendo)
						MovimientoTablero.MoverArriba();
					break;
				case "sel_derecha":
					if(!Funcion.Barrido.barriendo)
						MovimientoTablero.MoverDerecha();
					break;
				case "sel_izquierda":
					if(!Funcion.Barrido.barriendo)
						MovimientoTablero.MoverIzquierda();
					break;
				case "mov_stop":
					// Without a "Parar" button, activo keeps its previous value and the thread
					// below acts on that button instead.
					if(Tipos.Tablero.coleccion.Existe("Parar"))
					{
						Tipos.Tablero.activo = Tipos.Tablero.parada;
						Tipos.Tablero.activo.Select();
					}
					tEnter = new System.Threading.Thread(new System.Threading.ThreadStart(tratarEnter));
					tEnter.Start();
					tEnter.Name = "tenter";
					break;
				/********************************************************************/
				default:
					// The code itself is treated as a button name; unknown names do nothing.
					if( Tipos.Tablero.Boton(tipo) != null )
					{
						Tipos.Tablero.activo = Tipos.Tablero.Boton(tipo);
						Tipos.Tablero.activo.Select();
						tEnter = new System.Threading.Thread(new System.Threading.ThreadStart(tratarEnter));
						tEnter.Start();
						tEnter.Name = "tenter";
					}
					break;
			}
		}


		/// <summary>
		/// Runs off the UI thread and needs activo to be non-null. Its names are the same ones that
		/// correcionBotonesTablero looks up. Each click action resets primeraFase to true and, in a
		/// scan by phases, restarts the scan.
		/// </summary>
		private static void tratarEnter()
		{
				switch ( Tipos.Tablero.activo.Name )
				{
					case "ArribaIzda": Movimiento.haciaArribaIzda();	break;
					case "Arriba": Movimiento.haciaArriba();			break;
					case "ArribaDcha": Movimiento.haciaArribaDcha();	break;
					case "AbajoIzda": Movimiento.haciaAbajoIzda();		break;
					case "Abajo": Movimiento.haciaAbajo();				break;
					case "AbajoDcha": Movimiento.haciaAbajoDcha();		break;
					case "Derecha": Movimiento.haciaDcha();				break;
					case "Izquierda": Movimiento.haciaIzda();			break;
					case "Parar": 
							// Stops only if the movement thread exists and is still alive, so a
							// stop with nothing moving changes nothing.
							if(Movimiento.t!=null && Movimiento.t.IsAlive)
							{
								Movimiento.parar();Tipos.Tablero.primeraFase = true;
							}
							break;
					case "Clic": Seleccion.clic();						
						Tipos.Tablero.primeraFase = true;
						if( Tipos.Tablero.BarridoPorFases() ) Funcion.Barrido.resetBarrido();
						break;
					case "ClicMedio": Seleccion.botonMedio();					
						Tipos.Tablero.primeraFase = true;
						if( Tipos.Tablero.BarridoPorFases() ) Funcion.Barrido.resetBarrido();
						break;
					case "ClicDerecho": Seleccion.botonDerecha();				
						Tipos.Tablero.primeraFase = true;
						if( Tipos.Tablero.BarridoPorFases() ) Funcion.Barrido.resetBarrido();
						break;
					case "DobleClic": Seleccion.dobleClic();					
						Tipos.Tablero.primeraFase = true;
						if( Tipos.Tablero.BarridoPorFases() ) Funcion.Barrido.resetBarrido();
						break;
					case "Arrastrar": Seleccion.arrastrar();					
						Tipos.Tablero.primeraFase = true;
						if( Tipos.Tablero.BarridoPorFases() ) Funcion.Barrido.resetBarrido();
						break;
				}
		}
	}
}
