using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Funcion
{
	// ESTA CLASE TRATA EL TABLERO PARA MANEJARLO
	public class TableroUsuario
	{
		// Identificadores de los atributos del XML

		// elementos:
		private const int NOM_ELE	= 0;	// nombre del elemento
		private const int IMA_ELE	= 1;	// ruta de la imagen
		private const int SONIDO	= 2;	// ruta del sonido

		// botones
		private const int ALTURA	= 0;	// altura del boton
		private const int ANCHURA	= 1;	// anchura del boton
		private const int COLOR_FONDO = 2;	// color de fondo del boton

		// boton
		private const int NOM_BOT	= 0;	// nombre del boton

		// forma
		private const int TIPO_FORMA= 0;	// tipo del tablero(Teclado/Raton)
		private const int FILA		= 1;	// numero de filas
		private const int COLUMNA	= 2;	// numero de columnas

		// parada
		private const int TIPO_MOV	= 0;	// tipo de movimiento
		private const int RELACION	= 1;	// relacion de movimiento

		// barrido
		private const int TIPO_BARR	= 0;	// tipo de barrido
		private const int PASADAS	= 1;	// numero de pasadas
		private const int VEL_BARR	= 2;	// velocidad barrido
		private const int COLOR_BARR= 3;	// color del marco del boton

		// manejo
		private const int TIPO_MAN	= 0;	// tipo de manejo del sistema

		// opacidad
		private const int VALOR_OPA = 0;	// porcentaje de opacidad

		// transparencia
		private const int VALOR_TRANS = 0;	// _si/_no transparencia

		// barra
		private const int PRES_BARRA = 0;	// _si/_no mostrar barra superior

		// cursor
		private const int VEL_CURSOR = 0;	// velocidad del cursor
		private const int IMA_CURSOR = 1;	// nombre de la imagen del cursor

		// silencio
		private const int DESACTIVADO= 0;	// _si/_no activar el silencio

		// estilo
		private const int TIPO_EST	= 0;	// tipo de estilo del tablero

		// idioma
		private const int IDIOMA	= 0;	// la cultura del idioma


		// validacion del archivo -> esquema
		private static bool valido = true;
		/// <summary>
		/// Reads the stream to the end unless validation fails first; returns false on the first
		/// schema error. The stream is not closed here. Validity is tracked in a static flag, so
		/// two validations running at the same time would share it.
		/// </summary>
		public static bool ValidarXML( Stream file )
		{
			// The schema collection is added under the tempuri namespace, so the document's
			// elements must use that namespace to be checked against the .xsd and not skipped.
			XmlReader nodes = new XmlTextReader( file );

			XmlValidatingReader reader = new XmlValidatingReader( nodes );

			XmlSchemaCollection collection = new XmlSchemaCollection();

			// The schema is read whole by Add, so its file is closed right after.
			using( XmlTextReader esquema = new XmlTextReader(Application.StartupPath + "/_Data/SchemaTablero.xsd") )
				collection.Add( "http://tempuri.org/SchemaTablero.xsd", esquema );

			reader.Schemas.Add( collection );
			// The reader keeps its default resolver: under Mono a null resolver also hides the
			// schema added above, and then every document fails.
			reader.ValidationType = ValidationType.Schema;
			reader.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler( myValidationEventHandler );

			// A document that is not well-formed XML is not valid either.
			try { while( reader.Read() && valido); }
			catch( XmlException ) { valido = false; }

			// Reset the shared flag before returning false; otherwise every later call would stop
			// after its first node and report failure.
			if( !valido )
			{
				valido = true;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Any validation event, warning or error, marks the document invalid.
		/// </summary>
		private static void myValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
		{
			valido = false;
		}

		// cargar tablero desde el archivo .XML
		public static bool CargarTableroDesdeArchivo( Stream file )
		{
			// Any exception from parsing, a missing table, a failed Int32.Parse or a check inside
			// cargarValores returns false. In that case the live board may already be partly
			// replaced, depending on where the failure happened.
			DataSet data = new DataSet();
			try
			{
				// Values go into CopiaTablero first and reach Tipos.Tablero only after every check
				// in cargarValores has passed.
				data.ReadXml( file );
				cargarValores( data );
				
				// consolidar el tablero cargado
				CopiaTablero.copiarAlOriginal();

				// cargar la coleccion de botones
				Tipos.Tablero.coleccion = new Tipos.MiColeccion();
				// This builds a second set of MiBoton objects for the live board, separate from
				// the ones in CopiaTablero.coleccion. The index i is the button's position in file
				// order.
				for( int i = 0; i < data.Tables["boton"].Rows.Count; i++ )
				{
					Tipos.Tablero.coleccion.Add( new Tipos.MiBoton( data.Tables["boton"].Rows[i].ItemArray[NOM_BOT].ToString(), i ) );
				}

				// asignar nueva referencia a los botones de control
				correcionBotonesTablero();

				// The stream is closed only on success; on failure the caller still owns it.
				file.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		// guardar el tablero en el archivo .XML (usando DataSet.WriteXml)
		public static bool GuardarTableroEnArchivo(Stream file)
		{
			// The template must pass the schema before it is filled, so the saved file keeps the
			// template's structure and related rows.
			try
			{
				// comprobar la validez de la plantilla
				using(StreamReader stream = new StreamReader(Application.StartupPath + "/_Data/_plantilla.xml"))
				if(!ValidarXML(stream.BaseStream))
				{
					MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorPlantilla", Thread.CurrentThread.CurrentCulture), Tipos.Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));
					return false;
				}
				// copiar la plantilla y rellenarla con los datos del tablero actual
				DataSet data = new DataSet();
				// The template is read again from its path because ValidarXML consumed the first
				// stream.
				data.ReadXml(Application.StartupPath + "/_Data/_plantilla.xml");
				
				// cargar los datos
				guardarValores(data);
				
				// y persistirlos en disco
				XmlTextWriter text = new XmlTextWriter(file, System.Text.Encoding.Unicode);

				// WriteXml writes the DataSet's tables, including the template's link columns,
				// encoded as UTF-16.
				data.WriteXml(text);
				text.Close();

				file.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		// cargar los datos de usuario en el tablero a usar (leer del DataSet)
		private static void cargarValores( DataSet ds )
		{
			// cargar los elementos
			CopiaTablero.elementos = new Tipos.MisElementos();
			// Each element name must pass NombreCorrecto; the first bad name aborts the whole
			// load.
			foreach( DataRow row in ds.Tables["elemento"].Rows )
			{
				if( !Tipos.Tablero.NombreCorrecto(row.ItemArray[NOM_ELE].ToString()) )
					throw new Exception("Nombre incorrecto en uno de los elementos");
					
				CopiaTablero.elementos.Add( new Tipos.Elemento( row.ItemArray[NOM_ELE].ToString(),
					row.ItemArray[IMA_ELE].ToString(),
					row.ItemArray[SONIDO].ToString()
					) );
			}
						
			// cargar los datos de los botones
			CopiaTablero.altoBoton = Int32.Parse( ds.Tables["botones"].Rows[0].ItemArray[ALTURA].ToString() );
			// Only row 0 of each single-row settings table is read; any extra rows are ignored.
			CopiaTablero.anchoBoton = Int32.Parse( ds.Tables["botones"].Rows[0].ItemArray[ANCHURA].ToString() );
			CopiaTablero.colorBotones = Int32.Parse( ds.Tables["botones"].Rows[0].ItemArray[COLOR_FONDO].ToString() );
			// The color is stored as a signed ARGB int; for example, -16777216 is opaque black.
			CopiaTablero.colorBot = Color.FromArgb( CopiaTablero.colorBotones );

			// agregar los botones cargados a la coleccion de botones
			CopiaTablero.coleccion = new Tipos.MiColeccion();
			// A button must name an element that already exists, so the "elemento" table has to be
			// loaded before this loop.
			for( int i = 0; i < ds.Tables["boton"].Rows.Count; i++ )
			{
				// Button names are compared with Existe, so duplicate button names are accepted,
				// and each duplicate gets its own index.
				if( !CopiaTablero.elementos.Existe( ds.Tables["boton"].Rows[i].ItemArray[NOM_BOT].ToString() ) )
					throw new Exception("El nombre del boton no se corresponde a ningun elemento");
				
				CopiaTablero.coleccion.Add( new Tipos.MiBoton( ds.Tables["boton"].Rows[i].ItemArray[NOM_BOT].ToString(), i ) );
			}

			// obligatorio: asegurar que haya una entrada de la tabla forma
			CopiaTablero.tipoTablero = Int32.Parse( ds.Tables["forma"].Rows[0].ItemArray[TIPO_FORMA].ToString() );
			// Rows and columns are parsed but not range-checked here.
			if( !Tipos.Tablero.TipoTableroCorrecto(CopiaTablero.tipoTablero) )
				throw new Exception("El tipo de tablero no tiene un valor permitido");
				
			CopiaTablero.filas = Int32.Parse( ds.Tables["forma"].Rows[0].ItemArray[FILA].ToString() );
			CopiaTablero.columnas = Int32.Parse( ds.Tables["forma"].Rows[0].ItemArray[COLUMNA].ToString() );

			// cargar el tipo de parada y la relacion
			CopiaTablero.tipoParada= Int32.Parse( ds.Tables["parada"].Rows[0].ItemArray[TIPO_MOV].ToString() );
			// The speed ratio that follows is not validated.
			if( !Tipos.Tablero.tipoParadaCorrecto(CopiaTablero.tipoParada) )
				throw new Exception("El tipo de movimiento no tiene un valor permitido");
				
			CopiaTablero.relacionVel = Int32.Parse( ds.Tables["parada"].Rows[0].ItemArray[RELACION].ToString() );

			// cargar los datos del barrido
			CopiaTablero.tipoBarrido = Int32.Parse( ds.Tables["barrido"].Rows[0].ItemArray[TIPO_BARR].ToString() );
			// Passes, scan speed and color are parsed with no range check.
			if( !Tipos.Tablero.TipoBarridoCorrecto(CopiaTablero.tipoBarrido) )
				throw new Exception("El tipo de barrido no tiene un valor permitido");
				
			CopiaTablero.pasadas = Int32.Parse( ds.Tables["barrido"].Rows[0].ItemArray[PASADAS].ToString() );
			CopiaTablero.speedScan = Int32.Parse( ds.Tables["barrido"].Rows[0].ItemArray[VEL_BARR].ToString() );
			CopiaTablero.colorBarrido = Int32.Parse( ds.Tables["barrido"].Rows[0].ItemArray[COLOR_BARR].ToString() );
			CopiaTablero.colorB = Color.FromArgb( CopiaTablero.colorBarrido );

			// cargar el resto de los datos ---------------------------------------------
			// tipo de manejo
			CopiaTablero.tipoManejo = Int32.Parse( ds.Tables["manejo"].Rows[0].ItemArray[TIPO_MAN].ToString() );
			// Opacity is taken as given, with no check that it lies between 0 and 100.
			if( !Tipos.Tablero.TipoManejoCorrecto(CopiaTablero.tipoManejo) )
				throw new Exception("El tipo de manejo no tiene un valor permitido");

			// opacidad
			CopiaTablero.opacidad = Int32.Parse( ds.Tables["opacidad"].Rows[0].ItemArray[VALOR_OPA].ToString() );

			// cursor
			CopiaTablero.transparencia	= ( ds.Tables["transparencia"].Rows[0].ItemArray[VALOR_TRANS].ToString().Equals( "False" ) ) ? false : true;
			// Any text other than exactly "False" reads as true, including "false" or an empty
			// value. This matches bool.ToString() used when saving.
			CopiaTablero.barra			= ( ds.Tables["barra"].Rows[0].ItemArray[PRES_BARRA].ToString().Equals( "False" ) ) ? false : true;
			
			CopiaTablero.speedCursor	= Int32.Parse( ds.Tables["cursor"].Rows[0].ItemArray[VEL_CURSOR].ToString() );
			// The cursor image name is kept as a plain string and not checked for existence.
			CopiaTablero.imagenCursor	= ds.Tables["cursor"].Rows[0].ItemArray[IMA_CURSOR].ToString();

			// sonido
			CopiaTablero.sonido	 = ( ds.Tables["silencio"].Rows[0].ItemArray[DESACTIVADO].ToString().Equals( "False" ) ) ? false : true;

			// tipo de estilo
			CopiaTablero.tipoEstilo =  Int32.Parse( ds.Tables["estilo"].Rows[0].ItemArray[TIPO_EST].ToString() );
			// Culture is stored as text; it is not parsed into a CultureInfo here.
			if( !Tipos.Tablero.TipoEstiloCorrecto(CopiaTablero.tipoEstilo) )
				throw new Exception("El tipo de estilo no tiene un valor permitido");

			// idioma del tablero
			CopiaTablero.CultureInfo = ds.Tables["cultura"].Rows[0].ItemArray[IDIOMA].ToString();
		}


		// persistir y guardar todos los datos en la plantilla (escribir en el DataSet)
		private static void guardarValores(DataSet ds)
		{

			// obtener el numero ordinal de los elementos
			int ordinal = (int) ds.Tables["data"].Rows[ 0 ].ItemArray[ 0 ];

			// Clear removes only the rows; the parent key value read just below still comes from
			// the template.
			ds.Tables["elemento"].Clear(); // eliminar los elementos anteriores
			// The last column of each "elemento" row is the key linking it to the template's
			// single "elementos" row. It must be the last column, as in the row built below.
			int elem   = (int) ds.Tables["elementos"].Rows[ 0 ].ItemArray[ 0 ];
			foreach( Tipos.Elemento el in Tipos.Tablero.elementos )
			{
				DataRow row = ds.Tables["elemento"].NewRow();
				object[] row_ = new object[]{
						el.nombre,
						el.nombreImagen,
						el.nombreSonido,
						elem
				};
				row.ItemArray = row_;
				ds.Tables["elemento"].Rows.Add(row);
			}

			// repetir el proceso con las tablas del boton , colores y coordenadas
			elem = (int) ds.Tables["botones"].Rows[ 0 ].ItemArray[ 3 ];
			// The Color object is the live value; the int copy is refreshed here before writing so
			// the two agree.
			Tipos.Tablero.colorBotones = Tipos.Tablero.colorBot.ToArgb();
			// Column order must match the template table: height, width, color, the key that child
			// buttons link to (written as 0), and the parent key.
			object[] tmp =
			{
				Tipos.Tablero.altoBoton,
				Tipos.Tablero.anchoBoton,
				Tipos.Tablero.colorBotones,
				0,
				ordinal
			};
			ds.Tables["botones"].Rows[0].ItemArray = tmp;
            
			// Button rows link through elem, which was read before the "botones" row was
			// rewritten. The buttons keep the template's key even though that column is now 0.
			ds.Tables["boton"].Clear();
			foreach( Tipos.MiBoton boton in Tipos.Tablero.coleccion)
			{
				DataRow row = ds.Tables["boton"].NewRow();
				object[] row_ = 
				{
					boton.Name,
					elem
				};
				row.ItemArray = row_;
				ds.Tables["boton"].Rows.Add(row);
			}

			// y con el resto
			object[] row1_ =
			{
				Tipos.Tablero.tipoTablero,
				Tipos.Tablero.filas,
				Tipos.Tablero.columnas,
				ordinal
			};
			// In every single-row table the final value is the link to the "data" parent row,
			// taken from the template.
			ds.Tables["forma"].Rows[0].ItemArray = row1_;

			object[] row2_ =
			{
				Tipos.Tablero.tipoParada,
				Tipos.Tablero.relacionVel,
				ordinal
			};
			ds.Tables["parada"].Rows[0].ItemArray = row2_;

			Tipos.Tablero.colorBarrido = Tipos.Tablero.colorB.ToArgb();
			object[] row3_ =
			{
				Tipos.Tablero.tipoBarrido,
				Tipos.Tablero.pasadas,
				Tipos.Tablero.speedScan,
				Tipos.Tablero.colorBarrido,
				ordinal
			};
			ds.Tables["barrido"].Rows[0].ItemArray = row3_;

			object[] row4_ =
			{
				Tipos.Tablero.tipoManejo,
				ordinal
			};
			ds.Tables["manejo"].Rows[0].ItemArray = row4_;

			object[] row5_ =
			{
				Tipos.Tablero.opacidad,
				ordinal
			};
			ds.Tables["opacidad"].Rows[0].ItemArray = row5_;

			// Booleans are written as "True"/"False" so that cargarValores can read them back.
			object[] row6_ =
			{
				Tipos.Tablero.transparencia.ToString(),
				ordinal
			};
			ds.Tables["transparencia"].Rows[0].ItemArray = row6_;

			object[] row7_ =
			{
				Tipos.Tablero.barra.ToString(),
				ordinal
			};
			ds.Tables["barra"].Rows[0].ItemArray = row7_;
			
			object[] row8_ =
			{
				Tipos.Tablero.speedCursor,
				Tipos.Tablero.imagenCursor,
				ordinal
			};
			ds.Tables["cursor"].Rows[0].ItemArray = row8_;

			object[] row9_ =
			{
				Tipos.Tablero.sonido.ToString(),
				ordinal
			};
			ds.Tables["silencio"].Rows[0].ItemArray = row9_;

			object[] row10_ =
			{
				Tipos.Tablero.tipoEstilo,
				ordinal
			};
			ds.Tables["estilo"].Rows[0].ItemArray = row10_;

			object[] row11_ =
			{
				Tipos.Tablero.CultureInfo,
				ordinal
			};
			ds.Tables["cultura"].Rows[0].ItemArray = row11_;
		}


		// usar esta funcion despues de cargar el tablero para que este en las casillas correctas
		private static void correcionBotonesTablero()
		{
			// Control buttons are looked up by fixed name; a name missing from the board leaves
			// that control null, and callers must handle it.
			if( Tipos.Tablero.coleccion.Existe( "Parar" ) )			Tipos.Tablero.parada = Tipos.Tablero.coleccion.Item( "Parar" );			else Tipos.Tablero.parada			= null;
			if( Tipos.Tablero.coleccion.Existe( "Clic" ) )			Tipos.Tablero.clicIzquierdo = Tipos.Tablero.coleccion.Item( "Clic" );		else Tipos.Tablero.clicIzquierdo	= null;

			// opciones predeterminadas
			if( Tipos.Tablero.coleccion.Existe( "Arriba" ) )		Tipos.Tablero.arriba = Tipos.Tablero.coleccion.Item( "Arriba" );			else Tipos.Tablero.arriba		= null;
			if( Tipos.Tablero.coleccion.Existe( "Abajo" ) )			Tipos.Tablero.abajo = Tipos.Tablero.coleccion.Item( "Abajo" );				else Tipos.Tablero.abajo		= null;
			if( Tipos.Tablero.coleccion.Existe( "Izquierda" ) )		Tipos.Tablero.izquierda = Tipos.Tablero.coleccion.Item( "Izquierda" );		else Tipos.Tablero.izquierda	= null;
			if( Tipos.Tablero.coleccion.Existe( "Derecha" ) )		Tipos.Tablero.derecha = Tipos.Tablero.coleccion.Item( "Derecha" );			else Tipos.Tablero.derecha		= null;
			if( Tipos.Tablero.coleccion.Existe( "ArribaIzda" ) )	Tipos.Tablero.arribaIzquierda = Tipos.Tablero.coleccion.Item( "ArribaIzda" );else Tipos.Tablero.arribaIzquierda = null;
			if( Tipos.Tablero.coleccion.Existe( "AbajoDcha" ) )		Tipos.Tablero.abajoDerecha = Tipos.Tablero.coleccion.Item( "AbajoDcha" );	else Tipos.Tablero.abajoDerecha	= null;
			if( Tipos.Tablero.coleccion.Existe( "ArribaDcha" ) )	Tipos.Tablero.arribaDerecha = Tipos.Tablero.coleccion.Item( "ArribaDcha" );	else Tipos.Tablero.arribaDerecha = null;
			if( Tipos.Tablero.coleccion.Existe( "AbajoIzda" ) )		Tipos.Tablero.abajoIzquierda = Tipos.Tablero.coleccion.Item( "AbajoIzda" );	else Tipos.Tablero.abajoIzquierda = null;

			// seleccion
			if( Tipos.Tablero.coleccion.Existe( "DobleClic" ) )		Tipos.Tablero.dobleClic = Tipos.Tablero.coleccion.Item( "DobleClic" );		else Tipos.Tablero.dobleClic		= null;
			if( Tipos.Tablero.coleccion.Existe( "Arrastrar" ) )		Tipos.Tablero.arrastre = Tipos.Tablero.coleccion.Item( "Arrastrar" );		else Tipos.Tablero.arrastre			= null;
			if( Tipos.Tablero.coleccion.Existe( "ClicDerecho" ) )	Tipos.Tablero.clicDerecho = Tipos.Tablero.coleccion.Item( "ClicDerecho" );	else Tipos.Tablero.clicDerecho		= null;
			if( Tipos.Tablero.coleccion.Existe( "ClicMedio" ) )		Tipos.Tablero.clicMedio = Tipos.Tablero.coleccion.Item( "ClicMedio" );		else Tipos.Tablero.clicMedio		= null;
		}
	}
}
