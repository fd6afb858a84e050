/*
 * Builds the board of buttons in the main form Tablero.ppal and keeps the board's shared state in
 * static fields of Tablero. Each constructor clears the form and resets the title. It then fills
 * or reuses Tablero.coleccion, lays the buttons out as a row, a column, a grid or a single cell,
 * picks Tablero.activo and finally calls AñadirBotones to size the form and add the controls. The
 * layout methods set each button's Location and its four-digit orden string. They also record the
 * shape in Tablero.tipoTablero, Tablero.filas and Tablero.columnas, which AñadirBotones and the
 * parameterless constructor read back. cambiarVista repaints the form's first control with a
 * thumbnail of the active button's image.
 */
using System;
using System.Text;
using Tipos;
using System.Drawing;

namespace Funcion
{
    public class Cargar
    {
        /// <summary>
        /// Design form whose checkboxes the first constructor and CrearBotones read; the other
        /// constructors leave it null.
        /// </summary>
        private Interfaz.Diseño diseño;
        /// <summary>
        /// Working row and column counts; ColocarBotonesCuadricula grows them from their current
        /// values, so a fresh board starts at 1 by 1 while a stored board or a theme starts from
        /// its saved shape.
        /// </summary>
        private int fil = 1, col = 1;

        /// <summary>
        /// Builds a new board from the options checked in the design form d. The collection is
        /// replaced, CrearBotones fills it, and the layout follows the first checked of horizontal,
        /// vertical and grid, falling back to a single cell when none is checked.
        /// </summary>
        public Cargar(Interfaz.Diseño d)
        {
            diseño = d;
            Tablero.ppal.Controls.Clear();

            // cambiamos el titulo
            Tablero.CambiarTitulo(Tablero.Idiomas.GetString("strTitulo", System.Threading.Thread.CurrentThread.CurrentCulture));

            // se vacia la coleccion
            Tablero.coleccion = new MiColeccion();
            Tablero.coleccion.Clear();

            // creamos los botones
            CrearBotones();

            // se comprueba en que disposición se realiza la carga
            // sino, se coloca un solo boton
            if (diseño.horizontal.Checked)
                ColocarBotonesHorizontal();
            else if (diseño.vertical.Checked)
                ColocarBotonesVertical();
            else if (diseño.cuadricula.Checked)
                ColocarBotonesCuadricula();
            else ColocarBotonesSoloBoton();

            // se da el primer valor a activo
            if (Tablero.coleccion.Count > 0)
                Tablero.activo = Tablero.coleccion.Item(0);

            // se añaden en el programa los botones creados
            AñadirBotones();
        }

        /// <summary>
        /// Rebuilds the board from the buttons already in Tablero.coleccion, choosing the layout
        /// from the stored Tablero.tipoTablero; the collection must already exist, since its Count
        /// is read before anything creates it.
        /// </summary>
        public Cargar()
        {
            // lo mismo que el anterior pero obviando la parte de crear los botones
            Tablero.ppal.Controls.Clear();

            // cambiamos el titulo
            Tablero.CambiarTitulo(Tablero.Idiomas.GetString("strTitulo", System.Threading.Thread.CurrentThread.CurrentCulture));

            if (Tablero.coleccion.Count > 0)
                Tablero.activo = Tablero.coleccion.Item(0);

            // a grid starts from its stored rows and columns
            fil = Tablero.filas;
            col = Tablero.columnas;
            if (Tablero.tipoTablero == Tablero.T_HORIZONTAL)
                ColocarBotonesHorizontal();
            else if (Tablero.tipoTablero == Tablero.T_VERTICAL)
                ColocarBotonesVertical();
            else if (Tablero.tipoTablero == Tablero.T_CUADRICULA)
                ColocarBotonesCuadricula();
            else ColocarBotonesSoloBoton();

            AñadirBotones();
        }

        // en este caso vamos desde los temas
        public Cargar(MiColeccion mc, int fil, int col, bool soloBoton)
        {
            // Loads a theme's collection mc with the given shape: one row with soloBoton set gives
            // a single cell, one row otherwise a horizontal row, one column a vertical one, and
            // anything else a grid grown from fil by col.
            Tablero.ppal.Controls.Clear();
            Tablero.coleccion.Clear();
            Tablero.coleccion = mc;

            // cambiamos el titulo
            Tablero.CambiarTitulo(Tablero.Idiomas.GetString("strTitulo", System.Threading.Thread.CurrentThread.CurrentCulture));

            // Stored here so the grid growth starts from the theme's shape; row and column
            // placement later overwrite these values with ones taken from Count.
            this.fil = fil;
            this.col = col;
            Tablero.filas = fil;
            Tablero.columnas = col;

            if (fil == 1 && soloBoton != false)
                ColocarBotonesSoloBoton();

            else if (fil == 1)
                ColocarBotonesHorizontal();
            else if (col == 1)
                ColocarBotonesVertical();
            else ColocarBotonesCuadricula();
            
            // The active button is the first whose Name is not "Nada"; if every button has that
            // name the loop ends with i equal to Count and the first button is used, and an empty
            // collection leaves Tablero.activo unchanged.
            int i;
            for (i = 0; i < Tablero.coleccion.Count; i++)
            {
                if (!Tablero.coleccion.Item(i).Name.Equals("Nada"))
                {
                    Tablero.activo = Tablero.coleccion.Item(i);
                    break;
                }
            }

            if (Tablero.coleccion.Count == i) // pero si solo hay estado nada
            {
                if (Tablero.coleccion.Count > 0)
                    Tablero.activo = Tablero.coleccion.Item(0);
            }

            AñadirBotones();
        }

        /// <summary>
        /// Creates one MiBoton for each checked option in a fixed order: stop, click, the four
        /// directions, the four diagonals, double click, drag, right click and middle click. That
        /// order becomes the collection order and so the layout order; each unchecked option sets
        /// its Tablero field to null.
        /// </summary>
        private void CrearBotones()
        {
            // inicilización de los botones

            if (diseño.parada.Checked && Tablero.tipoParada == Tablero.P_SIMPLE)
            {
                // The index passed is Count before Add, so each button's index equals its position
                // in the collection; the stop button is made only when its option is checked and
                // Tablero.tipoParada is P_SIMPLE.
                Tablero.parada = new MiBoton("Parar", Tablero.coleccion.Count, Tablero.elementos.Item("Parar").nombreImagen);
                Tablero.coleccion.Add(Tablero.parada);
            }
            else Tablero.parada = null;

            // botones que se usaran
            if (diseño.clicIzquierdo.Checked)
            {
                Tablero.clicIzquierdo = new MiBoton("Clic", Tablero.coleccion.Count, Tablero.elementos.Item("Clic").nombreImagen);
                Tablero.coleccion.Add(Tablero.clicIzquierdo);
            }
            else Tablero.clicIzquierdo = null;

            if (diseño.arriba.Checked)
            {
                Tablero.arriba = new MiBoton("Arriba", Tablero.coleccion.Count, Tablero.elementos.Item("Arriba").nombreImagen);
                Tablero.coleccion.Add(Tablero.arriba);
            }
            else Tablero.arriba = null;

            if (diseño.abajo.Checked)
            {
                Tablero.abajo = new MiBoton("Abajo", Tablero.coleccion.Count, Tablero.elementos.Item("Abajo").nombreImagen);
                Tablero.coleccion.Add(Tablero.abajo);
            }
            else Tablero.abajo = null;

            if (diseño.izquierda.Checked)
            {
                Tablero.izquierda = new MiBoton("Izquierda", Tablero.coleccion.Count, Tablero.elementos.Item("Izquierda").nombreImagen);
                Tablero.coleccion.Add(Tablero.izquierda);
            }
            else Tablero.izquierda = null;

            if (diseño.derecha.Checked)
            {
                Tablero.derecha = new MiBoton("Derecha", Tablero.coleccion.Count, Tablero.elementos.Item("Derecha").nombreImagen);
                Tablero.coleccion.Add(Tablero.derecha);
            }
            else Tablero.derecha = null;

            // primero los hipotéticamente más usados

            if (diseño.arribaIzquierda.Checked)
            {
                Tablero.arribaIzquierda = new MiBoton("ArribaIzda", Tablero.coleccion.Count, Tablero.elementos.Item("ArribaIzda").nombreImagen);
                Tablero.coleccion.Add(Tablero.arribaIzquierda);
            }
            else Tablero.arribaIzquierda = null;

            if (diseño.abajoDerecha.Checked)
            {
                Tablero.abajoDerecha = new MiBoton("AbajoDcha", Tablero.coleccion.Count, Tablero.elementos.Item("AbajoDcha").nombreImagen);
                Tablero.coleccion.Add(Tablero.abajoDerecha);
            }
            else Tablero.abajoDerecha = null;

            if (diseño.arribaDerecha.Checked)
            {
                Tablero.arribaDerecha = new MiBoton("ArribaDcha", Tablero.coleccion.Count, Tablero.elementos.Item("ArribaDcha").nombreImagen);
                Tablero.coleccion.Add(Tablero.arribaDerecha);
            }
            else Tablero.arribaDerecha = null;

            if (diseño.abajoIzquierda.Checked)
            {
                Tablero.abajoIzquierda = new MiBoton("AbajoIzda", Tablero.coleccion.Count, Tablero.elementos.Item("AbajoIzda").nombreImagen);
                Tablero.coleccion.Add(Tablero.abajoIzquierda);
            }
            else Tablero.abajoIzquierda = null;

            // el resto de botones
            if (diseño.dobleClic.Checked)
            {
                Tablero.dobleClic = new MiBoton("DobleClic", Tablero.coleccion.Count, Tablero.elementos.Item("DobleClic").nombreImagen);
                Tablero.coleccion.Add(Tablero.dobleClic);
            }
            else Tablero.dobleClic = null;

            if (diseño.arrastre.Checked)
            {
                Tablero.arrastre = new MiBoton("Arrastrar", Tablero.coleccion.Count, Tablero.elementos.Item("Arrastrar").nombreImagen);
                Tablero.coleccion.Add(Tablero.arrastre);
            }
            else Tablero.arrastre = null;

            if (diseño.clicDerecho.Checked)
            {
                Tablero.clicDerecho = new MiBoton("ClicDerecho", Tablero.coleccion.Count, Tablero.elementos.Item("ClicDerecho").nombreImagen);
                Tablero.coleccion.Add(Tablero.clicDerecho);
            }
            else Tablero.clicDerecho = null;

            if (diseño.clicMedio.Checked)
            {
                Tablero.clicMedio = new MiBoton("ClicMedio", Tablero.coleccion.Count, Tablero.elementos.Item("ClicMedio").nombreImagen);
                Tablero.coleccion.Add(Tablero.clicMedio);
            }
            else Tablero.clicMedio = null;
        }

        /// <summary>
        /// Lays every button in one row at x = anchoBoton * i, so the button with i = 2 sits at 2 *
        /// anchoBoton. orden holds two row digits and then two column digits, so i = 3 gives "0003"
        /// and i = 12 gives "0012".
        /// </summary>
        private void ColocarBotonesHorizontal()
        {
            // horizontal
            Tablero.tipoTablero = Tablero.T_HORIZONTAL;
            col = Tablero.coleccion.Count;
            fil = 1;

            for (int i = 0; i < Tablero.coleccion.Count; i++)
            {
                if (i < 10)
                    Tablero.coleccion.Item(i).orden = "000" + i.ToString();
                else Tablero.coleccion.Item(i).orden = "00" + i.ToString();

                Tablero.coleccion.Item(i).Location = new Point(Tablero.anchoBoton * i,0);
            }

            Tablero.filas = 1;
            Tablero.columnas = Tablero.coleccion.Count;
        }

        /// <summary>
        /// Lays every button in one column at y = altoBoton * i; the index goes into the row digits
        /// of orden, so i = 3 gives "0300" and i = 12 gives "1200".
        /// </summary>
        private void ColocarBotonesVertical()
        {
            // vertical
            Tablero.tipoTablero = Tablero.T_VERTICAL;

            col = 1;
            fil = Tablero.coleccion.Count;

            for (int i = 0; i < Tablero.coleccion.Count; i++)
            {
                if (i < 10)
                    Tablero.coleccion.Item(i).orden = "0" + i.ToString() + "00";
                else Tablero.coleccion.Item(i).orden = i.ToString() + "00";

                Tablero.coleccion.Item(i).Location = new Point(0, Tablero.altoBoton * i);
            }

            Tablero.columnas = 1;
            Tablero.filas = Tablero.coleccion.Count;
          
        }

        private void ColocarBotonesCuadricula()
        {
            // cuadricula
            Tablero.tipoTablero = Tablero.T_CUADRICULA;

            // Grows the grid until it holds every button: rows grow when rows equal columns,
            // otherwise only columns grow. From 1 by 1 with 7 buttons it passes 2x1, 2x2, 3x2 and
            // stops at 3 rows by 3 columns; from a stored 2 by 3 with 10 buttons it reaches 2 by
            // 5.
            while(fil * col < Tablero.coleccion.Count)
            {
                if (fil == col) fil++;
                else col++;
            }

            for (int i = 0; i < fil; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    // hay que calcular en que posicion va cada boton
                    int pos = i * col + j;
                    // Cells are filled row by row in collection order with pos = i * col + j, so
                    // with 3 columns row 1, column 2 holds button 5 with orden "0102"; cells at or
                    // past Count stay empty.
                    if (pos < Tablero.coleccion.Count)
                    { // situamos los que tenemos

                        // la situación se calcula a partir de que la cuadricula siempre
                        // se va a rellenar secuencialmente de izquierda
                        // se va fila por fila, sin alterar el orden

                        Tablero.coleccion.Item(pos).Location =
                            new Point(Tablero.anchoBoton * j, Tablero.altoBoton * i);

                        Tablero.coleccion.Item(pos).orden = "0" + i.ToString() + "0" + j.ToString();
                    }
                }
            }

            Tablero.filas = fil;
            Tablero.columnas = col;
        }

        /// <summary>
        /// Puts every button at the origin with orden "0000" and a 1 by 1 shape; AñadirBotones then
        /// shows one blank button instead of these.
        /// </summary>
        private void ColocarBotonesSoloBoton()
        {
            // solo boton
            Tablero.tipoTablero = Tablero.T_SOLOBOTON;


            foreach (MiBoton b in Tablero.coleccion)
            {
                // todos los botones ocupan la misma posicion
                b.Location = new Point(0, 0);

                b.orden = "0000";
                
            }

            Tablero.filas = 1;
            Tablero.columnas = 1;
        }

        // no devuelve nada sino que simplemente vuelve a añadir todos los botones en pantalla
        public void AñadirBotones()
        {
            // parar programa en caso de no haber ningun boton
            if (Tablero.coleccionVacia()) Tablero.ppal.barrido.Enabled = false;
            else Tablero.ppal.barrido.Enabled = true;

            // añadimos todos los botones en el form
            Tablero.ppal.Controls.Clear();

            // forzamos a borrarlo para evitar problemas estéticos
            Tablero.ppal.Refresh();

            // redimensionamos el form de acorde a los botones que tenemos
            if (Tablero.tipoTablero == Tablero.T_HORIZONTAL)
            {
                // A row is Count buttons wide and one high. When Tablero.BarridoPorFases() is true
                // the scan type becomes B_SEC_FIL for a row and B_SEC_COL for a column. Grid
                // sizing uses the fil and col fields set by the layout step.
                Tablero.ppal.ClientSize = new Size(
                    Tablero.anchoBoton * Tablero.coleccion.Count, Tablero.altoBoton);

                // determinar el barrido en caso de que no sea soloBoton
                if (Tablero.BarridoPorFases()) Tablero.tipoBarrido = Tablero.B_SEC_FIL;
            }
            else if (Tablero.tipoTablero == Tablero.T_VERTICAL)
            {
                Tablero.ppal.ClientSize = new Size(
                    Tablero.anchoBoton, Tablero.altoBoton * Tablero.coleccion.Count);
                // determinar el barrido
                if (Tablero.BarridoPorFases()) Tablero.tipoBarrido = Tablero.B_SEC_COL;
            }
            else if (Tablero.tipoTablero == Tablero.T_CUADRICULA)
                Tablero.ppal.ClientSize = new Size(
                    Tablero.anchoBoton * col, Tablero.altoBoton * fil);
            else
            {
                // For a single cell the scan type is set to B_SEC_FIL without checking
                // BarridoPorFases. Only a blank MiBoton is added, and the method returns before
                // the collection's buttons are placed, so this blank button is the first control
                // that cambiarVista paints.
                Tablero.tipoBarrido = Tablero.B_SEC_FIL;
                Tablero.ppal.ClientSize = new Size(
                    Tablero.anchoBoton, Tablero.altoBoton);

                MiBoton nada = new MiBoton("", 0, "");
                nada.orden = "0000";

                Tablero.ppal.Controls.Add( nada );

                // se fuerza el redimensionado para que se redibuje correctamente
                Tablero.ppal.Size = new Size(Tablero.ppal.Width * 2, Tablero.ppal.Height);
                // Doubling and then halving the width leaves the size where it began but makes the
                // form pass through two resizes.
                Tablero.ppal.Size = new Size(Tablero.ppal.Width / 2, Tablero.ppal.Height);
                return;
            }

            // y añadimos

            foreach (MiBoton b in Tablero.coleccion)
                if (b.Image != null)
                    Tablero.ppal.Controls.Add(b);

            // Only buttons with an Image were added above, though every button stays in
            // Tablero.coleccion; a column gets the same double resize as the single cell, while a
            // row or grid does not.
            if (Tablero.tipoTablero == Tablero.T_VERTICAL)
            {
                // se fuerza el redimensionado para que se redibuje correctamente
                Tablero.ppal.Size = new Size(Tablero.ppal.Width * 2, Tablero.ppal.Height);
                Tablero.ppal.Size = new Size(Tablero.ppal.Width / 2, Tablero.ppal.Height);
            }
            


        }

        /// <summary>
        /// Repaints the form's first control with a thumbnail of Tablero.activo's image sized to
        /// that control. It needs at least one control and a non-null Tablero.activo, and skips the
        /// thumbnail while the control's height is 0 or the active button has no image.
        /// </summary>
        public static void cambiarVista()
        {
            // simulacro para forzar el sistema a redimensionar correctamente
            Tablero.ppal.Controls[0].Refresh();
            Tablero.ppal.Refresh();
            Tablero.ppal.Controls[0].Refresh();
            Tablero.ppal.Refresh();
            Tablero.ppal.Controls[0].Refresh();

            // solo se redibuja si ahora mismo la ventana no esta minimizada
            if (Tablero.ppal.Controls[0].Height != 0 && Tablero.activo.Image != null)
            {
                // con esto se asegura el sistema de borrar la imagen anterior
                Image anterior = Tablero.ppal.Controls[0].BackgroundImage;
                // The old background is kept in anterior and disposed only once the control no
                // longer refers to it; the 5 ms sleep comes between clearing the background and
                // assigning the new thumbnail.
                Tablero.ppal.Controls[0].BackgroundImage = null;
                Tablero.ppal.Controls[0].BackgroundImage = null;
                Tablero.ppal.Controls[0].BackgroundImage = null;

                // por algun motivo visual, hay que darme mas margen para
                // realizar el reescalado
                System.Threading.Thread.Sleep(5);

                // redibujamos la miniatura
                Tablero.ppal.Controls[0].BackgroundImage =
                    Tablero.activo.Image.GetThumbnailImage(
                    Tablero.ppal.Controls[0].Width, Tablero.ppal.Controls[0].Height, null, new IntPtr());
                if (anterior != null) anterior.Dispose();
            }
        }

    }
}
