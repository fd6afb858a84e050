/*
 * A modal Windows Forms dialog that edits the on-screen button board's settings: which movement
 * and click actions the board offers, its shape, the button size with an optional locked aspect
 * ratio, silence, the icon style and the two background colours. The constructor builds the
 * controls, swaps in localized texts from Tipos.Tablero.Idiomas, then loads the current values
 * from the static Tipos.Tablero fields into the controls and into pending fields (elementos,
 * colorFondo, colorBarr). Changing the style combo reloads the shared static imageList and the
 * elementos icon set, then refreshes the action thumbnails, the style list and the colour samples.
 * Picking a row in the style list or pressing "Diseño avanzado" opens a further modal dialog that
 * receives this form. Aceptar writes the pending values back to Tipos.Tablero through
 * GuardarValores. Cancelar closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Interfaz{
	/// <summary>
	/// Clase que muestra el diseño general del tablero de botones
	/// </summary>

	public class Diseño : System.Windows.Forms.Form{
		 
		#region Declaración variables
		
		/// <summary>
		/// The action check boxes and the four shape radio buttons are the only public controls;
		/// CargarValores sets them from Tipos.Tablero when the dialog opens, and the two "select
		/// all" handlers toggle the check boxes in groups.
		/// </summary>
		public System.Windows.Forms.CheckBox parada;
		public System.Windows.Forms.CheckBox arribaDerecha;
		public System.Windows.Forms.CheckBox abajoIzquierda;
		public System.Windows.Forms.CheckBox abajoDerecha;
		public System.Windows.Forms.CheckBox arribaIzquierda;
		public System.Windows.Forms.CheckBox arriba;
		public System.Windows.Forms.CheckBox abajo;
		public System.Windows.Forms.CheckBox derecha;
		public System.Windows.Forms.CheckBox izquierda;
		public System.Windows.Forms.CheckBox arrastre;
		public System.Windows.Forms.CheckBox dobleClic;
		public System.Windows.Forms.CheckBox clicDerecho;
		public System.Windows.Forms.CheckBox clicMedio;
		public System.Windows.Forms.CheckBox clicIzquierdo;
		public System.Windows.Forms.RadioButton soloBoton;
		public System.Windows.Forms.RadioButton cuadricula;
		public System.Windows.Forms.RadioButton horizontal;
		public System.Windows.Forms.RadioButton vertical;
		
		/// <summary>
		/// Height and width in pixels; InitializeComponent limits both to 10–300 in steps of 5 and
		/// starts them at 10 before the saved values are loaded.
		/// </summary>
		private System.Windows.Forms.NumericUpDown altoBoton;
		private System.Windows.Forms.NumericUpDown anchoBoton;
		/// <summary>
		/// Holds four pages: shape and size, movement actions, selection actions, and icons with
		/// colours.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Button todosMovimiento;
		private System.Windows.Forms.Button todosSeleccion;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage paginaMovimiento;
		private System.Windows.Forms.GroupBox paradamovimiento;
		private System.Windows.Forms.GroupBox iniciomovimiento;
		private System.Windows.Forms.TabPage paginaSeleccion;
		private System.Windows.Forms.GroupBox acciones;
		private System.Windows.Forms.GroupBox pulsaciones;
		private System.Windows.Forms.Button aceptar;
		private System.Windows.Forms.Button cancelar;
		private System.Windows.Forms.TabPage paginaForma;
		private System.Windows.Forms.GroupBox grupoForma;		
		private System.Windows.Forms.Label etiAltura;
		private System.Windows.Forms.Label etiAnchura;
		/// <summary>
		/// While checked, changing either size moves the other to keep the ratio stored in
		/// relacion.
		/// </summary>
		private System.Windows.Forms.CheckBox checkSimetria;
		private System.Windows.Forms.GroupBox grupoTamaño;				
		private System.Windows.Forms.Button diseñoAvanzado;
		private System.Windows.Forms.Button colorPpal;
		private System.Windows.Forms.TabPage paginaImagenes;
		/// <summary>
		/// Owner-drawn list with 35-pixel rows; añadirDatos gives it imageList and one entry per
		/// action, and selecting an entry opens the cell designer for that action.
		/// </summary>
		private GListBox listaEstilo;
		/// <summary>
		/// The item order (blue, red, user) doubles as the style code: GuardarValores saves
		/// SelectedIndex as Tipos.Tablero.tipoEstilo, and a failed style load puts that code back
		/// as SelectedIndex.
		/// </summary>
		private System.Windows.Forms.ComboBox comboEstilo;
		private System.Windows.Forms.Button colorBarrido;
		private System.Windows.Forms.Label etiColorPPal;
		private System.Windows.Forms.Label etiColorBar;
		private System.Windows.Forms.CheckBox checkSonido;
		private System.Windows.Forms.GroupBox grupoEstilos;		
		private System.Windows.Forms.GroupBox grupoFondo;		
		private System.Windows.Forms.GroupBox grupoSilencio;		
		/// <summary>
		/// Owns toolTip1, which is created with it, so disposing it in Dispose also releases the
		/// tooltip.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Static, so every instance shares one list; each new dialog replaces it in
		/// inicializarIconos, and añadirImagenes clears and refills it whenever a style loads.
		/// </summary>
		public static ImageList imageList;
	
		/// <summary>
		/// Pending board colour: starts as Tipos.Tablero.colorBot in CargarValores, changes only
		/// when the colour dialog returns OK, and reaches Tipos.Tablero only in GuardarValores.
		/// </summary>
		private Color colorFondo;
		/// <summary>
		/// Pending sweep colour, handled like colorFondo but paired with Tipos.Tablero.colorB.
		/// </summary>
		private Color colorBarr;
		/// <summary>
		/// Height divided by width, taken at the moment checkSimetria becomes checked; for example
		/// 60 high and 40 wide gives 1.5.
		/// </summary>
		private float relacion;

		//Elementos tipos del diseño                        
		public Tipos.MisElementos elementos = Tipos.Tablero.elementos;
		/// <summary>
		/// Action keys in the same order as the images añadirImagenes adds and the rows añadirDatos
		/// creates, so a row index in listaEstilo picks the key handed to DiseñoCelda; the same
		/// strings are the keys used with elementos.Item.
		/// </summary>
		private string[] listaAcciones = new string[] { "Parar", "Arriba", "Abajo",
															"Izquierda", "Derecha", "ArribaIzda", 
															"AbajoDcha", "ArribaDcha", "AbajoIzda", "Clic", 
															"ClicMedio", "ClicDerecho", "DobleClic", 
															"Arrastrar"};

		#endregion
		#region Constructora e inicializadoras
		 
		/// <summary>
		/// The order matters: every later step touches controls that InitializeComponent creates,
		/// and inicializarIconos ends in botonesMuestra, which paints the colours that
		/// CargarValores has just copied from Tipos.Tablero.
		/// </summary>
		public Diseño(){

			//
			// Necesario para admitir el Diseñador de Windows Forms

			//
			InitializeComponent();

			//Inicializar variables
			ActualizarIdioma();			
			// The thumbnails come from the icon set elementos held when the form was created,
			// which is the board's current set.
			colocarImagenes();
			CargarValores();
			// Creates the shared imageList, puts the combo on the board's style, loads that style
			// and shows the colour samples.
			inicializarIconos();		

		}
		/// <summary>
		/// Standard dispose pattern: managed components are released only when disposing is true,
		/// then the Form base cleans up.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Diseño));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.paginaForma = new System.Windows.Forms.TabPage();
			this.grupoTamaño = new System.Windows.Forms.GroupBox();
			this.anchoBoton = new System.Windows.Forms.NumericUpDown();
			this.altoBoton = new System.Windows.Forms.NumericUpDown();
			this.checkSimetria = new System.Windows.Forms.CheckBox();
			this.etiAltura = new System.Windows.Forms.Label();
			this.etiAnchura = new System.Windows.Forms.Label();
			this.grupoForma = new System.Windows.Forms.GroupBox();
			this.vertical = new System.Windows.Forms.RadioButton();
			this.horizontal = new System.Windows.Forms.RadioButton();
			this.soloBoton = new System.Windows.Forms.RadioButton();
			this.cuadricula = new System.Windows.Forms.RadioButton();
			this.paginaMovimiento = new System.Windows.Forms.TabPage();
			this.paradamovimiento = new System.Windows.Forms.GroupBox();
			this.parada = new System.Windows.Forms.CheckBox();
			this.iniciomovimiento = new System.Windows.Forms.GroupBox();
			this.arribaDerecha = new System.Windows.Forms.CheckBox();
			this.abajoIzquierda = new System.Windows.Forms.CheckBox();
			this.abajoDerecha = new System.Windows.Forms.CheckBox();
			this.arribaIzquierda = new System.Windows.Forms.CheckBox();
			this.abajo = new System.Windows.Forms.CheckBox();
			this.arriba = new System.Windows.Forms.CheckBox();
			this.derecha = new System.Windows.Forms.CheckBox();
			this.izquierda = new System.Windows.Forms.CheckBox();
			this.todosMovimiento = new System.Windows.Forms.Button();
			this.paginaSeleccion = new System.Windows.Forms.TabPage();
			this.acciones = new System.Windows.Forms.GroupBox();
			this.arrastre = new System.Windows.Forms.CheckBox();
			this.dobleClic = new System.Windows.Forms.CheckBox();
			this.pulsaciones = new System.Windows.Forms.GroupBox();
			this.clicDerecho = new System.Windows.Forms.CheckBox();
			this.clicMedio = new System.Windows.Forms.CheckBox();
			this.clicIzquierdo = new System.Windows.Forms.CheckBox();
			this.todosSeleccion = new System.Windows.Forms.Button();
			this.paginaImagenes = new System.Windows.Forms.TabPage();
			this.grupoSilencio = new System.Windows.Forms.GroupBox();
			this.checkSonido = new System.Windows.Forms.CheckBox();
			this.grupoFondo = new System.Windows.Forms.GroupBox();
			this.etiColorBar = new System.Windows.Forms.Label();
			this.etiColorPPal = new System.Windows.Forms.Label();
			this.colorBarrido = new System.Windows.Forms.Button();
			this.colorPpal = new System.Windows.Forms.Button();
			this.grupoEstilos = new System.Windows.Forms.GroupBox();
			this.listaEstilo = new GListBox();
			this.comboEstilo = new System.Windows.Forms.ComboBox();
			this.diseñoAvanzado = new System.Windows.Forms.Button();
			this.aceptar = new System.Windows.Forms.Button();
			this.cancelar = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl.SuspendLayout();
			this.paginaForma.SuspendLayout();
			this.grupoTamaño.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.anchoBoton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.altoBoton)).BeginInit();
			this.grupoForma.SuspendLayout();
			this.paginaMovimiento.SuspendLayout();
			this.paradamovimiento.SuspendLayout();
			this.iniciomovimiento.SuspendLayout();
			this.paginaSeleccion.SuspendLayout();
			this.acciones.SuspendLayout();
			this.pulsaciones.SuspendLayout();
			this.paginaImagenes.SuspendLayout();
			this.grupoSilencio.SuspendLayout();
			this.grupoFondo.SuspendLayout();
			this.grupoEstilos.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.paginaForma);
			this.tabControl.Controls.Add(this.paginaMovimiento);
			this.tabControl.Controls.Add(this.paginaSeleccion);
			this.tabControl.Controls.Add(this.paginaImagenes);
			this.tabControl.Location = new System.Drawing.Point(8, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(448, 336);
			this.tabControl.TabIndex = 0;
			// 
			// paginaForma
			// 
			this.paginaForma.Controls.Add(this.grupoTamaño);
			this.paginaForma.Controls.Add(this.grupoForma);
			this.paginaForma.Location = new System.Drawing.Point(4, 22);
			this.paginaForma.Name = "paginaForma";
			this.paginaForma.Size = new System.Drawing.Size(440, 310);
			this.paginaForma.TabIndex = 2;
			this.paginaForma.Text = "Forma ";
			// 
			// grupoTamaño
			// 
			this.grupoTamaño.Controls.Add(this.anchoBoton);
			this.grupoTamaño.Controls.Add(this.altoBoton);
			this.grupoTamaño.Controls.Add(this.checkSimetria);
			this.grupoTamaño.Controls.Add(this.etiAltura);
			this.grupoTamaño.Controls.Add(this.etiAnchura);
			this.grupoTamaño.Location = new System.Drawing.Point(32, 216);
			this.grupoTamaño.Name = "grupoTamaño";
			this.grupoTamaño.Size = new System.Drawing.Size(376, 72);
			this.grupoTamaño.TabIndex = 9;
			this.grupoTamaño.TabStop = false;
			// 
			// anchoBoton
			// 
			this.anchoBoton.Increment = new System.Decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 0});
			this.anchoBoton.Location = new System.Drawing.Point(128, 40);
			this.anchoBoton.Maximum = new System.Decimal(new int[] {
																	   300,
																	   0,
																	   0,
																	   0});
			this.anchoBoton.Minimum = new System.Decimal(new int[] {
																	   10,
																	   0,
																	   0,
																	   0});
			this.anchoBoton.Name = "anchoBoton";
			this.anchoBoton.Size = new System.Drawing.Size(48, 20);
			this.anchoBoton.TabIndex = 5;
			this.anchoBoton.Value = new decimal(new int[] {
															  10,
															  0,
															  0,
															  0});
			this.anchoBoton.ValueChanged += new System.EventHandler(this.anchoBoton_TextChanged);
			// 
			// altoBoton
			// 
			this.altoBoton.Increment = new System.Decimal(new int[] {
																		5,
																		0,
																		0,
																		0});
			this.altoBoton.Location = new System.Drawing.Point(128, 16);
			this.altoBoton.Maximum = new System.Decimal(new int[] {
																	  300,
																	  0,
																	  0,
																	  0});
			this.altoBoton.Minimum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.altoBoton.Name = "altoBoton";
			this.altoBoton.Size = new System.Drawing.Size(48, 20);
			this.altoBoton.TabIndex = 4;
			this.altoBoton.Value = new decimal(new int[] {
															 10,
															 0,
															 0,
															 0});
			this.altoBoton.ValueChanged += new System.EventHandler(this.altoBoton_TextChanged);
			// 
			// checkSimetria
			// 
			this.checkSimetria.Checked = true;
			this.checkSimetria.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSimetria.Location = new System.Drawing.Point(224, 40);
			this.checkSimetria.Name = "checkSimetria";
			this.checkSimetria.TabIndex = 6;
			this.checkSimetria.Text = "Simetría";
			this.checkSimetria.CheckedChanged += new System.EventHandler(this.checkSimetria_CheckedChanged);
			// 
			// etiAltura
			// 
			this.etiAltura.Location = new System.Drawing.Point(24, 16);
			this.etiAltura.Name = "etiAltura";
			this.etiAltura.Size = new System.Drawing.Size(88, 16);
			this.etiAltura.TabIndex = 5;
			this.etiAltura.Text = "Altura del botón:";
			// 
			// etiAnchura
			// 
			this.etiAnchura.Location = new System.Drawing.Point(24, 40);
			this.etiAnchura.Name = "etiAnchura";
			this.etiAnchura.Size = new System.Drawing.Size(104, 16);
			this.etiAnchura.TabIndex = 6;
			this.etiAnchura.Text = "Anchura del botón:";
			// 
			// grupoForma
			// 
			this.grupoForma.Controls.Add(this.vertical);
			this.grupoForma.Controls.Add(this.horizontal);
			this.grupoForma.Controls.Add(this.soloBoton);
			this.grupoForma.Controls.Add(this.cuadricula);
			this.grupoForma.Location = new System.Drawing.Point(32, 16);
			this.grupoForma.Name = "grupoForma";
			this.grupoForma.Size = new System.Drawing.Size(376, 184);
			this.grupoForma.TabIndex = 4;
			this.grupoForma.TabStop = false;
			// 
			// vertical
			// 
			this.vertical.Image = ((System.Drawing.Image)(resources.GetObject("vertical.Image")));
			this.vertical.Location = new System.Drawing.Point(192, 80);
			this.vertical.Name = "vertical";
			this.vertical.Size = new System.Drawing.Size(48, 96);
			this.vertical.TabIndex = 3;
			this.toolTip1.SetToolTip(this.vertical, "Vertical");
			// 
			// horizontal
			// 
			this.horizontal.Checked = true;
			this.horizontal.Image = ((System.Drawing.Image)(resources.GetObject("horizontal.Image")));
			this.horizontal.Location = new System.Drawing.Point(192, 40);
			this.horizontal.Name = "horizontal";
			this.horizontal.Size = new System.Drawing.Size(120, 24);
			this.horizontal.TabIndex = 2;
			this.horizontal.TabStop = true;
			this.toolTip1.SetToolTip(this.horizontal, "Horizontal");
			// 
			// soloBoton
			// 
			this.soloBoton.Image = ((System.Drawing.Image)(resources.GetObject("soloBoton.Image")));
			this.soloBoton.Location = new System.Drawing.Point(56, 24);
			this.soloBoton.Name = "soloBoton";
			this.soloBoton.Size = new System.Drawing.Size(80, 56);
			this.soloBoton.TabIndex = 0;
			this.toolTip1.SetToolTip(this.soloBoton, "Sólo un botón");
			// 
			// cuadricula
			// 
			this.cuadricula.Image = ((System.Drawing.Image)(resources.GetObject("cuadricula.Image")));
			this.cuadricula.Location = new System.Drawing.Point(56, 104);
			this.cuadricula.Name = "cuadricula";
			this.cuadricula.Size = new System.Drawing.Size(80, 56);
			this.cuadricula.TabIndex = 1;
			this.toolTip1.SetToolTip(this.cuadricula, "Cuadrícula");
			// 
			// paginaMovimiento
			// 
			this.paginaMovimiento.Controls.Add(this.paradamovimiento);
			this.paginaMovimiento.Controls.Add(this.iniciomovimiento);
			this.paginaMovimiento.Controls.Add(this.todosMovimiento);
			this.paginaMovimiento.Location = new System.Drawing.Point(4, 22);
			this.paginaMovimiento.Name = "paginaMovimiento";
			this.paginaMovimiento.Size = new System.Drawing.Size(440, 310);
			this.paginaMovimiento.TabIndex = 0;
			this.paginaMovimiento.Text = "Acciones de movimiento";
			// 
			// paradamovimiento
			// 
			this.paradamovimiento.Controls.Add(this.parada);
			this.paradamovimiento.Location = new System.Drawing.Point(8, 192);
			this.paradamovimiento.Name = "paradamovimiento";
			this.paradamovimiento.TabIndex = 32;
			this.paradamovimiento.TabStop = false;
			this.paradamovimiento.Text = "Parada de movimiento";
			// 
			// parada
			// 
			this.parada.Checked = true;
			this.parada.CheckState = System.Windows.Forms.CheckState.Checked;
			this.parada.Image = ((System.Drawing.Image)(resources.GetObject("parada.Image")));
			this.parada.Location = new System.Drawing.Point(56, 32);
			this.parada.Name = "parada";
			this.parada.Size = new System.Drawing.Size(72, 48);
			this.parada.TabIndex = 15;
			this.toolTip1.SetToolTip(this.parada, "Parar");
			// 
			// iniciomovimiento
			// 
			this.iniciomovimiento.Controls.Add(this.arribaDerecha);
			this.iniciomovimiento.Controls.Add(this.abajoIzquierda);
			this.iniciomovimiento.Controls.Add(this.abajoDerecha);
			this.iniciomovimiento.Controls.Add(this.arribaIzquierda);
			this.iniciomovimiento.Controls.Add(this.abajo);
			this.iniciomovimiento.Controls.Add(this.arriba);
			this.iniciomovimiento.Controls.Add(this.derecha);
			this.iniciomovimiento.Controls.Add(this.izquierda);
			this.iniciomovimiento.Location = new System.Drawing.Point(8, 24);
			this.iniciomovimiento.Name = "iniciomovimiento";
			this.iniciomovimiento.Size = new System.Drawing.Size(424, 152);
			this.iniciomovimiento.TabIndex = 31;
			this.iniciomovimiento.TabStop = false;
			this.iniciomovimiento.Text = "Inicio de movimiento";
			// 
			// arribaDerecha
			// 
			this.arribaDerecha.Image = ((System.Drawing.Image)(resources.GetObject("arribaDerecha.Image")));
			this.arribaDerecha.Location = new System.Drawing.Point(336, 88);
			this.arribaDerecha.Name = "arribaDerecha";
			this.arribaDerecha.Size = new System.Drawing.Size(64, 48);
			this.arribaDerecha.TabIndex = 14;
			this.toolTip1.SetToolTip(this.arribaDerecha, "Arriba a la derecha");
			// 
			// abajoIzquierda
			// 
			this.abajoIzquierda.Image = ((System.Drawing.Image)(resources.GetObject("abajoIzquierda.Image")));
			this.abajoIzquierda.Location = new System.Drawing.Point(232, 88);
			this.abajoIzquierda.Name = "abajoIzquierda";
			this.abajoIzquierda.Size = new System.Drawing.Size(72, 48);
			this.abajoIzquierda.TabIndex = 13;
			this.toolTip1.SetToolTip(this.abajoIzquierda, "Abajo a la izquierda");
			// 
			// abajoDerecha
			// 
			this.abajoDerecha.Image = ((System.Drawing.Image)(resources.GetObject("abajoDerecha.Image")));
			this.abajoDerecha.Location = new System.Drawing.Point(128, 88);
			this.abajoDerecha.Name = "abajoDerecha";
			this.abajoDerecha.Size = new System.Drawing.Size(72, 48);
			this.abajoDerecha.TabIndex = 12;
			this.toolTip1.SetToolTip(this.abajoDerecha, "Abajo a la derecha");
			// 
			// arribaIzquierda
			// 
			this.arribaIzquierda.Image = ((System.Drawing.Image)(resources.GetObject("arribaIzquierda.Image")));
			this.arribaIzquierda.Location = new System.Drawing.Point(24, 88);
			this.arribaIzquierda.Name = "arribaIzquierda";
			this.arribaIzquierda.Size = new System.Drawing.Size(72, 48);
			this.arribaIzquierda.TabIndex = 11;
			this.toolTip1.SetToolTip(this.arribaIzquierda, "Arriba a la izquierda");
			// 
			// abajo
			// 
			this.abajo.Checked = true;
			this.abajo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.abajo.Image = ((System.Drawing.Image)(resources.GetObject("abajo.Image")));
			this.abajo.Location = new System.Drawing.Point(128, 24);
			this.abajo.Name = "abajo";
			this.abajo.Size = new System.Drawing.Size(64, 48);
			this.abajo.TabIndex = 8;
			this.toolTip1.SetToolTip(this.abajo, "Abajo");
			// 
			// arriba
			// 
			this.arriba.Checked = true;
			this.arriba.CheckState = System.Windows.Forms.CheckState.Checked;
			this.arriba.Image = ((System.Drawing.Image)(resources.GetObject("arriba.Image")));
			this.arriba.Location = new System.Drawing.Point(24, 24);
			this.arriba.Name = "arriba";
			this.arriba.Size = new System.Drawing.Size(64, 48);
			this.arriba.TabIndex = 7;
			this.toolTip1.SetToolTip(this.arriba, "Arriba");
			// 
			// derecha
			// 
			this.derecha.Checked = true;
			this.derecha.CheckState = System.Windows.Forms.CheckState.Checked;
			this.derecha.Image = ((System.Drawing.Image)(resources.GetObject("derecha.Image")));
			this.derecha.Location = new System.Drawing.Point(336, 24);
			this.derecha.Name = "derecha";
			this.derecha.Size = new System.Drawing.Size(64, 48);
			this.derecha.TabIndex = 10;
			this.toolTip1.SetToolTip(this.derecha, "Derecha");
			// 
			// izquierda
			// 
			this.izquierda.Checked = true;
			this.izquierda.CheckState = System.Windows.Forms.CheckState.Checked;
			this.izquierda.Image = ((System.Drawing.Image)(resources.GetObject("izquierda.Image")));
			this.izquierda.Location = new System.Drawing.Point(232, 24);
			this.izquierda.Name = "izquierda";
			this.izquierda.Size = new System.Drawing.Size(72, 48);
			this.izquierda.TabIndex = 9;
			this.toolTip1.SetToolTip(this.izquierda, "Izquierda");
			// 
			// todosMovimiento
			// 
			this.todosMovimiento.Location = new System.Drawing.Point(296, 264);
			this.todosMovimiento.Name = "todosMovimiento";
			this.todosMovimiento.Size = new System.Drawing.Size(120, 23);
			this.todosMovimiento.TabIndex = 16;
			this.todosMovimiento.Text = "Seleccionar todos";
			this.todosMovimiento.Click += new System.EventHandler(this.todosMovimiento_Click);
			// 
			// paginaSeleccion
			// 
			this.paginaSeleccion.Controls.Add(this.acciones);
			this.paginaSeleccion.Controls.Add(this.pulsaciones);
			this.paginaSeleccion.Controls.Add(this.todosSeleccion);
			this.paginaSeleccion.Location = new System.Drawing.Point(4, 22);
			this.paginaSeleccion.Name = "paginaSeleccion";
			this.paginaSeleccion.Size = new System.Drawing.Size(440, 310);
			this.paginaSeleccion.TabIndex = 1;
			this.paginaSeleccion.Text = "Acciones de selección";
			// 
			// acciones
			// 
			this.acciones.Controls.Add(this.arrastre);
			this.acciones.Controls.Add(this.dobleClic);
			this.acciones.Location = new System.Drawing.Point(16, 176);
			this.acciones.Name = "acciones";
			this.acciones.Size = new System.Drawing.Size(256, 100);
			this.acciones.TabIndex = 35;
			this.acciones.TabStop = false;
			this.acciones.Text = "Acciones";
			// 
			// arrastre
			// 
			this.arrastre.Image = ((System.Drawing.Image)(resources.GetObject("arrastre.Image")));
			this.arrastre.Location = new System.Drawing.Point(152, 32);
			this.arrastre.Name = "arrastre";
			this.arrastre.Size = new System.Drawing.Size(64, 56);
			this.arrastre.TabIndex = 4;
			this.toolTip1.SetToolTip(this.arrastre, "Arrastrar");
			// 
			// dobleClic
			// 
			this.dobleClic.Checked = true;
			this.dobleClic.CheckState = System.Windows.Forms.CheckState.Checked;
			this.dobleClic.Image = ((System.Drawing.Image)(resources.GetObject("dobleClic.Image")));
			this.dobleClic.Location = new System.Drawing.Point(32, 32);
			this.dobleClic.Name = "dobleClic";
			this.dobleClic.Size = new System.Drawing.Size(72, 56);
			this.dobleClic.TabIndex = 3;
			this.toolTip1.SetToolTip(this.dobleClic, "Doble clic");
			// 
			// pulsaciones
			// 
			this.pulsaciones.Controls.Add(this.clicDerecho);
			this.pulsaciones.Controls.Add(this.clicMedio);
			this.pulsaciones.Controls.Add(this.clicIzquierdo);
			this.pulsaciones.Location = new System.Drawing.Point(16, 32);
			this.pulsaciones.Name = "pulsaciones";
			this.pulsaciones.Size = new System.Drawing.Size(400, 100);
			this.pulsaciones.TabIndex = 34;
			this.pulsaciones.TabStop = false;
			this.pulsaciones.Text = "Pulsaciones";
			// 
			// clicDerecho
			// 
			this.clicDerecho.Image = ((System.Drawing.Image)(resources.GetObject("clicDerecho.Image")));
			this.clicDerecho.Location = new System.Drawing.Point(272, 24);
			this.clicDerecho.Name = "clicDerecho";
			this.clicDerecho.Size = new System.Drawing.Size(64, 64);
			this.clicDerecho.TabIndex = 2;
			this.toolTip1.SetToolTip(this.clicDerecho, "Clic derecho");
			// 
			// clicMedio
			// 
			this.clicMedio.Image = ((System.Drawing.Image)(resources.GetObject("clicMedio.Image")));
			this.clicMedio.Location = new System.Drawing.Point(152, 24);
			this.clicMedio.Name = "clicMedio";
			this.clicMedio.Size = new System.Drawing.Size(64, 64);
			this.clicMedio.TabIndex = 1;
			this.toolTip1.SetToolTip(this.clicMedio, "Clic medio");
			// 
			// clicIzquierdo
			// 
			this.clicIzquierdo.Checked = true;
			this.clicIzquierdo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clicIzquierdo.Image = ((System.Drawing.Image)(resources.GetObject("clicIzquierdo.Image")));
			this.clicIzquierdo.Location = new System.Drawing.Point(32, 24);
			this.clicIzquierdo.Name = "clicIzquierdo";
			this.clicIzquierdo.Size = new System.Drawing.Size(64, 64);
			this.clicIzquierdo.TabIndex = 0;
			this.toolTip1.SetToolTip(this.clicIzquierdo, "Clic izquierdo");
			// 
			// todosSeleccion
			// 
			this.todosSeleccion.Location = new System.Drawing.Point(296, 264);
			this.todosSeleccion.Name = "todosSeleccion";
			this.todosSeleccion.Size = new System.Drawing.Size(120, 23);
			this.todosSeleccion.TabIndex = 31;
			this.todosSeleccion.Text = "Seleccionar todos";
			this.todosSeleccion.Click += new System.EventHandler(this.todosSeleccion_Click);
			// 
			// paginaImagenes
			// 
			this.paginaImagenes.Controls.Add(this.grupoSilencio);
			this.paginaImagenes.Controls.Add(this.grupoFondo);
			this.paginaImagenes.Controls.Add(this.grupoEstilos);
			this.paginaImagenes.Location = new System.Drawing.Point(4, 22);
			this.paginaImagenes.Name = "paginaImagenes";
			this.paginaImagenes.Size = new System.Drawing.Size(440, 310);
			this.paginaImagenes.TabIndex = 3;
			this.paginaImagenes.Text = "Iconos de las acciones";
			// 
			// grupoSilencio
			// 
			this.grupoSilencio.Controls.Add(this.checkSonido);
			this.grupoSilencio.Location = new System.Drawing.Point(200, 232);
			this.grupoSilencio.Name = "grupoSilencio";
			this.grupoSilencio.Size = new System.Drawing.Size(224, 64);
			this.grupoSilencio.TabIndex = 18;
			this.grupoSilencio.TabStop = false;
			this.grupoSilencio.Text = "Sonido general";
			// 
			// checkSonido
			// 
			this.checkSonido.Location = new System.Drawing.Point(64, 24);
			this.checkSonido.Name = "checkSonido";
			this.checkSonido.TabIndex = 3;
			this.checkSonido.Text = "Silencio";
			// 
			// grupoFondo
			// 
			this.grupoFondo.Controls.Add(this.etiColorBar);
			this.grupoFondo.Controls.Add(this.etiColorPPal);
			this.grupoFondo.Controls.Add(this.colorBarrido);
			this.grupoFondo.Controls.Add(this.colorPpal);
			this.grupoFondo.Location = new System.Drawing.Point(200, 8);
			this.grupoFondo.Name = "grupoFondo";
			this.grupoFondo.Size = new System.Drawing.Size(224, 160);
			this.grupoFondo.TabIndex = 17;
			this.grupoFondo.TabStop = false;
			this.grupoFondo.Text = "Colores de fondo";
			// 
			// etiColorBar
			// 
			this.etiColorBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.etiColorBar.Location = new System.Drawing.Point(152, 96);
			this.etiColorBar.Name = "etiColorBar";
			this.etiColorBar.Size = new System.Drawing.Size(50, 50);
			this.etiColorBar.TabIndex = 13;
			// 
			// etiColorPPal
			// 
			this.etiColorPPal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.etiColorPPal.Location = new System.Drawing.Point(152, 24);
			this.etiColorPPal.Name = "etiColorPPal";
			this.etiColorPPal.Size = new System.Drawing.Size(50, 50);
			this.etiColorPPal.TabIndex = 12;
			// 
			// colorBarrido
			// 
			this.colorBarrido.Location = new System.Drawing.Point(16, 112);
			this.colorBarrido.Name = "colorBarrido";
			this.colorBarrido.Size = new System.Drawing.Size(128, 23);
			this.colorBarrido.TabIndex = 2;
			this.colorBarrido.Text = "Color del barrido";
			this.colorBarrido.Click += new System.EventHandler(this.colorBarrido_Click);
			// 
			// colorPpal
			// 
			this.colorPpal.Location = new System.Drawing.Point(16, 40);
			this.colorPpal.Name = "colorPpal";
			this.colorPpal.Size = new System.Drawing.Size(128, 23);
			this.colorPpal.TabIndex = 1;
			this.colorPpal.Text = "Color del tablero";
			this.colorPpal.Click += new System.EventHandler(this.colorPpal_Click);
			// 
			// grupoEstilos
			// 
			this.grupoEstilos.Controls.Add(this.listaEstilo);
			this.grupoEstilos.Controls.Add(this.comboEstilo);
			this.grupoEstilos.Location = new System.Drawing.Point(16, 8);
			this.grupoEstilos.Name = "grupoEstilos";
			this.grupoEstilos.Size = new System.Drawing.Size(176, 288);
			this.grupoEstilos.TabIndex = 16;
			this.grupoEstilos.TabStop = false;
			this.grupoEstilos.Text = "Estilos de los iconos";
			// 
			// listaEstilo
			// 
			this.listaEstilo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listaEstilo.ImageList = null;
			this.listaEstilo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.listaEstilo.IntegralHeight = false;
			this.listaEstilo.ItemHeight = 35;
			this.listaEstilo.Location = new System.Drawing.Point(16, 56);
			this.listaEstilo.Name = "listaEstilo";
			this.listaEstilo.Size = new System.Drawing.Size(146, 224);
			this.listaEstilo.TabIndex = 1;
			this.toolTip1.SetToolTip(this.listaEstilo, "Iconos del estilo seleccionado");
			this.listaEstilo.SelectedIndexChanged += new System.EventHandler(this.listaEstilo_SelectedIndexChanged);
			// 
			// comboEstilo
			// 
			this.comboEstilo.Items.AddRange(new object[] {
															 "Estilo Azul",
															 "Estilo Rojo",
															 "Estilo Usuario"});
			this.comboEstilo.Location = new System.Drawing.Point(16, 24);
			this.comboEstilo.Name = "comboEstilo";
			this.comboEstilo.Size = new System.Drawing.Size(146, 21);
			this.comboEstilo.TabIndex = 0;
			this.comboEstilo.Text = "Estilo Rojo";
			this.comboEstilo.SelectedIndexChanged += new System.EventHandler(this.comboEstilo_SelectedIndexChanged);
			// 
			// diseñoAvanzado
			// 
			this.diseñoAvanzado.Location = new System.Drawing.Point(16, 352);
			this.diseñoAvanzado.Name = "diseñoAvanzado";
			this.diseñoAvanzado.Size = new System.Drawing.Size(112, 23);
			this.diseñoAvanzado.TabIndex = 30;
			this.diseñoAvanzado.Text = "Diseño avanzado";
			this.diseñoAvanzado.Click += new System.EventHandler(this.diseñoAvanzado_Click);
			// 
			// aceptar
			// 
			this.aceptar.Location = new System.Drawing.Point(288, 352);
			this.aceptar.Name = "aceptar";
			this.aceptar.Size = new System.Drawing.Size(72, 24);
			this.aceptar.TabIndex = 31;
			this.aceptar.Text = "Aceptar";
			this.aceptar.Click += new System.EventHandler(this.aceptar_Click);
			// 
			// cancelar
			// 
			this.cancelar.Location = new System.Drawing.Point(376, 352);
			this.cancelar.Name = "cancelar";
			this.cancelar.Size = new System.Drawing.Size(72, 24);
			this.cancelar.TabIndex = 32;
			this.cancelar.Text = "Cancelar";
			this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
			// 
			// Diseño
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(466, 384);
			this.Controls.Add(this.cancelar);
			this.Controls.Add(this.aceptar);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.diseñoAvanzado);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximumSize = new System.Drawing.Size(472, 408);
			this.MinimumSize = new System.Drawing.Size(472, 408);
			this.Name = "Diseño";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Diseño";
			this.TopMost = true;
			this.tabControl.ResumeLayout(false);
			this.paginaForma.ResumeLayout(false);
			this.grupoTamaño.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.anchoBoton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.altoBoton)).EndInit();
			this.grupoForma.ResumeLayout(false);
			this.paginaMovimiento.ResumeLayout(false);
			this.paradamovimiento.ResumeLayout(false);
			this.iniciomovimiento.ResumeLayout(false);
			this.paginaSeleccion.ResumeLayout(false);
			this.acciones.ResumeLayout(false);
			this.pulsaciones.ResumeLayout(false);
			this.paginaImagenes.ResumeLayout(false);
			this.grupoSilencio.ResumeLayout(false);
			this.grupoFondo.ResumeLayout(false);
			this.grupoEstilos.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion
		#region Escuchas de los elementos
		
		///<summary>
		///Actualización del idioma
		///</summary>
		private void ActualizarIdioma(){

			// Each text comes from Tipos.Tablero.Idiomas for the current thread's culture. Several
			// handlers later compare control texts with these same resource strings, so they only
			// work once this has run.
			paginaForma.Text=Tipos.Tablero.Idiomas.GetString("strForma",System.Threading.Thread.CurrentThread.CurrentCulture);
			checkSimetria.Text=Tipos.Tablero.Idiomas.GetString("strSimetria",System.Threading.Thread.CurrentThread.CurrentCulture);
			etiAltura.Text=Tipos.Tablero.Idiomas.GetString("strAltura",System.Threading.Thread.CurrentThread.CurrentCulture);
			etiAnchura.Text=Tipos.Tablero.Idiomas.GetString("strAnchura",System.Threading.Thread.CurrentThread.CurrentCulture);
			
			paginaMovimiento.Text=Tipos.Tablero.Idiomas.GetString("strAccionesMov",System.Threading.Thread.CurrentThread.CurrentCulture);
			paradamovimiento.Text=Tipos.Tablero.Idiomas.GetString("strParada",System.Threading.Thread.CurrentThread.CurrentCulture);
			iniciomovimiento.Text=Tipos.Tablero.Idiomas.GetString("strInicioMov",System.Threading.Thread.CurrentThread.CurrentCulture);
			// Both "select all" buttons start with this text, which the click handlers test to
			// decide whether to check or clear.
			todosMovimiento.Text=Tipos.Tablero.Idiomas.GetString("strSeleccionarTodos",System.Threading.Thread.CurrentThread.CurrentCulture);

			paginaSeleccion.Text=Tipos.Tablero.Idiomas.GetString("strAccionesSel",System.Threading.Thread.CurrentThread.CurrentCulture);
			acciones.Text=Tipos.Tablero.Idiomas.GetString("strAcciones",System.Threading.Thread.CurrentThread.CurrentCulture);
			pulsaciones.Text=Tipos.Tablero.Idiomas.GetString("strPulsaciones",System.Threading.Thread.CurrentThread.CurrentCulture);
			todosSeleccion.Text=Tipos.Tablero.Idiomas.GetString("strSeleccionarTodos",System.Threading.Thread.CurrentThread.CurrentCulture);

			paginaImagenes.Text=Tipos.Tablero.Idiomas.GetString("strIconos",System.Threading.Thread.CurrentThread.CurrentCulture);
			grupoSilencio.Text=Tipos.Tablero.Idiomas.GetString("strSonidoGeneral",System.Threading.Thread.CurrentThread.CurrentCulture);
			checkSonido.Text=Tipos.Tablero.Idiomas.GetString("strSilencio",System.Threading.Thread.CurrentThread.CurrentCulture);
			grupoFondo.Text=Tipos.Tablero.Idiomas.GetString("strColores",System.Threading.Thread.CurrentThread.CurrentCulture);
			colorBarrido.Text=Tipos.Tablero.Idiomas.GetString("strColorBarrido",System.Threading.Thread.CurrentThread.CurrentCulture);
			colorPpal.Text=Tipos.Tablero.Idiomas.GetString("strColorTablero",System.Threading.Thread.CurrentThread.CurrentCulture);
			grupoEstilos.Text=Tipos.Tablero.Idiomas.GetString("strEstilos",System.Threading.Thread.CurrentThread.CurrentCulture);
			// The three combo items are replaced in place, keeping their order and so their link
			// to the style codes; añadirImagenes picks a style by comparing the combo text with
			// these same localized strings.
			comboEstilo.Items[0]=Tipos.Tablero.Idiomas.GetString("strEstiloAzul",System.Threading.Thread.CurrentThread.CurrentCulture);
			comboEstilo.Items[1]=Tipos.Tablero.Idiomas.GetString("strEstiloRojo",System.Threading.Thread.CurrentThread.CurrentCulture);
			comboEstilo.Items[2]=Tipos.Tablero.Idiomas.GetString("strEstiloUsuario",System.Threading.Thread.CurrentThread.CurrentCulture);
			// A starting text only; inicializarIconos sets the combo to the board's actual style
			// afterwards.
			comboEstilo.Text=Tipos.Tablero.Idiomas.GetString("strEstiloRojo",System.Threading.Thread.CurrentThread.CurrentCulture);

			diseñoAvanzado.Text=Tipos.Tablero.Idiomas.GetString("strDisenoAvanzado",System.Threading.Thread.CurrentThread.CurrentCulture);
			aceptar.Text=Tipos.Tablero.Idiomas.GetString("strAceptar",System.Threading.Thread.CurrentThread.CurrentCulture);
			cancelar.Text=Tipos.Tablero.Idiomas.GetString("strCancelar",System.Threading.Thread.CurrentThread.CurrentCulture);
			
			this.Text=Tipos.Tablero.Idiomas.GetString("strDiseno",System.Threading.Thread.CurrentThread.CurrentCulture);
			// Tooltips are set again because the designer gave them fixed Spanish texts.
			toolTip1.SetToolTip(vertical,Tipos.Tablero.Idiomas.GetString("strVertical",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(horizontal,Tipos.Tablero.Idiomas.GetString("strHorizontal",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(soloBoton,Tipos.Tablero.Idiomas.GetString("strSoloBoton",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(cuadricula,Tipos.Tablero.Idiomas.GetString("strCuadricula",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(arriba,Tipos.Tablero.Idiomas.GetString("strArriba",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(abajo,Tipos.Tablero.Idiomas.GetString("strAbajo",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(izquierda,Tipos.Tablero.Idiomas.GetString("strIzquierda",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(derecha,Tipos.Tablero.Idiomas.GetString("strDerecha",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(abajoDerecha,Tipos.Tablero.Idiomas.GetString("strAbajoDcha",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(abajoIzquierda,Tipos.Tablero.Idiomas.GetString("strAbajoIzda",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(arribaDerecha,Tipos.Tablero.Idiomas.GetString("strArribaDcha",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(arribaIzquierda,Tipos.Tablero.Idiomas.GetString("strArribaIzda",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(parada,Tipos.Tablero.Idiomas.GetString("strParar",System.Threading.Thread.CurrentThread.CurrentCulture));
			
			// Same for the selection page, which is keyed by the click and drag resource strings.
			toolTip1.SetToolTip(clicIzquierdo,Tipos.Tablero.Idiomas.GetString("strClic",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(clicDerecho,Tipos.Tablero.Idiomas.GetString("strClicDerecho",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(clicMedio,Tipos.Tablero.Idiomas.GetString("strClicMedio",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(dobleClic,Tipos.Tablero.Idiomas.GetString("strDobleClic",System.Threading.Thread.CurrentThread.CurrentCulture));
			toolTip1.SetToolTip(arrastre,Tipos.Tablero.Idiomas.GetString("strArrastrar",System.Threading.Thread.CurrentThread.CurrentCulture));
	
		}
		
		/// <summary>
		/// Escucha del zona de texto que controla el alto de los botones
		/// las unidades están en píxeles
		/// </summary>
		/// <param name="sender">La zona de texo</param>
		/// <param name="e">Evento</param>	
		private void altoBoton_TextChanged(object sender, System.EventArgs e){
			 
			// relacion is height divided by width, so the width follows as height / relacion. For
			// example, a height of 90 with a ratio of 1.5 gives a width of 60. Setting anchoBoton
			// raises anchoBoton_TextChanged, which sets the height back to 60 × 1.5. When the
			// result equals the current value, NumericUpDown raises no further event, so the two
			// handlers stop. A result outside the width's limits takes the nearest limit, and the
			// height follows it back.
			if(checkSimetria.Checked==true)
				anchoBoton.Value=Math.Max(anchoBoton.Minimum,Math.Min(anchoBoton.Maximum,(decimal)((float)altoBoton.Value/relacion)));
				
		}
		
		/// <summary>
		/// Escucha del zona de texto que controla el ancho de los botones
		/// las unidades están en píxeles
		/// </summary>
		/// <param name="sender">La zona de texo</param>
		/// <param name="e">Evento</param>	
		private void anchoBoton_TextChanged(object sender, System.EventArgs e){
			 
			// This is the inverse of the height handler: height = width × relacion. A result
			// outside 10–300 takes the nearest limit, and the width follows it back.
			if(checkSimetria.Checked==true)
				altoBoton.Value=Math.Max(altoBoton.Minimum,Math.Min(altoBoton.Maximum,(decimal)((float)anchoBoton.Value*relacion)));
				
		}
		
		/// <summary>
		/// Escucha de la casilla de simetría: al marcarla se guarda
		/// la relación actual entre el alto y el ancho de los botones
		/// </summary>
		/// <param name="sender">La casilla</param>
		/// <param name="e">Evento</param>
		private void checkSimetria_CheckedChanged(object sender, System.EventArgs e){
			
			// While the box is unchecked the two size handlers do nothing, so both sizes can
			// change freely; checking it again locks whatever proportion they then have, for
			// example 50 by 25 gives 2.0.
			if(checkSimetria.Checked==true)
				relacion=(float)(altoBoton.Value/anchoBoton.Value);
				
		}
		
		/// <summary>
		/// Escucha del botón para marcar/desmarcar todos los elementos de la página movimiento
		/// </summary>
		/// <param name="sender">El botón</param>
		/// <param name="e">Evento</param>
		private void todosMovimiento_Click(object sender, System.EventArgs e){

			//Si el texto es "Seleccionar todos"
			if(todosMovimiento.Text.Equals(Tipos.Tablero.Idiomas.GetString("strSeleccionarTodos",System.Threading.Thread.CurrentThread.CurrentCulture))){

				//Habilitamos todos los checkBox				
				izquierda.Checked=true;
				// The first click after opening always lands in this branch, because
				// ActualizarIdioma set the text to strSeleccionarTodos, whichever boxes
				// CargarValores had checked.
				derecha.Checked=true;
				arriba.Checked=true;
				abajo.Checked=true;
				arribaIzquierda.Checked=true;
				abajoDerecha.Checked=true;
				arribaDerecha.Checked=true;
				abajoIzquierda.Checked=true;
				// The stop action sits in its own group box but is toggled together with the eight
				// directions.
				parada.Checked=true;				

				//Cambiamos el texto de "seleccioar todo" a "descartar todo"
				todosMovimiento.Text=Tipos.Tablero.Idiomas.GetString("strDescartarTodos",System.Threading.Thread.CurrentThread.CurrentCulture);

			}

			//Si su texto es "Descarta todos"
			else{
			
				//Deshabilitamos todos los checkBox				
				izquierda.Checked=false;
				// Clearing all nine boxes leaves no movement action selected on this page.
				derecha.Checked=false;
				arriba.Checked=false;
				abajo.Checked=false;
				arribaIzquierda.Checked=false;
				abajoDerecha.Checked=false;
				arribaDerecha.Checked=false;
				abajoIzquierda.Checked=false;
				parada.Checked=false;

				//Cambiamos el texto de "descartar todo" a "seleccionar todo"
				todosMovimiento.Text=Tipos.Tablero.Idiomas.GetString("strSeleccionarTodos",System.Threading.Thread.CurrentThread.CurrentCulture);

			}
			
		}
		
		/// <summary>
		/// Escucha del botón para marcar/desmarcar todos los elementos de la página selección
		/// </summary>
		/// <param name="sender">El botón</param>
		/// <param name="e">Evento</param>
		private void todosSeleccion_Click(object sender, System.EventArgs e){

			//Si el texto es "Seleccionar todos"
			if(todosSeleccion.Text.Equals(Tipos.Tablero.Idiomas.GetString("strSeleccionarTodos",System.Threading.Thread.CurrentThread.CurrentCulture))){

				//Habilitamos todos los checkBox				
				clicIzquierdo.Checked=true;
				// As with the movement page, the first click checks all five, whatever their
				// loaded state.
				clicMedio.Checked=true;
				clicDerecho.Checked=true;
				dobleClic.Checked=true;
				arrastre.Checked=true;

				//Cambiamos el texto de "seleccioar todo" a "descartar todo"
				todosSeleccion.Text=Tipos.Tablero.Idiomas.GetString("strDescartarTodos",System.Threading.Thread.CurrentThread.CurrentCulture);

			}

			//Si su texto es "Descarta todos"
			else{
			
				//Deshabilitamos todos los checkBox				
				clicIzquierdo.Checked=false;
				// All five selection boxes are cleared together.
				clicMedio.Checked=false;
				clicDerecho.Checked=false;
				dobleClic.Checked=false;
				arrastre.Checked=false;

				//Cambiamos el texto de "descartar todo" a "selecciona todo"
				todosSeleccion.Text=Tipos.Tablero.Idiomas.GetString("strSeleccionarTodos",System.Threading.Thread.CurrentThread.CurrentCulture);

			}

		}

		#endregion

		#region Funciones miembro

		/// <summary>
		/// Inicializar el objeto de la lista con el ancho de la celda y cargar las imágenes
		/// </summary>
		private void inicializarIconos(){

			// A new list per dialog; the image size equals the row height, so each icon is 35 by
			// 35 and fills one list row.
			imageList=new ImageList();
			imageList.ImageSize=new Size(listaEstilo.ItemHeight,listaEstilo.ItemHeight);

			// The style code decides the combo text: blue and red by their constants, and any
			// other code is treated as the user style.
			if(Tipos.Tablero.tipoEstilo==Tipos.Tablero.E_AZUL)
				comboEstilo.Text=Tipos.Tablero.Idiomas.GetString("strEstiloAzul",System.Threading.Thread.CurrentThread.CurrentCulture);
			else if(Tipos.Tablero.tipoEstilo==Tipos.Tablero.E_ROJO)		
				comboEstilo.Text=Tipos.Tablero.Idiomas.GetString("strEstiloRojo",System.Threading.Thread.CurrentThread.CurrentCulture);
			else
				comboEstilo.Text=Tipos.Tablero.Idiomas.GetString("strEstiloUsuario",System.Threading.Thread.CurrentThread.CurrentCulture);

			// The list rows are built only if every image of the style loaded; otherwise
			// listaEstilo stays empty.
			if(añadirImagenes(comboEstilo.Text))
				añadirDatos();	

			// Shows the colours loaded by CargarValores, each behind the current ArribaDcha icon.
			botonesMuestra();		
				
		}
		
		/// <summary>
		/// Escucha del color general del tablero
		/// </summary>
		/// <param name="sender">El botón</param>
		/// <param name="e">Evento</param>
		private void colorPpal_Click(object sender, System.EventArgs e){

			// The dialog opens on the saved board colour, not on a colour picked earlier in this
			// session.
			ColorDialog color = new ColorDialog();
			color.SolidColorOnly=false;
			color.Color=Tipos.Tablero.colorBot;
			 
			// Cancel leaves colorFondo as it was, but the samples are redrawn anyway.
			if (color.ShowDialog() == DialogResult.OK)
				colorFondo=color.Color;
			botonesMuestra();		
		}
		
		/// <summary>
		/// Escucha del color del barrido
		/// </summary>
		/// <param name="sender">El botón</param>
		/// <param name="e">Evento</param>
		private void colorBarrido_Click(object sender, System.EventArgs e){

			// This dialog also starts from the saved colour, Tipos.Tablero.colorB.
			ColorDialog color=new ColorDialog();
			color.Color=Tipos.Tablero.colorB;
			
			// Only OK changes the pending sweep colour.
			if(color.ShowDialog()==DialogResult.OK)
				colorBarr=color.Color;
			botonesMuestra();
		}
		
		/// <summary>
		/// Muestra en los recuadros el color seleccionado
		/// de forma provisional
		/// </summary>
		private void botonesMuestra(){

			// Nothing here writes to Tipos.Tablero; the samples only preview colorBarr and
			// colorFondo until GuardarValores runs.
			etiColorBar.BackColor=colorBarr;
			// Both colour samples show the ArribaDcha icon of the current elements on top of the
			// chosen colour. The image file must exist or FromFile throws. The images shown
			// before are released once both are replaced.
			Image muestraBar=etiColorBar.Image, muestraPPal=etiColorPPal.Image;
			// Each label gets its own Image object, so the two old ones can be disposed separately
			// below.
			etiColorBar.Image=Image.FromFile(elementos.Item("ArribaDcha").nombreImagen);
			etiColorPPal.BackColor=colorFondo;
			etiColorPPal.Image=Image.FromFile(elementos.Item("ArribaDcha").nombreImagen);
			// The old images are disposed only after the new ones are assigned, so neither label
			// points at a disposed image.
			if(muestraBar!=null) muestraBar.Dispose();
			if(muestraPPal!=null) muestraPPal.Dispose();
		}

		/// <summary>
		/// Inicializar todas las imágenes
		/// </summary>
		/// <param name="estilo"></param>
		/// <returns>true si todo ha ido bien</returns>
		private bool añadirImagenes(string estilo){
			
			// Any exception from any of the loads lands in the catch below. Because elementos is
			// assigned only after all fourteen images have been added, a failed load leaves
			// elementos unchanged.
			try{	
				// The style is recognized by its localized display text, the same strings
				// ActualizarIdioma put into the combo.
				if(estilo.Equals(Tipos.Tablero.Idiomas.GetString("strEstiloAzul",System.Threading.Thread.CurrentThread.CurrentCulture))){	
			
						// Clearing first makes the fourteen images take positions 0 to 13,
						// matching the order of listaAcciones and the indices used in añadirDatos.
						imageList.Images.Clear();
					
						// The blue set is fourteen fixed GIF files in Imagenes/EstiloAzul under
						// the application's startup folder.
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/pararAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/arribaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/abajoAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/izquierdaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/derechaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/arribaIzdaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/abajoDchaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/arribaDchaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/abajoIzdaAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/clicAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/clicMedioAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/clicDchoAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/dobleClicAzul.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloAzul/arrastrarAzul.gif"));

						// The working icon set becomes the one returned by cargarEstiloAzul.
						elementos=Tipos.Tablero.cargarEstiloAzul();
					}

				else if(estilo.Equals(Tipos.Tablero.Idiomas.GetString("strEstiloRojo",System.Threading.Thread.CurrentThread.CurrentCulture))){	
			
						// Same layout as the blue branch, drawn from Imagenes/EstiloRojo.
						imageList.Images.Clear();						
					
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/pararRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/arribaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/abajoRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/izquierdaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/derechaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/arribaIzdaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/abajoDchaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/arribaDchaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/abajoIzdaRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/clicRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/clicMedioRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/clicDchoRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/dobleClicRojo.gif"));
						imageList.Images.Add(Image.FromFile(Application.StartupPath+"/Imagenes/EstiloRojo/arrastrarRojo.gif"));
					
						// The working icon set becomes the one returned by cargarEstiloRojo.
						elementos=Tipos.Tablero.cargarEstiloRojo();

					}

				else{
			
						// Any text other than the blue and red names falls here, including the
						// user style name.
						imageList.Images.Clear();
									
						// User images come from the file names stored in
						// Tipos.Tablero.elemUsuario, looked up by the same keys as listaAcciones.
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Parar").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Arriba").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Abajo").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Izquierda").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Derecha").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("ArribaIzda").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("AbajoDcha").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("ArribaDcha").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("AbajoIzda").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Clic").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("ClicMedio").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("ClicDerecho").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("DobleClic").nombreImagen));
						imageList.Images.Add(Image.FromFile(Tipos.Tablero.elemUsuario.Item("Arrastrar").nombreImagen));;
						
						// The user style uses Tipos.Tablero.elemUsuario directly as the working
						// set.
						elementos=Tipos.Tablero.elemUsuario;
					}
			}
				
			catch{

				// Tells the user the images could not be loaded, with both texts from the
				// resources.
				MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorImagenes",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
				// Calls cargarElementos on the board before reporting failure.
				Tipos.Tablero.cargarElementos();
				return false;
			}
			// Reached only when the chosen branch added every image and set elementos.
			return true;
		}
		
		/// <summary>
		/// Añade en la lista de esta página las posibles acciones que se pueden configurar diseño
		/// </summary>
		public void añadirDatos(){

			// The rows are rebuilt from scratch each time a style loads, so a style change never
			// leaves rows from the old style.
			listaEstilo.Items.Clear();
			// Attaching the list lets each row draw the image at the index given below.
			listaEstilo.ImageList=imageList;
			
			// Each row pairs the localized action name with its image index; 0 to 13 follow
			// listaAcciones, so the row index is both the image position and the action key
			// position.
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strParar",System.Threading.Thread.CurrentThread.CurrentCulture),0));		
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strArriba",System.Threading.Thread.CurrentThread.CurrentCulture),1));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strAbajo",System.Threading.Thread.CurrentThread.CurrentCulture),2));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strIzquierda",System.Threading.Thread.CurrentThread.CurrentCulture),3));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strDerecha",System.Threading.Thread.CurrentThread.CurrentCulture),4));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strArribaIzda",System.Threading.Thread.CurrentThread.CurrentCulture),5));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strAbajoDcha",System.Threading.Thread.CurrentThread.CurrentCulture),6));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strArribaDcha",System.Threading.Thread.CurrentThread.CurrentCulture),7));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strAbajoIzda",System.Threading.Thread.CurrentThread.CurrentCulture),8));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strClic",System.Threading.Thread.CurrentThread.CurrentCulture),9));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strClicMedio",System.Threading.Thread.CurrentThread.CurrentCulture),10));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strClicDerecho",System.Threading.Thread.CurrentThread.CurrentCulture),11));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strDobleClic",System.Threading.Thread.CurrentThread.CurrentCulture),12));
			listaEstilo.Items.Add(new GListBoxItem(Tipos.Tablero.Idiomas.GetString("strArrastrar",System.Threading.Thread.CurrentThread.CurrentCulture),13));

		}	
		
		/// <summary>
		/// Actualizar las imágenes de la lista al seleccionar en la comboBox un estilo diferente al actual
		/// </summary>
		/// <param name="sender">La zona de texo</param>
		/// <param name="e">Evento</param>
		public void comboEstilo_SelectedIndexChanged(object sender, System.EventArgs e){
			
			// A style that fails to load puts the combo back on the board's style, whose
			// elements are loaded again, so the two never disagree.
			if(añadirImagenes(comboEstilo.Text))
				añadirDatos();	
			else
				comboEstilo.SelectedIndex=Tipos.Tablero.tipoEstilo;
				
			// Runs even after a failed load; elementos is then unchanged, so the thumbnails keep
			// the previous set.
			colocarImagenes();
			// Redraws the colour samples with the ArribaDcha icon of the set now in elementos.
			botonesMuestra();			

		}		
		
		/// <summary>
		/// Cuando se selecciona un elemento de la lista diseños,
		/// abrimos un diálogo nuevo indicando el estilo, la posición en la ventana general,
		/// la imagen a disñar y el color de las letras </summary>
		/// <param name="sender">La zona de texo</param>
		/// <param name="e">Evento</param>
		private void listaEstilo_SelectedIndexChanged(object sender, System.EventArgs e){
		
			// SelectedIndex picks the action key from listaAcciones. It becomes -1 when
			// Items.Clear() runs in añadirDatos, and then there is no cell to design.
			if(listaEstilo.SelectedIndex<0)
				return;
			// The cell designer receives this form, the action key, the style name shown in the
			// combo, the working icon set and the row's ToString() text.
			DiseñoCelda diseño=new DiseñoCelda(this, 
												listaAcciones[listaEstilo.SelectedIndex],
												comboEstilo.Text,elementos, 
												listaEstilo.Items[listaEstilo.SelectedIndex].ToString());
			// Kept out of the taskbar; ShowDialog blocks until it closes. Since the row stays
			// selected, picking the same row again raises no new SelectedIndexChanged.
			diseño.ShowInTaskbar=false;
			diseño.ShowDialog();	
			// A form shown with ShowDialog is not disposed on close, so it is released here.
			diseño.Dispose();

		}

		/// <summary>
		/// Cuando se selecciona el botón de "Diseño avanzado", abrimos un diálogo con información
		/// sobre el color y el tamaño de las imágenes y las letras</summary>
		/// <param name="sender">La zona de texo</param>
		/// <param name="e">Evento</param>
		private void diseñoAvanzado_Click(object sender, System.EventArgs e){

			// The advanced dialog also gets this form and runs modally.
			DiseñoAvanzado diseña=new DiseñoAvanzado(this);
			diseña.ShowInTaskbar=false;
			diseña.ShowDialog();
			// Released here for the same reason as the cell designer.
			diseña.Dispose();

		}
				
		/// <summary>
		/// Escucha del botón aceptar
		/// </summary>
		/// <param name="sender">Botón</param>
		/// <param name="e">Evento</param>
		public void aceptar_Click(object sender, System.EventArgs e){
						
			//Asignamos los valors al objeto y su apariencia y cerramos el diálogo
			GuardarValores();
			// GuardarValores runs first, then a DiseñoAvanzado is built for this form but never
			// shown, and its accept handler runs with null arguments on the values it starts with.
			DiseñoAvanzado d=new DiseñoAvanzado(this);
			d.Visible=false;
			d.aceptar_Click(null,null);
			d.Close();	
			// If a sweep is running it is reset.
			if(Funcion.Barrido.barriendo){
				Funcion.Barrido.resetBarrido();
			}	
			// Closing here ends the ShowDialog call made by whoever opened this form.
			this.Close();		
		}
		
		/// <summary>
		/// Escucha del botón cancelar
		/// </summary>
		/// <param name="sender">Botón</param>
		/// <param name="e">Evento</param>
		private void cancelar_Click(object sender, System.EventArgs e){
				
			// GuardarValores is not called, so the pending style, size, sound and colours are not
			// written to Tipos.Tablero.
			this.Close();		
		}

		/// <summary>
		/// Método para cargar los valores actuales del diseño
		/// en nuevo diseño
		/// </summary>
		private void CargarValores(){
		
			//Movimientos
			parada.Checked=(Tipos.Tablero.parada==null) ? false:true;			
			// Each action box is checked exactly when the matching Tipos.Tablero member is not
			// null.
			arribaDerecha.Checked=(Tipos.Tablero.arribaDerecha==null) ? false:true;
			abajoIzquierda.Checked=(Tipos.Tablero.abajoIzquierda==null) ? false:true;
			abajoDerecha.Checked=(Tipos.Tablero.abajoDerecha==null) ? false:true;
			arribaIzquierda.Checked=(Tipos.Tablero.arribaIzquierda==null) ? false:true;
			arriba.Checked=(Tipos.Tablero.arriba==null) ? false:true;
			abajo.Checked=(Tipos.Tablero.abajo==null) ? false:true;
			derecha.Checked=(Tipos.Tablero.derecha==null) ? false:true;
			izquierda.Checked=(Tipos.Tablero.izquierda==null) ? false:true;
		
			//Selecciones
			arrastre.Checked=(Tipos.Tablero.arrastre==null) ? false:true;			
			// The selection actions follow the same null test.
			dobleClic.Checked=(Tipos.Tablero.dobleClic==null) ? false:true;
			clicDerecho.Checked=(Tipos.Tablero.clicDerecho==null) ? false:true;
			clicMedio.Checked=(Tipos.Tablero.clicMedio==null) ? false:true;
			// The left click box is checked only if Tipos.Tablero.clicIzquierdo is set, overriding
			// its designer default of checked.
			clicIzquierdo.Checked=(Tipos.Tablero.clicIzquierdo==null) ? false:true;
					
			//Tipo de w botones		
			if(Tipos.Tablero.tipoTablero==Tipos.Tablero.T_CUADRICULA)
				cuadricula.Checked=true;
			else if(Tipos.Tablero.tipoTablero==Tipos.Tablero.T_SOLOBOTON)
				soloBoton.Checked=true;
			else if(Tipos.Tablero.tipoTablero==Tipos.Tablero.T_HORIZONTAL)
				horizontal.Checked=true;
			else if(Tipos.Tablero.tipoTablero==Tipos.Tablero.T_VERTICAL)
				vertical.Checked=true;
			
			//Tamaño de los botones
			checkSimetria.Checked=false;			
			// The box is unchecked first so that loading the saved sizes does not trigger the
			// proportional handlers. The ratio taken here from the designer's 10 by 10 is replaced
			// when the box is checked again.
			relacion=(float)(altoBoton.Value/anchoBoton.Value);			
			// The saved sizes must lie between 10 and 300, or NumericUpDown.Value throws
			// ArgumentOutOfRangeException.
			altoBoton.Value=Tipos.Tablero.altoBoton;
			anchoBoton.Value=Tipos.Tablero.anchoBoton;
			// Checking the box again runs checkSimetria_CheckedChanged, which stores the saved
			// proportion; for example 60 high and 40 wide gives relacion 1.5.
			checkSimetria.Checked=true;
			
			//Silencio
			if(Tipos.Tablero.sonido)
				checkSonido.Checked=false;
			else
				checkSonido.Checked=true;
			
			//Imágenes y sus colores
			colorFondo=Tipos.Tablero.colorBot;
			// Both pending colours start from the saved ones, so botonesMuestra and GuardarValores
			// use the current colours until a dialog changes them.
			colorBarr=Tipos.Tablero.colorB;

		}

		/// <summary>
		/// Guardar los valores seleccionados en el objeto
		/// </summary>
		public void GuardarValores(){
			
			// The combo's index is saved as the style code, which is why its item order must match
			// the E_ constants.
			Tipos.Tablero.tipoEstilo=comboEstilo.SelectedIndex;
			Tipos.Tablero.elementos=elementos;
			// When the user style is kept, the working set also becomes the stored user set.
			if(Tipos.Tablero.tipoEstilo==Tipos.Tablero.E_USUARIO)
				Tipos.Tablero.elemUsuario=Tipos.Tablero.elementos;
			
			//Silencio			
			if(checkSonido.Checked)
				Tipos.Tablero.sonido=false;
			else
				Tipos.Tablero.sonido=true;
			
			//Tamaño de los botones
			Tipos.Tablero.altoBoton=(int)altoBoton.Value;
			// The values are whole multiples of the increment only if they were typed that way;
			// the cast drops any fraction.
			Tipos.Tablero.anchoBoton=(int)anchoBoton.Value;	

			//Fondos del objeto
			Tipos.Tablero.colorBot=colorFondo;
			// The main board surface takes the board colour at once.
			Tipos.Tablero.ppal.BackColor=Tipos.Tablero.colorBot;
			Tipos.Tablero.colorB=colorBarr;
			// The active element takes the sweep colour at once.
			Tipos.Tablero.activo.BackColor=Tipos.Tablero.colorB;
			// Every button in the board's collection is repainted with the board colour.
			foreach(Tipos.MiBoton boton in Tipos.Tablero.coleccion)
				boton.BackColor=Tipos.Tablero.colorBot;	
		}
		
		/// <summary>
		/// Colocar las imágenes de la página inicio de movimiento
		/// y la página inicio de selección
		/// </summary>
		private void colocarImagenes(){
			
			//iniciomovimiento
			parada.Image=Image.FromFile(elementos.Item("Parar").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			// Each icon is the file that elementos holds for that action key, shrunk to a 48 by 48
			// thumbnail. Image.FromFile throws if the file cannot be read, and here nothing
			// catches it.
			arribaDerecha.Image=Image.FromFile(elementos.Item("ArribaDcha").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			abajoIzquierda.Image=Image.FromFile(elementos.Item("AbajoIzda").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			abajoDerecha.Image=Image.FromFile(elementos.Item("AbajoDcha").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			arribaIzquierda.Image=Image.FromFile(elementos.Item("ArribaIzda").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			arriba.Image=Image.FromFile(elementos.Item("Arriba").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			abajo.Image=Image.FromFile(elementos.Item("Abajo").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			derecha.Image=Image.FromFile(elementos.Item("Derecha").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			izquierda.Image=Image.FromFile(elementos.Item("Izquierda").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);

			//inicioseleccion
			arrastre.Image=Image.FromFile(elementos.Item("Arrastrar").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			// The selection page's icons use the same keys as listaAcciones; the left click box
			// shows the "Clic" image.
			dobleClic.Image=Image.FromFile(elementos.Item("DobleClic").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			clicDerecho.Image=Image.FromFile(elementos.Item("ClicDerecho").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			clicMedio.Image=Image.FromFile(elementos.Item("ClicMedio").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
			clicIzquierdo.Image=Image.FromFile(elementos.Item("Clic").nombreImagen).GetThumbnailImage(48,48,null,IntPtr.Zero);
		}

		#endregion
	}	
}
