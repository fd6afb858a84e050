/*
 * Holds the application-wide settings and board state as static fields, plus helpers that read
 * them. Integer constant groups enumerate styles, layouts, stop kinds, scan kinds and handling
 * modes, and each Tipo...Correcto method accepts only the values of its group. The style loaders
 * build MisElementos lists of named elements with image and sound paths under
 * Application.StartupPath. Boton maps a code name to one of the static MiBoton fields, and
 * NombreCodigo produces such names from numeric codes through two position-matched arrays.
 * HabilitarArrastre toggles the click buttons while Seleccion.arrastrar holds a drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Resources;
using System.Globalization;
using Driver_Clic;
using Manejo;


namespace Tipos
{
    public class Tablero
    {
        /// <summary>
        /// Reads localized strings from the resource base name Raton_Virtual.UIStrings in the
        /// assembly that defines Interfaz.Principal; CambiarTitulo compares titles against its
        /// strTitulo entry.
        /// </summary>
        public static ResourceManager Idiomas =
            new ResourceManager("Raton_Virtual.UIStrings",
                                typeof(Interfaz.Principal).Assembly);

        /// <summary>
        /// Read once when the class is initialized, so later changes to CurrentUICulture are not
        /// reflected. The field has the same name as the System.Globalization type, which is why
        /// its initializer spells out the full namespace.
        /// </summary>
        public static string CultureInfo =
            System.Globalization.CultureInfo.CurrentUICulture.Name;

        //constantes para estilos
        public const int E_AZUL = 0;
        /// <summary>
        /// CambiarTitulo picks red icons only for E_ROJO; every other style, E_USUARIO included,
        /// gets the blue icon path there.
        /// </summary>
        public const int E_ROJO = 1;
        public const int E_USUARIO = 2;

        //constantes para distribucion de los elementos en el tablero
        public const int T_SOLOBOTON = 0;
        public const int T_HORIZONTAL = 1;
        public const int T_VERTICAL = 2;
        public const int T_CUADRICULA = 3;

        //constantes para tipos de parada
        public const int P_SIMPLE = 0;
        public const int P_COMPUESTO = 1;
        public const int P_DOBLE = 2;

        //constantes para tipos de barrido
        public const int B_SEC_FIL = 0;
        /// <summary>
        /// BarridoPorFases reports B_FILAS and B_COLUMNAS as phased scanning; the two sequential
        /// kinds are not.
        /// </summary>
        public const int B_SEC_COL = 1;
        public const int B_FILAS = 2;
        public const int B_COLUMNAS = 3;

        //constantes para modo de manejo
        public const int M_TECLADO = 0;
        /// <summary>
        /// Seleccion.dobleClic and Seleccion.arrastrar wait 10 ms before pressing only when
        /// tipoManejo holds this value.
        /// </summary>
        public const int M_RATON = 1;
        public const int M_SONIDO = 2;

        public static bool sonido = false;

        public static Color colorB = Color.Khaki;
        public static Color colorBot = SystemColors.Control;

        public static int colorBarrido;
        public static int colorBotones;
        public static int speedScan = 1000;
        public static int speedCursor = 5;
        public static int relacionVel = 2;
        public static int opacidad = 100;
        public static bool transparencia = false;
        public static bool barra = true;
        public static int anchoBoton = 50;
        public static int altoBoton = 50;
        public static int tipoEstilo = E_AZUL;
        public static int tipoTablero = T_HORIZONTAL;
        public static int tipoParada = P_SIMPLE;
        public static int tipoBarrido = B_SEC_FIL;
        public static bool primeraFase = true;
        public static int pasadas = 3;
        public static int tipoManejo = M_TECLADO;
        public static int filas;
        public static int columnas;

        /// <summary>
        /// Assigned by cargarElementos; null until that runs.
        /// </summary>
        public static MisElementos elementos;
        /// <summary>
        /// Must be assigned before coleccionVacia is called, since that method reads Count without
        /// a null check.
        /// </summary>
        public static MiColeccion coleccion;

        /// <summary>
        /// Only arriba, abajo, derecha, izquierda, arrastre, dobleClic and clicIzquierdo get an
        /// initializer here, built with blue-style images; the other MiBoton fields start as null,
        /// which is why Boton can return null and HabilitarArrastre checks each button.
        /// </summary>
        public static MiBoton arriba = new MiBoton("Arriba",2,Application.StartupPath + "/Imagenes/EstiloAzul/arribaAzul.gif");
        public static MiBoton abajo = new MiBoton("Abajo",3,Application.StartupPath + "/Imagenes/EstiloAzul/abajoAzul.gif");
        public static MiBoton derecha = new MiBoton("Derecha",5,Application.StartupPath + "/Imagenes/EstiloAzul/derechaAzul.gif");
        public static MiBoton izquierda = new MiBoton("Izquierda",4,Application.StartupPath + "/Imagenes/EstiloAzul/izquierdaAzul.gif");
        public static MiBoton parada;
        public static MiBoton arribaDerecha;
        public static MiBoton abajoIzquierda;
        public static MiBoton abajoDerecha;
        public static MiBoton arribaIzquierda;
        public static MiBoton arrastre = new MiBoton("Arrastrar",7,Application.StartupPath + "/Imagenes/EstiloAzul/arrastrarAzul.gif");
        public static MiBoton dobleClic = new MiBoton("DobleClic",6,Application.StartupPath + "/Imagenes/EstiloAzul/dobleClicAzul.gif");
        public static MiBoton clicIzquierdo = new MiBoton("Clic",1,Application.StartupPath + "/Imagenes/EstiloAzul/clicAzul.gif");
        public static MiBoton clicDerecho;
        public static MiBoton clicMedio;
        public static MisElementos elemUsuario;

        public static MiBoton activo;

        public static MiBoton oldActivo;

        /// <summary>
        /// Main window whose title and icon CambiarTitulo sets; it must be assigned before that
        /// call.
        /// </summary>
        public static Interfaz.Principal ppal;

        //vector de strings con todos los nombres de todos los botones posibles
        private static string[] nombres = new string[]{"Parar",
                                                          "Arriba",
                                                          "Abajo",
                                                          "Izquierda",
                                                          "Derecha",
                                                          "ArribaIzda",
                                                          "ArribaDcha",
                                                          "AbajoDcha",
                                                          "AbajoIzda",
                                                          "Clic",
                                                          "DobleClic",
                                                          "ClicMedio",
                                                          "ClicDerecho",
                                                          "Arrastrar",
                                                          "Nada"};

        //vectores con las variables necesarias para la traduccion
        private static int[] codigos = new int[]{0,1,2,3,4,5,10,11,12,13,14,15,16,17,18,20,21,22,23,24};
        /// <summary>
        /// Besides the pul_ and sel_ names, this array holds the same fourteen mov_ and click names
        /// that Boton accepts, so a name produced by NombreCodigo for codes 10 to 24 can be passed
        /// on to Boton, while codes 0 to 5 give names Boton rejects.
        /// </summary>
        private static string[] nomCod = new string[]{"pul_abajo",
                                                     "pul_arriba",
                                                     "sel_abajo",
                                                     "sel_arriba",
                                                     "sel_derecha",
                                                     "sel_izquierda",
                                                     "mov_arriba",
                                                     "mov_abajo",
                                                     "mov_derecha",
                                                     "mov_izquierda",
                                                     "mov_arribaIzda",
                                                     "mov_abajoDcha",
                                                     "mov_arribaDcha",
                                                     "mov_abajoIzda",
                                                     "mov_stop",
                                                     "clicIzdo",
                                                     "dobleClic",
                                                     "arrastre",
                                                     "clicDerecho",
                                                     "clicCentral"};

        public static string imagenCursor;

        /// <summary>
        /// Sets the title first, then the icon: the localized strTitulo string, looked up for the
        /// current thread culture and not the UI culture field, gets ClicAzul.ico, and any other
        /// text becomes part of an icon file name, e.g. "Clic" in red style loads
        /// Iconos/EstiloRojo/ClicRojo.ico. A null txt throws at the Equals call, and the Icon
        /// constructor throws if the built file does not exist.
        /// </summary>
        public static void CambiarTitulo(string txt)
        {
            ppal.Text = txt;
            if(txt.Equals(Tablero.Idiomas.GetString("strTitulo", Thread.CurrentThread.CurrentCulture)))
                ppal.Icon = new Icon(Application.StartupPath + "/Iconos/ClicAzul.ico");
            else
                if(tipoEstilo == E_ROJO)
                    ppal.Icon = new Icon(Application.StartupPath + "/Iconos/EstiloRojo/" + txt + "Rojo.ico");
                else
                    ppal.Icon = new Icon(Application.StartupPath + "/Iconos/EstiloAzul/" + txt + "Azul.ico");
        }

        /// <summary>
        /// True only for values 2 and 3; the sequential kinds 0 and 1 return false.
        /// </summary>
        public static bool BarridoPorFases()
        {            
            return (tipoBarrido == B_FILAS || tipoBarrido == B_COLUMNAS);
        }

        /// <summary>
        /// Seleccion.arrastrar calls this with true when it presses the left button and with false
        /// when it releases it. Only the four click buttons change; arrastre and the direction
        /// buttons are left untouched, and any button still null is skipped.
        /// </summary>
        public static void HabilitarArrastre(bool arrastrar)
        {
            if (arrastrar)
            {
                if (dobleClic != null)
                    dobleClic.Enabled = false;
                if (clicDerecho != null)
                    clicDerecho.Enabled = false;
                if (clicMedio != null)
                    clicMedio.Enabled = false;
                if (clicIzquierdo != null)
                    clicIzquierdo.Enabled = false;
            }
            else
            {
                if (dobleClic != null)
                    dobleClic.Enabled = true;
                if (clicDerecho != null)
                    clicDerecho.Enabled = true;
                if (clicMedio != null)
                    clicMedio.Enabled = true;
                if (clicIzquierdo != null)
                    clicIzquierdo.Enabled = true;
            }
        }

        /// <summary>
        /// Treats a collection as empty when it has no items or when every item is named "Nada";
        /// for example, three Nada items return true, while a list whose first item is "Clic"
        /// returns false at i = 0.
        /// </summary>
        public static bool coleccionVacia()
        {
            if (coleccion.Count == 0)
                return true;
            else
            {
                for (int i = 0; i < coleccion.Count; i++)
                {
                    if (coleccion.Item(i).Name.Equals("Nada") == false)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Always loads the blue style, whatever tipoEstilo holds.
        /// </summary>
        public static void cargarElementos()
        {
            elementos = cargarEstiloAzul();
        }

        /// <summary>
        /// Builds a new list on every call with fifteen elements whose names are exactly the
        /// fifteen entries of nombres. The sound paths are the same as in the red set; only the
        /// image folder and file suffix differ.
        /// </summary>
        public static MisElementos cargarEstiloAzul()
        {

            MisElementos Azules = new MisElementos();

            Azules.Add(new Elemento("Parar", Application.StartupPath + "/Imagenes/EstiloAzul/pararAzul.gif", Application.StartupPath + "/Sonidos/parar.wav"));
            Azules.Add(new Elemento("Clic", Application.StartupPath + "/Imagenes/EstiloAzul/clicAzul.gif", Application.StartupPath + "/Sonidos/clic.wav"));
            Azules.Add(new Elemento("Arriba", Application.StartupPath + "/Imagenes/EstiloAzul/arribaAzul.gif", Application.StartupPath + "/Sonidos/arriba.wav"));
            Azules.Add(new Elemento("Abajo", Application.StartupPath + "/Imagenes/EstiloAzul/abajoAzul.gif", Application.StartupPath + "/Sonidos/abajo.wav"));
            Azules.Add(new Elemento("Izquierda", Application.StartupPath + "/Imagenes/EstiloAzul/izquierdaAzul.gif", Application.StartupPath + "/Sonidos/izquierda.wav"));
            Azules.Add(new Elemento("Derecha", Application.StartupPath + "/Imagenes/EstiloAzul/derechaAzul.gif", Application.StartupPath + "/Sonidos/derecha.wav"));
            Azules.Add(new Elemento("ArribaIzda", Application.StartupPath + "/Imagenes/EstiloAzul/arribaIzdaAzul.gif", Application.StartupPath + "/Sonidos/arribaIzda.wav"));
            Azules.Add(new Elemento("AbajoDcha", Application.StartupPath + "/Imagenes/EstiloAzul/abajoDchaAzul.gif", Application.StartupPath + "/Sonidos/abajoDcha.wav"));
            Azules.Add(new Elemento("ArribaDcha", Application.StartupPath + "/Imagenes/EstiloAzul/arribaDchaAzul.gif", Application.StartupPath + "/Sonidos/arribaDcha.wav"));
            Azules.Add(new Elemento("AbajoIzda", Application.StartupPath + "/Imagenes/EstiloAzul/abajoIzdaAzul.gif", Application.StartupPath + "/Sonidos/abajoIzda.wav"));
            Azules.Add(new Elemento("DobleClic", Application.StartupPath + "/Imagenes/EstiloAzul/dobleClicAzul.gif", Application.StartupPath + "/Sonidos/dobleClic.wav"));
            Azules.Add(new Elemento("Arrastrar", Application.StartupPath + "/Imagenes/EstiloAzul/arrastrarAzul.gif", Application.StartupPath + "/Sonidos/arrastrar.wav"));
            Azules.Add(new Elemento("ClicDerecho", Application.StartupPath + "/Imagenes/EstiloAzul/clicDchoAzul.gif", Application.StartupPath + "/Sonidos/clicDcho.wav"));
            Azules.Add(new Elemento("ClicMedio", Application.StartupPath + "/Imagenes/EstiloAzul/clicMedioAzul.gif", Application.StartupPath + "/Sonidos/clicMedio.wav"));
            // Nada has empty image and sound paths, and coleccionVacia counts it as no element.
            Azules.Add(new Elemento("Nada", "", ""));
            return Azules;
        }

        /// <summary>
        /// Same names, order and sound files as cargarEstiloAzul, with images from EstiloRojo, so
        /// the two loaders must be changed together when an element is added.
        /// </summary>
        public static MisElementos cargarEstiloRojo()
        {
            MisElementos Rojos = new MisElementos();

            Rojos.Add(new Elemento("Parar", Application.StartupPath + "/Imagenes/EstiloRojo/pararRojo.gif", Application.StartupPath + "/Sonidos/parar.wav"));
            Rojos.Add(new Elemento("Clic", Application.StartupPath + "/Imagenes/EstiloRojo/clicRojo.gif", Application.StartupPath + "/Sonidos/clic.wav"));
            Rojos.Add(new Elemento("Arriba", Application.StartupPath + "/Imagenes/EstiloRojo/arribaRojo.gif", Application.StartupPath + "/Sonidos/arriba.wav"));
            Rojos.Add(new Elemento("Abajo", Application.StartupPath + "/Imagenes/EstiloRojo/abajoRojo.gif", Application.StartupPath + "/Sonidos/abajo.wav"));
            Rojos.Add(new Elemento("Izquierda", Application.StartupPath + "/Imagenes/EstiloRojo/izquierdaRojo.gif", Application.StartupPath + "/Sonidos/izquierda.wav"));
            Rojos.Add(new Elemento("Derecha", Application.StartupPath + "/Imagenes/EstiloRojo/derechaRojo.gif", Application.StartupPath + "/Sonidos/derecha.wav"));
            Rojos.Add(new Elemento("ArribaIzda", Application.StartupPath + "/Imagenes/EstiloRojo/arribaIzdaRojo.gif", Application.StartupPath + "/Sonidos/arribaIzda.wav"));
            Rojos.Add(new Elemento("AbajoDcha", Application.StartupPath + "/Imagenes/EstiloRojo/abajoDchaRojo.gif", Application.StartupPath + "/Sonidos/abajoDcha.wav"));
            Rojos.Add(new Elemento("ArribaDcha", Application.StartupPath + "/Imagenes/EstiloRojo/arribaDchaRojo.gif", Application.StartupPath + "/Sonidos/arribaDcha.wav"));
            Rojos.Add(new Elemento("AbajoIzda", Application.StartupPath + "/Imagenes/EstiloRojo/abajoIzdaRojo.gif", Application.StartupPath + "/Sonidos/abajoIzda.wav"));
            Rojos.Add(new Elemento("DobleClic", Application.StartupPath + "/Imagenes/EstiloRojo/dobleClicRojo.gif", Application.StartupPath + "/Sonidos/dobleClic.wav"));
            Rojos.Add(new Elemento("Arrastrar", Application.StartupPath + "/Imagenes/EstiloRojo/arrastrarRojo.gif", Application.StartupPath + "/Sonidos/arrastrar.wav"));
            Rojos.Add(new Elemento("ClicDerecho", Application.StartupPath + "/Imagenes/EstiloRojo/clicDchoRojo.gif", Application.StartupPath + "/Sonidos/clicDcho.wav"));
            Rojos.Add(new Elemento("ClicMedio", Application.StartupPath + "/Imagenes/EstiloRojo/clicMedioRojo.gif", Application.StartupPath + "/Sonidos/clicMedio.wav"));
            Rojos.Add(new Elemento("Nada", "", ""));
            return Rojos;
        }
        //Métodos para comprobar la validez de los datos introducidos

        public static bool TipoTableroCorrecto(int valor)
        {
            // Accepts only the four layout values 0 to 3; anything else, e.g. 4 or -1, returns
            // false.
            switch (valor)
            {
                case T_CUADRICULA: return true;
                case T_HORIZONTAL: return true;
                case T_SOLOBOTON: return true;
                case T_VERTICAL: return true;
            }
            return false;
        }

        public static bool TipoManejoCorrecto(int valor)
        {
            // Accepts only the three handling modes 0 to 2.
            switch (valor)
            {
                case M_TECLADO: return true;
                case M_RATON: return true;
                case M_SONIDO: return true;
            }
            return false;
        }

        public static bool tipoParadaCorrecto(int valor)
        {
            // Accepts only the three stop kinds 0 to 2.
            switch (valor)
            {
                case P_COMPUESTO: return true;
                case P_SIMPLE: return true;
                case P_DOBLE: return true;
            }
            return false;
        }

        public static bool TipoBarridoCorrecto(int valor)
        {
            // Accepts only the four scan kinds 0 to 3.
            switch (valor)
            {
                case B_FILAS: return true;
                case B_COLUMNAS: return true;
                case B_SEC_COL: return true;
                case B_SEC_FIL: return true;
            }
            return false;
        }

        public static bool TipoEstiloCorrecto(int valor)
        {
            // Accepts only the three styles 0 to 2.
            switch (valor)
            {
                case E_AZUL: return true;
                case E_ROJO: return true;
                case E_USUARIO: return true;
            }
            return false;
        }

        //Para un botón con tipo stand, devuelve el botón del tablero correspondiente
        public static MiBoton Boton(string nombre)
        {			
			// A new 14-entry table is built on each call and maps each name to a case number for
			// the switch below. For example, NombreCodigo(13) yields "mov_izquierda", which maps
			// to 3 and returns izquierda.
			Hashtable tabla = new Hashtable(28,0.5f);
            tabla.Add("mov_stop",0);
            tabla.Add("mov_arriba",1);
            tabla.Add("mov_abajo",2);
            tabla.Add("mov_izquierda",3); 
            tabla.Add("mov_derecha",4);
            tabla.Add("mov_arribaIzda",5);
            tabla.Add("mov_arribaDcha",6);
            tabla.Add("mov_abajoIzda",7);
            tabla.Add("mov_abajoDcha",8);
            tabla.Add("clicIzdo",9);
            tabla.Add("dobleClic",10);
            tabla.Add("arrastre",11);
            tabla.Add("clicCentral",12);
            tabla.Add("clicDerecho",13);

            // The null test must come first because Hashtable throws on a null key; an unknown
            // name, including every pul_ and sel_ name, reads back as null and returns null.
            if (nombre == null || tabla[nombre] == null)
                return null;
			
			// A matched name can still return null when its button field has not been assigned, as
			// parada has no initializer.
			switch((int)tabla[nombre])
			{
				case 0: return parada;
				case 1: return arriba;
				case 2: return abajo;
				case 3: return izquierda;
				case 4: return derecha;
				case 5: return arribaIzquierda;
				case 6: return arribaDerecha;
				case 7: return abajoIzquierda;
				case 8: return abajoDerecha;
				case 9: return clicIzquierdo;
				case 10: return dobleClic;
				case 11: return arrastre;
				case 12: return clicMedio;
				case 13: return clicDerecho;
				default: return null;
			}
        }

        //Dado un nombre de los posibles botones, comprueba si el nombre pasado como parámetro es es correcto
        public static bool NombreCorrecto(string nombre)
        {
            // Exact, case-sensitive match against the fifteen entries of nombres; a null nombre
            // returns false, because Equals is called on each array entry and not on nombre.
            foreach (string i in nombres)
            {
                if (i.Equals(nombre))
                    return true;
            }
            return false;
        }

        //Devuelve el nombre asociado con el /codigo/ recibido
        public static string NombreCodigo(int cod)
        {
            // Example: code 10 is found at index 6 and gives "mov_arriba"; a code that falls
            // between the listed ranges, such as 6 or 19, gives index -1 and returns null.
            int index = IndiceCodigo(cod);
            if (index != -1)
                return nomCod[index];
            else return null;
        }

        //Devuelve el indice en el vecor de códigos del /cod/ recibido
        private static int IndiceCodigo(int cod)
        {
            // nomCod must be as long as codigos; both arrays are matched by position, so
            // codigos[i] translates to nomCod[i].
            for (int i = 0; i < codigos.Length; i++)
                if (codigos[i] == cod)
                    return i;
            return -1;
        }
    }
}
