/*
 * Moves the selection around a grid of buttons stored row by row in Tablero.coleccion, where each
 * button's TabIndex is its position in that list. Each public move steps one way from
 * Tablero.activo, wrapping at the edges and skipping buttons named "Nada" or disabled. It then
 * passes the target to seleccionar, which makes it active, focuses it and retitles the board.
 */
using System.Globalization;
using System.Threading;
using Tipos;

namespace Manejo
{
    public class MovimientoTablero
    {
        public static void MoverArriba()
        {
            var temp = NextArriba(Tablero.activo);
            while (temp.Name.Equals("Nada") || !temp.Enabled) temp = NextArriba(temp);
            seleccionar(temp);
        }

        public static void MoverAbajo()
        {
            var temp = NextAbajo(Tablero.activo);
            while (temp.Name.Equals("Nada") || !temp.Enabled) temp = NextAbajo(temp);
            seleccionar(temp);
        }

        public static void MoverIzquierda()
        {
            var temp = NextIzquierda(Tablero.activo);
            while (temp.Name.Equals("Nada") || !temp.Enabled) temp = NextIzquierda(temp);
            seleccionar(temp);
        }

        public static void MoverDerecha()
        {
            var temp = NextDerecha(Tablero.activo);
            while (temp.Name.Equals("Nada") || !temp.Enabled) temp = NextDerecha(temp);
            seleccionar(temp);
        }

        private static MiBoton NextArriba(MiBoton button)
        {
            MiBoton temp;
            // With 4 columns, 3 rows and 10 buttons, index 1 wraps to 1+8=9 at the bottom of its
            // column. Index 3 has no cell at 11, so it lands on 3+4=7 in the row above the short
            // last row.
            if (button.TabIndex - Tablero.columnas >= 0)
                temp = Tablero.coleccion[button.TabIndex - Tablero.columnas];
            else if (button.TabIndex + Tablero.columnas*(Tablero.filas - 1) < Tablero.coleccion.Count)
                temp = Tablero.coleccion[button.TabIndex + Tablero.columnas*(Tablero.filas - 1)];
            else
                temp = Tablero.coleccion[button.TabIndex + Tablero.columnas*(Tablero.filas - 2)];
            return temp;
        }

        private static MiBoton NextAbajo(MiBoton button)
        {
            MiBoton temp;
            // This mirrors NextArriba. With the same 4x3 grid, index 9 wraps to 9-8=1, and index 7
            // falls back to 7-4=3.
            if (button.TabIndex + Tablero.columnas < Tablero.coleccion.Count)
                temp = Tablero.coleccion[button.TabIndex + Tablero.columnas];
            else if (button.TabIndex - Tablero.columnas*(Tablero.filas - 1) >= 0)
                temp = Tablero.coleccion[button.TabIndex - Tablero.columnas*(Tablero.filas - 1)];
            else
                temp = Tablero.coleccion[button.TabIndex - Tablero.columnas*(Tablero.filas - 2)];
            return temp;
        }

        private static MiBoton NextIzquierda(MiBoton button)
        {
            MiBoton temp;
            // Left and right wrap through the flat list, so leaving a row's edge moves to the
            // neighbouring row.
            if (button.TabIndex == 0)
                temp = Tablero.coleccion[Tablero.coleccion.Count - 1];
            else
                temp = Tablero.coleccion[button.TabIndex - 1];
            return temp;
        }

        private static MiBoton NextDerecha(MiBoton button)
        {
            MiBoton temp;
            if (button.TabIndex + 1 >= Tablero.coleccion.Count)
                temp = Tablero.coleccion[0];
            else
                temp = Tablero.coleccion[button.TabIndex + 1];
            return temp;
        }


        public static void seleccionar(MiBoton button)
        {
            Tablero.activo = button;
            button.Select();
            // The thread culture is set before the lookup so that GetString returns the title for
            // the board's language, under the key "str" plus the button name.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Tablero.CultureInfo);
            Tablero.CambiarTitulo(Tablero.Idiomas.GetString("str" + Tablero.activo.Name,
                Thread.CurrentThread.CurrentCulture));
            // The view is reloaded only on boards of type T_SOLOBOTON.
            if (Tablero.tipoTablero == Tablero.T_SOLOBOTON)
                Funcion.Cargar.cambiarVista();
        }
    }
}
