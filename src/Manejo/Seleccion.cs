/*
 * Generates mouse button presses by passing down and up flag pairs to InputMouse.accionMouse with
 * zero offsets. The left-button actions clic, dobleClic and arrastrar send Conexion.Enviar(10)
 * before their events and Enviar(11) after them; the middle and right buttons send nothing.
 * arrastrar keeps state in the static arrastrando field, so successive calls alternate between
 * pressing and releasing the left button, and it has Tablero disable or re-enable the click
 * buttons while the press is held.
 */
using System.Threading;
using System.Windows.Forms;
using Manejo;
using Tipos;

namespace Manejo
{
    public class Seleccion
    {
        public const int MOUSEEVENTF_LEFTDOWN = 0x02;
        public const int MOUSEEVENTF_LEFTUP = 0x04;
        public const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;
        public const int MOUSEEVENTF_MIDDLEUP = 0x0040;
        public const int MOUSEEVENTF_RIGHTDOWN = 0x08;
        public const int MOUSEEVENTF_RIGHTUP = 0x10;

        /// <summary>
        /// True between the arrastrar call that pressed the left button and the next call, which
        /// releases it; being static, all callers share this one drag.
        /// </summary>
        public static bool arrastrando = false;

        public static bool ocupado = false;

        public static void clic()
        {
            Conexion.Enviar(10);
            InputMouse.accionMouse(MOUSEEVENTF_LEFTDOWN,0,0);
            InputMouse.accionMouse(MOUSEEVENTF_LEFTUP,0,0);
            Conexion.Enviar(11);
        }

        public static void dobleClic()
        {
            Conexion.Enviar(10);
            // Only in M_RATON handling does this wait 10 ms between sending 10 and the first
            // press; other modes press at once.
            if (Tablero.tipoManejo == Tablero.M_RATON)
                Thread.Sleep(10);
            InputMouse.accionMouse(MOUSEEVENTF_LEFTDOWN,0,0);
            InputMouse.accionMouse(MOUSEEVENTF_LEFTUP,0,0);            
            InputMouse.accionMouse(MOUSEEVENTF_LEFTDOWN,0,0);
            InputMouse.accionMouse(MOUSEEVENTF_LEFTUP,0,0);
            Conexion.Enviar(11);
        }

        public static void botonMedio()
        {
            InputMouse.accionMouse(MOUSEEVENTF_MIDDLEDOWN,0,0);
            InputMouse.accionMouse(MOUSEEVENTF_MIDDLEUP,0,0);
        }

        public static void botonDerecha()
        {
            InputMouse.accionMouse(MOUSEEVENTF_RIGHTDOWN,0,0);
            InputMouse.accionMouse(MOUSEEVENTF_RIGHTUP,0,0);
        }

        public static void arrastrar()
        {
            Conexion.Enviar(10);
            if (Tablero.tipoManejo == Tablero.M_RATON)
                Thread.Sleep(10);
            if (!arrastrando)
            {
                InputMouse.accionMouse(MOUSEEVENTF_LEFTDOWN,0,0);
                arrastrando = true;
                Tipos.Tablero.HabilitarArrastre(true);
            }
            else
            {
                InputMouse.accionMouse(MOUSEEVENTF_LEFTUP,0,0);
                arrastrando = false;
                Tipos.Tablero.HabilitarArrastre(false);
            }
            Conexion.Enviar(11);
        }
    }
}
