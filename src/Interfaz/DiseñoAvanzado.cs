using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Funcion;
using Tipos;
namespace Interfaz
{
	/// <summary>
	/// Descripción breve de DiseñoAvanzado.
	/// </summary>
	public class DiseñoAvanzado : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grupoBotones;
        private System.Windows.Forms.Panel panelOriginales;
        private MiEtiqueta MiEtiqueta1;
        private MiEtiqueta MiEtiqueta2;
		private MiEtiqueta MiEtiqueta3;
		private MiEtiqueta MiEtiqueta4;
		private MiEtiqueta MiEtiqueta5;
		private MiEtiqueta MiEtiqueta6;
		private MiEtiqueta MiEtiqueta7;
		private MiEtiqueta MiEtiqueta8;
		private MiEtiqueta MiEtiqueta9;
		private MiEtiqueta MiEtiqueta10;
		private MiEtiqueta MiEtiqueta11;
		private MiEtiqueta MiEtiqueta12;
		private MiEtiqueta MiEtiqueta13;
		private MiEtiqueta MiEtiqueta14;
		private System.Windows.Forms.GroupBox groupBoxTablero;
		private System.Windows.Forms.GroupBox groupBoxProp;
        private System.Windows.Forms.RadioButton radioHorizontal;
        private System.Windows.Forms.RadioButton radioVertical;
        private System.Windows.Forms.RadioButton radioCuadricula;
        private System.Windows.Forms.RadioButton radioSoloBoton;
        private Panel panel;
        public static Arrastre arrastre;
		/// <summary>
		/// This is a shared label whose text carries the name of the item being dragged. Its
		/// TextChanged event changes this form's cursor.
		/// </summary>
		public static Label chivato= new Label();		
		/// <summary>
		/// The values are kept in the same order as the members of the scheme, and each button's
		/// position is its index.
		/// </summary>
		private MiColeccion mc;//Guarda los valores en el mismo orden que los miembros del esquema
		private Diseño diseño;
		private Label labelCol;
		private Label labelFil;
		private Button ok;
		private Button aceptar;
		private Button cancelar;
		private NumericUpDown columnas;
		private NumericUpDown filas;
		private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private MisElementos conjunto;
		private int fil=0;
		private int col=0;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public DiseñoAvanzado(Diseño d)
		{
			// The design object must be set before cargarValores and crearCuadricula, because both
			// read its elements and options.
			diseño=d;
			// Necesario para admitir el Diseñador de Windows Forms
			InitializeComponent();

			ActualizarIdioma();			
			ActualizarTamaño();
			cargarValores();

			chivato.TextChanged+=new EventHandler(chivato_TextChanged);
			panelOriginales.MouseDown+=new MouseEventHandler(DiseñoAvanzado_MouseDown);
			// The handler is attached to both the panel and the form, so a click on either one
			// ends a pending drag.
			MouseDown+=new MouseEventHandler(DiseñoAvanzado_MouseDown);//Dos veces porque a veces no lo para todo
			crearCuadricula();
		}

		#region Destrucción de recursos
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// chivato is shared by every window: this one stops listening to it, a drag left
				// pending here ends, and the images that cargarValores loaded are released.
				chivato.TextChanged-=new EventHandler(chivato_TextChanged);
				arrastre=null;
				foreach(MiEtiqueta eti in panelOriginales.Controls)
					eti.Image.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grupoBotones = new System.Windows.Forms.GroupBox();
            this.panelOriginales = new System.Windows.Forms.Panel();
            this.MiEtiqueta14 = new MiEtiqueta();
            this.MiEtiqueta13 = new MiEtiqueta();
            this.MiEtiqueta12 = new MiEtiqueta();
            this.MiEtiqueta11 = new MiEtiqueta();
            this.MiEtiqueta10 = new MiEtiqueta();
            this.MiEtiqueta9 = new MiEtiqueta();
            this.MiEtiqueta8 = new MiEtiqueta();
            this.MiEtiqueta7 = new MiEtiqueta();
            this.MiEtiqueta6 = new MiEtiqueta();
            this.MiEtiqueta5 = new MiEtiqueta();
            this.MiEtiqueta4 = new MiEtiqueta();
            this.MiEtiqueta3 = new MiEtiqueta();
            this.MiEtiqueta2 = new MiEtiqueta();
            this.MiEtiqueta1 = new MiEtiqueta();
            this.panel = new System.Windows.Forms.Panel();
            this.ok = new System.Windows.Forms.Button();
            this.labelCol = new System.Windows.Forms.Label();
            this.labelFil = new System.Windows.Forms.Label();
            this.aceptar = new System.Windows.Forms.Button();
            this.cancelar = new System.Windows.Forms.Button();
            this.groupBoxProp = new System.Windows.Forms.GroupBox();
            this.filas = new System.Windows.Forms.NumericUpDown();
            this.columnas = new System.Windows.Forms.NumericUpDown();
            this.radioSoloBoton = new System.Windows.Forms.RadioButton();
            this.radioCuadricula = new System.Windows.Forms.RadioButton();
            this.radioVertical = new System.Windows.Forms.RadioButton();
            this.radioHorizontal = new System.Windows.Forms.RadioButton();
            this.groupBoxTablero = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grupoBotones.SuspendLayout();
            this.panelOriginales.SuspendLayout();
            this.groupBoxProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnas)).BeginInit();
            this.groupBoxTablero.SuspendLayout();
            this.SuspendLayout();
            // 
            // grupoBotones
            // 
            this.grupoBotones.Controls.Add(this.panelOriginales);
            this.grupoBotones.Location = new System.Drawing.Point(15, 15);
            this.grupoBotones.Name = "grupoBotones";
            this.grupoBotones.Size = new System.Drawing.Size(569, 144);
            this.grupoBotones.TabIndex = 0;
            this.grupoBotones.TabStop = false;
            this.grupoBotones.Text = "Movimientos y acciones";
            // 
            // panelOriginales
            // 
            this.panelOriginales.Controls.Add(this.MiEtiqueta14);
            this.panelOriginales.Controls.Add(this.MiEtiqueta13);
            this.panelOriginales.Controls.Add(this.MiEtiqueta12);
            this.panelOriginales.Controls.Add(this.MiEtiqueta11);
            this.panelOriginales.Controls.Add(this.MiEtiqueta10);
            this.panelOriginales.Controls.Add(this.MiEtiqueta9);
            this.panelOriginales.Controls.Add(this.MiEtiqueta8);
            this.panelOriginales.Controls.Add(this.MiEtiqueta7);
            this.panelOriginales.Controls.Add(this.MiEtiqueta6);
            this.panelOriginales.Controls.Add(this.MiEtiqueta5);
            this.panelOriginales.Controls.Add(this.MiEtiqueta4);
            this.panelOriginales.Controls.Add(this.MiEtiqueta3);
            this.panelOriginales.Controls.Add(this.MiEtiqueta2);
            this.panelOriginales.Controls.Add(this.MiEtiqueta1);
            this.panelOriginales.Location = new System.Drawing.Point(8, 16);
            this.panelOriginales.Name = "panelOriginales";
            this.panelOriginales.Size = new System.Drawing.Size(552, 120);
            this.panelOriginales.TabIndex = 17;
            // 
            // MiEtiqueta14
            // 
            this.MiEtiqueta14.Location = new System.Drawing.Point(496, 64);
            this.MiEtiqueta14.Name = "MiEtiqueta14";
            this.MiEtiqueta14.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta14.TabIndex = 13;
            this.toolTip1.SetToolTip(this.MiEtiqueta14, "Arrastrar");
            // 
            // MiEtiqueta13
            // 
            this.MiEtiqueta13.Location = new System.Drawing.Point(424, 64);
            this.MiEtiqueta13.Name = "MiEtiqueta13";
            this.MiEtiqueta13.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta13.TabIndex = 12;
            this.toolTip1.SetToolTip(this.MiEtiqueta13, "Doble clic");
            // 
            // MiEtiqueta12
            // 
            this.MiEtiqueta12.Location = new System.Drawing.Point(352, 64);
            this.MiEtiqueta12.Name = "MiEtiqueta12";
            this.MiEtiqueta12.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta12.TabIndex = 11;
            this.toolTip1.SetToolTip(this.MiEtiqueta12, "Clic derecho");
            // 
            // MiEtiqueta11
            // 
            this.MiEtiqueta11.Location = new System.Drawing.Point(280, 64);
            this.MiEtiqueta11.Name = "MiEtiqueta11";
            this.MiEtiqueta11.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta11.TabIndex = 10;
            this.toolTip1.SetToolTip(this.MiEtiqueta11, "Clic medio");
            // 
            // MiEtiqueta10
            // 
            this.MiEtiqueta10.Location = new System.Drawing.Point(216, 64);
            this.MiEtiqueta10.Name = "MiEtiqueta10";
            this.MiEtiqueta10.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta10.TabIndex = 9;
            this.toolTip1.SetToolTip(this.MiEtiqueta10, "Clic izquierdo");
            // 
            // MiEtiqueta9
            // 
            this.MiEtiqueta9.Location = new System.Drawing.Point(72, 64);
            this.MiEtiqueta9.Name = "MiEtiqueta9";
            this.MiEtiqueta9.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta9.TabIndex = 8;
            this.toolTip1.SetToolTip(this.MiEtiqueta9, "Parar");
            // 
            // MiEtiqueta8
            // 
            this.MiEtiqueta8.Location = new System.Drawing.Point(496, 8);
            this.MiEtiqueta8.Name = "MiEtiqueta8";
            this.MiEtiqueta8.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta8.TabIndex = 7;
            this.toolTip1.SetToolTip(this.MiEtiqueta8, "Arriba a la derecha");
            // 
            // MiEtiqueta7
            // 
            this.MiEtiqueta7.Location = new System.Drawing.Point(424, 8);
            this.MiEtiqueta7.Name = "MiEtiqueta7";
            this.MiEtiqueta7.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta7.TabIndex = 6;
            this.toolTip1.SetToolTip(this.MiEtiqueta7, "Abajo a la izquierda");
            // 
            // MiEtiqueta6
            // 
            this.MiEtiqueta6.Location = new System.Drawing.Point(352, 8);
            this.MiEtiqueta6.Name = "MiEtiqueta6";
            this.MiEtiqueta6.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta6.TabIndex = 5;
            this.toolTip1.SetToolTip(this.MiEtiqueta6, "Abajo a la derecha");
            // 
            // MiEtiqueta5
            // 
            this.MiEtiqueta5.Location = new System.Drawing.Point(280, 8);
            this.MiEtiqueta5.Name = "MiEtiqueta5";
            this.MiEtiqueta5.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta5.TabIndex = 4;
            this.toolTip1.SetToolTip(this.MiEtiqueta5, "Arriba a la izquierda");
            // 
            // MiEtiqueta4
            // 
            this.MiEtiqueta4.Location = new System.Drawing.Point(216, 8);
            this.MiEtiqueta4.Name = "MiEtiqueta4";
            this.MiEtiqueta4.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta4.TabIndex = 3;
            this.toolTip1.SetToolTip(this.MiEtiqueta4, "Derecha");
            // 
            // MiEtiqueta3
            // 
            this.MiEtiqueta3.Location = new System.Drawing.Point(144, 8);
            this.MiEtiqueta3.Name = "MiEtiqueta3";
            this.MiEtiqueta3.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta3.TabIndex = 2;
            this.toolTip1.SetToolTip(this.MiEtiqueta3, "Izquierda");
            // 
            // MiEtiqueta2
            // 
            this.MiEtiqueta2.Location = new System.Drawing.Point(72, 8);
            this.MiEtiqueta2.Name = "MiEtiqueta2";
            this.MiEtiqueta2.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.MiEtiqueta2, "Abajo");
            // 
            // MiEtiqueta1
            // 
            this.MiEtiqueta1.Location = new System.Drawing.Point(8, 8);
            this.MiEtiqueta1.Name = "MiEtiqueta1";
            this.MiEtiqueta1.Size = new System.Drawing.Size(50, 50);
            this.MiEtiqueta1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.MiEtiqueta1, "Arriba");
            // 
            // panel
            // 
            this.panel.Location = new System.Drawing.Point(8, 24);
            this.panel.Name = "panel";
            this.panel.TabIndex = 17;
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(16, 96);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(133, 23);
            this.ok.TabIndex = 30;
            this.ok.Text = "Redibujar Vista Previa";
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // labelCol
            // 
            this.labelCol.Location = new System.Drawing.Point(16, 32);
            this.labelCol.Name = "labelCol";
            this.labelCol.Size = new System.Drawing.Size(64, 23);
            this.labelCol.TabIndex = 21;
            this.labelCol.Text = "Columnas: ";
            // 
            // labelFil
            // 
            this.labelFil.Location = new System.Drawing.Point(16, 64);
            this.labelFil.Name = "labelFil";
            this.labelFil.Size = new System.Drawing.Size(48, 23);
            this.labelFil.TabIndex = 22;
            this.labelFil.Text = "Filas: ";
            // 
            // aceptar
            // 
            this.aceptar.Location = new System.Drawing.Point(15, 312);
            this.aceptar.Name = "aceptar";
            this.aceptar.TabIndex = 23;
            this.aceptar.Text = "Aceptar";
            this.aceptar.Click += new System.EventHandler(this.aceptar_Click);
            // 
            // cancelar
            // 
            this.cancelar.Location = new System.Drawing.Point(95, 312);
            this.cancelar.Name = "cancelar";
            this.cancelar.TabIndex = 24;
            this.cancelar.Text = "Cancelar";
            this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
            // 
            // groupBoxProp
            // 
            this.groupBoxProp.Controls.Add(this.filas);
            this.groupBoxProp.Controls.Add(this.columnas);
            this.groupBoxProp.Controls.Add(this.radioSoloBoton);
            this.groupBoxProp.Controls.Add(this.radioCuadricula);
            this.groupBoxProp.Controls.Add(this.radioVertical);
            this.groupBoxProp.Controls.Add(this.radioHorizontal);
            this.groupBoxProp.Controls.Add(this.ok);
            this.groupBoxProp.Controls.Add(this.labelCol);
            this.groupBoxProp.Controls.Add(this.labelFil);
            this.groupBoxProp.Location = new System.Drawing.Point(15, 168);
            this.groupBoxProp.Name = "groupBoxProp";
            this.groupBoxProp.Size = new System.Drawing.Size(296, 128);
            this.groupBoxProp.TabIndex = 25;
            this.groupBoxProp.TabStop = false;
            this.groupBoxProp.Text = "Forma del tablero";
            // 
            // filas
            // 
            this.filas.Location = new System.Drawing.Point(96, 62);
            this.filas.Name = "filas";
            this.filas.Size = new System.Drawing.Size(42, 20);
            this.filas.TabIndex = 28;
            // 
            // columnas
            // 
            this.columnas.Location = new System.Drawing.Point(96, 31);
            this.columnas.Name = "columnas";
            this.columnas.Size = new System.Drawing.Size(42, 20);
            this.columnas.TabIndex = 27;
            // 
            // radioSoloBoton
            // 
            this.radioSoloBoton.Location = new System.Drawing.Point(168, 72);
            this.radioSoloBoton.Name = "radioSoloBoton";
            this.radioSoloBoton.TabIndex = 26;
            this.radioSoloBoton.Text = "Solo un botón";
            // 
            // radioCuadricula
            // 
            this.radioCuadricula.Location = new System.Drawing.Point(168, 56);
            this.radioCuadricula.Name = "radioCuadricula";
            this.radioCuadricula.TabIndex = 25;
            this.radioCuadricula.Text = "Cuadricula";
            // 
            // radioVertical
            // 
            this.radioVertical.Location = new System.Drawing.Point(168, 40);
            this.radioVertical.Name = "radioVertical";
            this.radioVertical.TabIndex = 24;
            this.radioVertical.Text = "Vertical";
            // 
            // radioHorizontal
            // 
            this.radioHorizontal.Location = new System.Drawing.Point(168, 24);
            this.radioHorizontal.Name = "radioHorizontal";
            this.radioHorizontal.TabIndex = 23;
            this.radioHorizontal.Text = "Horizontal";
            // 
            // groupBoxTablero
            // 
            this.groupBoxTablero.Controls.Add(this.panel);
            this.groupBoxTablero.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTablero.Location = new System.Drawing.Point(326, 168);
            this.groupBoxTablero.Name = "groupBoxTablero";
            this.groupBoxTablero.Size = new System.Drawing.Size(216, 136);
            this.groupBoxTablero.TabIndex = 26;
            this.groupBoxTablero.TabStop = false;
            this.groupBoxTablero.Text = "Vista previa";
            // 
            // DiseñoAvanzado
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(599, 342);
            this.Controls.Add(this.groupBoxTablero);
            this.Controls.Add(this.groupBoxProp);
            this.Controls.Add(this.cancelar);
            this.Controls.Add(this.aceptar);
            this.Controls.Add(this.grupoBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DiseñoAvanzado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Diseño Avanzado";
            this.TopMost = true;
            this.grupoBotones.ResumeLayout(false);
            this.panelOriginales.ResumeLayout(false);
            this.groupBoxProp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnas)).EndInit();
            this.groupBoxTablero.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		//Actualizar el idioma seleccionado por el usuario
		private void ActualizarIdioma()
		{
			grupoBotones.Text=Tipos.Tablero.Idiomas.GetString("strMovimientosAcciones", System.Threading.Thread.CurrentThread.CurrentCulture);
			ok.Text=Tipos.Tablero.Idiomas.GetString("strRedibujar", System.Threading.Thread.CurrentThread.CurrentCulture);
			labelCol.Text=Tipos.Tablero.Idiomas.GetString("strColumnas", System.Threading.Thread.CurrentThread.CurrentCulture);
			labelFil.Text=Tipos.Tablero.Idiomas.GetString("strFilas", System.Threading.Thread.CurrentThread.CurrentCulture);
			aceptar.Text=Tipos.Tablero.Idiomas.GetString("strAceptar", System.Threading.Thread.CurrentThread.CurrentCulture);
			cancelar.Text=Tipos.Tablero.Idiomas.GetString("strCancelar", System.Threading.Thread.CurrentThread.CurrentCulture);
			groupBoxProp.Text=Tipos.Tablero.Idiomas.GetString("strFormaTablero", System.Threading.Thread.CurrentThread.CurrentCulture);
			radioSoloBoton.Text=Tipos.Tablero.Idiomas.GetString("strSoloBoton", System.Threading.Thread.CurrentThread.CurrentCulture);
			radioCuadricula.Text=Tipos.Tablero.Idiomas.GetString("strCuadricula", System.Threading.Thread.CurrentThread.CurrentCulture);
			radioVertical.Text=Tipos.Tablero.Idiomas.GetString("strVertical", System.Threading.Thread.CurrentThread.CurrentCulture);
			radioHorizontal.Text=Tipos.Tablero.Idiomas.GetString("strHorizontal", System.Threading.Thread.CurrentThread.CurrentCulture);
			groupBoxTablero.Text=Tipos.Tablero.Idiomas.GetString("strVistaPrevia", System.Threading.Thread.CurrentThread.CurrentCulture);
			this.Text=Tipos.Tablero.Idiomas.GetString("strDisenoAvanzado", System.Threading.Thread.CurrentThread.CurrentCulture);
		
		}
		//Actualizar tamaño si el tamaño del monitor del usuario es pequeño
		private void ActualizarTamaño()
		{
			// Only the first screen in the list is measured. The window is shrunk to fit it and is
			// never enlarged.
			Screen actual=Screen.AllScreens[0];
			Rectangle tamScreen=actual.Bounds;
			if(this.Height>tamScreen.Height)
				this.Height=tamScreen.Height;
			if(this.Width>tamScreen.Width)
				this.Width=tamScreen.Width;
		}
		//Carga los nombres y las imagenes de los objetos
		private void cargarValores()
		{
			
			// Each source label gets the element name used as a key in diseño.elementos, and that
			// name is also used as the drag name. The key must exist, or reading nombreImagen will
			// fail.
			MiEtiqueta1.original=true;
			MiEtiqueta1.Name="Arriba";
			MiEtiqueta1.Image=Image.FromFile(diseño.elementos.Item("Arriba").nombreImagen);
			MiEtiqueta2.original=true;
			MiEtiqueta2.Name="Abajo";
			MiEtiqueta2.Image=Image.FromFile(diseño.elementos.Item("Abajo").nombreImagen);
			MiEtiqueta3.original=true;
			MiEtiqueta3.Name="Izquierda";
			MiEtiqueta3.Image=Image.FromFile(diseño.elementos.Item("Izquierda").nombreImagen);
			MiEtiqueta4.original=true;
			MiEtiqueta4.Name="Derecha";
			MiEtiqueta4.Image=Image.FromFile(diseño.elementos.Item("Derecha").nombreImagen);
			MiEtiqueta5.original=true;
			MiEtiqueta5.Name="ArribaIzda";
			MiEtiqueta5.Image=Image.FromFile(diseño.elementos.Item("ArribaIzda").nombreImagen);
			MiEtiqueta6.original=true;
			MiEtiqueta6.Name="AbajoDcha";
			MiEtiqueta6.Image=Image.FromFile(diseño.elementos.Item("AbajoDcha").nombreImagen);
			MiEtiqueta7.original=true;
			MiEtiqueta7.Name="AbajoIzda";
			MiEtiqueta7.Image=Image.FromFile(diseño.elementos.Item("AbajoIzda").nombreImagen);
			MiEtiqueta8.original=true;
			MiEtiqueta8.Name="ArribaDcha";
			MiEtiqueta8.Image=Image.FromFile(diseño.elementos.Item("ArribaDcha").nombreImagen);
			MiEtiqueta9.original=true;
			MiEtiqueta9.Name="Parar";
			MiEtiqueta9.Image=Image.FromFile(diseño.elementos.Item("Parar").nombreImagen);
			MiEtiqueta10.original=true;
			MiEtiqueta10.Name="Clic";
			MiEtiqueta10.Image=Image.FromFile(diseño.elementos.Item("Clic").nombreImagen);
			MiEtiqueta11.original=true;
			MiEtiqueta11.Name="ClicMedio";
			MiEtiqueta11.Image=Image.FromFile(diseño.elementos.Item("ClicMedio").nombreImagen);
			MiEtiqueta12.original=true;
			MiEtiqueta12.Name="ClicDerecho";
			MiEtiqueta12.Image=Image.FromFile(diseño.elementos.Item("ClicDerecho").nombreImagen);
			MiEtiqueta13.original=true;
			MiEtiqueta13.Name="DobleClic";
			MiEtiqueta13.Image=Image.FromFile(diseño.elementos.Item("DobleClic").nombreImagen);
			MiEtiqueta14.original=true;
			MiEtiqueta14.Name="Arrastrar";
			MiEtiqueta14.Image=Image.FromFile(diseño.elementos.Item("Arrastrar").nombreImagen);
		}
		//Al cambiar el valor de chivato cambia el cursor
		private void chivato_TextChanged(object sender, System.EventArgs e)
		{
			// The cursor file is chosen from the dragged name plus the style: tipoEstilo 0 uses
			// the blue set, and any other value uses the red set.
			if(Tipos.Tablero.NombreCorrecto(chivato.Text))
			{
				if(Tipos.Tablero.NombreCorrecto(chivato.Text))
					if(Tipos.Tablero.tipoEstilo==Tipos.Tablero.E_AZUL)
						this.Cursor=new Cursor(Application.StartupPath+"/Cursores/EstiloAzul/"+chivato.Text+"Azul.cur");
					else
						this.Cursor=new Cursor(Application.StartupPath+"/Cursores/EstiloRojo/"+chivato.Text+"Rojo.cur");
			}
			else
				this.Cursor=System.Windows.Forms.Cursors.Default;
		}
		//Cuando arrastras y sueltas un objeto en un lugar que no llega el drag&drop dejamos el cursor como estaba
		public static void DiseñoAvanzado_MouseDown(object sender, MouseEventArgs e)
		{
			// A drop that lands where drag and drop does not reach comes here. A dragged preview
			// cell is cleared and named "Nada", while original labels keep their image. Setting
			// chivato makes the cursor handler run again, and clearing arrastre ends the drag.
			if(arrastre!=null)
			{
				if(!arrastre.etiqueta.original)
				{
					arrastre.etiqueta.Image=null;
					arrastre.etiqueta.Name="Nada";
				}
				chivato.Text="no";
				arrastre=null;
			}
		}
		//Redibujar nuevo tablero con las modificaciones previas
		private void ok_Click(object sender, System.EventArgs e)
		{
			int i,j;

			// The set is rebuilt from the preview, so the buttons keep their dragged order when
			// the shape changes.
			conjunto.Clear();
			//Actualizar coleccion según haya cambiado la forma
			for(i=0;i<fil;i++)
				for(j=0;j<col;j++)
				{
					// The cells are read with the old fil and col, before the new values are
					// parsed, so the order the user made by dragging is kept. For example, with
					// col=4 the cell at row 1, column 2 is Controls[6]. Empty cells give no
					// Elemento and are left out.
					Elemento elemento=diseño.elementos.Item(this.panel.Controls[i*col+j].Name);
					if(elemento!=null)
						conjunto.Add(elemento);
				}

			// Keep the previous shape so a bad entry can be undone.
			int colA=col;
			int filA=fil;
			try
			{
				// Text that is not a number, or a size over a limit, goes to the catch block. That
				// block puts the previous fil and col back in the fields and leaves the preview
				// unchanged.
				col=int.Parse(this.columnas.Text);
				fil=int.Parse(this.filas.Text);
				// The board holds at most 28 buttons in all and 15 per row or column, so 15x2 is
				// rejected even though each side is within range. It needs a cell for every
				// chosen button too.
				if(col*fil<conjunto.Count)
					throw new Exception();
				if(col*fil>28)
					throw new Exception();//Max=28
				if(col>15)
					throw new Exception();//Max=15
				if(fil>15)
					throw new Exception();//Max=15
			}
			catch(Exception)
			{
				MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorCampos", System.Threading.Thread.CurrentThread.CurrentCulture), Tipos.Tablero.Idiomas.GetString("strAviso", System.Threading.Thread.CurrentThread.CurrentCulture));
				col=colA;
				this.columnas.Text=col.ToString();
				fil=filA;
				this.filas.Text=fil.ToString();
				return;
			}
			// The radio buttons must be updated before redibujarCuadricula, because
			// reorganizarPantalla picks its layout from whichever radio is checked.
			actualizarControlRadio(this.radioSoloBoton.Checked);
			redibujarCuadricula();
		}
		//Salir de la ventana
		private void cancelar_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		//Ok a la forma del tablero-> cerramos la ventana y guardamos los valores
		public void aceptar_Click(object sender, System.EventArgs e)
		{
			diseño.GuardarValores();
			mc=new MiColeccion();//Nueva coleccion
			// The position i of each preview cell becomes the button index on the saved board. A
			// cell with no image is stored as "Nada" at that index.
			for(int i=0;i<col*fil;i++)//Recogida de datos
			{
				MiEtiqueta eti=(MiEtiqueta)panel.Controls[i];
				if(eti.Image!=null)//Si hay imagen añadimos el correspondiente nombre asociado
				{
					Elemento aux=Tipos.Tablero.elementos.Item(eti.Name);
					mc.Add(new MiBoton(aux.nombre, i, aux.nombreImagen));
					
				}
				else//Sino "Nada"
					mc.Add(new MiBoton("Nada", i));
			}
			// Cargar receives the new collection and shape and redraws the main board.
			new Cargar(mc, fil, col, this.radioSoloBoton.Checked);//Cargamos los nuevos datos y redibujamos el formulario principal

			// A running sweep is restarted so it follows the new layout.
			if(Barrido.barriendo)//Si estaba barriendo se reinicia
				Barrido.resetBarrido();

			// The global shortcuts are refreshed from the same collection that was just loaded. An
			// action that is missing from the board is set to null.
			actualizarValores(mc);
			// This window closes first and then the design window that opened it.
			Close();//Cerramos las 2 ventanas
			diseño.Close();
		}
		//Crear la cuadricula inicial
		private void crearCuadricula()
		{
			inicializarConjunto();

			// The starting shape follows the option chosen in the previous design window:
			// vertical, grid, or else a single row.
			if(diseño.vertical.Checked)
			{
				fil=conjunto.Count;
				col=1;
			}
			else
				if(diseño.cuadricula.Checked)
					while(fil*col<conjunto.Count)
						if(fil==col)
							fil++;
						else
							col++;
			else
			{
				fil=1;
				col=conjunto.Count;
			}
			this.filas.Text=fil.ToString();
			this.columnas.Text=col.ToString();
			actualizarControlRadio(diseño.soloBoton.Checked);
			redibujarCuadricula();
		}
		//Cargamos todos los inicialmente mediante una coleccion de elementos con diferentes operaciones sobre ella
		private void inicializarConjunto()
		{
			conjunto=new Tipos.MisElementos();
			for(int j=0; j<Tipos.Tablero.coleccion.Count;j++)
				conjunto.Add(diseño.elementos.Item(Tipos.Tablero.coleccion.Item(j).Name));
			// Start from the current board's order and remove empty slots. Then each checked
			// action is added if it is missing, and appended at the end, while each unchecked
			// action is removed. Buttons already on the board keep their positions.
			conjunto.EliminarVacios();

			//Añadimos o eliminamos el elemento dependiendo si esta o no marcado
			if(diseño.parada.Checked)
			{
				if(!(conjunto.Existe("Parar")))
					conjunto.Add(new Tipos.Elemento("Parar", diseño.elementos.Item("Parar").nombreImagen));
			}
			else
				if(conjunto.Existe("Parar"))
					conjunto.Eliminar("Parar");

			if(diseño.clicIzquierdo.Checked)
			{
				if(!(conjunto.Existe("Clic")))
					conjunto.Add(new Tipos.Elemento("Clic", diseño.elementos.Item("Clic").nombreImagen));
			}
			else
				if(conjunto.Existe("Clic"))
					conjunto.Eliminar("Clic");

			if(diseño.arriba.Checked)
			{
				if(!(conjunto.Existe("Arriba")))
					conjunto.Add(new Tipos.Elemento("Arriba", diseño.elementos.Item("Arriba").nombreImagen));
			}
			else
				if(conjunto.Existe("Arriba"))
					conjunto.Eliminar("Arriba");

			if(diseño.abajo.Checked)
			{
				if(!(conjunto.Existe("Abajo")))
					conjunto.Add(new Tipos.Elemento("Abajo", diseño.elementos.Item("Abajo").nombreImagen));
			}
			else
				if(conjunto.Existe("Abajo"))
					conjunto.Eliminar("Abajo");

			if(diseño.izquierda.Checked)
			{
				if(!(conjunto.Existe("Izquierda")))
					conjunto.Add(new Tipos.Elemento("Izquierda", diseño.elementos.Item("Izquierda").nombreImagen));
			}
			else
				if(conjunto.Existe("Izquierda"))
					conjunto.Eliminar("Izquierda");

			if(diseño.derecha.Checked)
			{
				if(!(conjunto.Existe("Derecha")))
					conjunto.Add(new Tipos.Elemento("Derecha", diseño.elementos.Item("Derecha").nombreImagen));
			}
			else
				if(conjunto.Existe("Derecha"))
					conjunto.Eliminar("Derecha");

			if(diseño.arribaIzquierda.Checked)
			{
				if(!(conjunto.Existe("ArribaIzda")))
					conjunto.Add(new Tipos.Elemento("ArribaIzda", diseño.elementos.Item("ArribaIzda").nombreImagen));
			}
			else
				if(conjunto.Existe("ArribaIzda"))
					conjunto.Eliminar("ArribaIzda");

			if(diseño.abajoDerecha.Checked)
			{
				if(!(conjunto.Existe("AbajoDcha")))
					conjunto.Add(new Tipos.Elemento("AbajoDcha", diseño.elementos.Item("AbajoDcha").nombreImagen));
			}
			else
				if(conjunto.Existe("AbajoDcha"))
					conjunto.Eliminar("AbajoDcha");

			if(diseño.arribaDerecha.Checked)
			{
				if(!(conjunto.Existe("ArribaDcha")))
					conjunto.Add(new Tipos.Elemento("ArribaDcha", diseño.elementos.Item("ArribaDcha").nombreImagen));
			}
			else
				if(conjunto.Existe("ArribaDcha"))
					conjunto.Eliminar("ArribaDcha");

			if(diseño.abajoIzquierda.Checked)
			{
				if(!(conjunto.Existe("AbajoIzda")))
					conjunto.Add(new Tipos.Elemento("AbajoIzda", diseño.elementos.Item("AbajoIzda").nombreImagen));
			}
			else
				if(conjunto.Existe("AbajoIzda"))
					conjunto.Eliminar("AbajoIzda");

			if(diseño.dobleClic.Checked)
			{
				if(!(conjunto.Existe("DobleClic")))
					conjunto.Add(new Tipos.Elemento("DobleClic", diseño.elementos.Item("DobleClic").nombreImagen));
			}
			else
				if(conjunto.Existe("DobleClic"))
					conjunto.Eliminar("DobleClic");

			if(diseño.arrastre.Checked)
			{
				if(!(conjunto.Existe("Arrastrar")))
					conjunto.Add(new Tipos.Elemento("Arrastrar", diseño.elementos.Item("Arrastrar").nombreImagen));
			}
			else
				if(conjunto.Existe("Arrastrar"))
					conjunto.Eliminar("Arrastrar");

			if(diseño.clicDerecho.Checked)
			{
				if(!(conjunto.Existe("ClicDerecho")))
					conjunto.Add(new Tipos.Elemento("ClicDerecho", diseño.elementos.Item("ClicDerecho").nombreImagen));
			}
			else
				if(conjunto.Existe("ClicDerecho"))
					conjunto.Eliminar("ClicDerecho");

			if(diseño.clicMedio.Checked)
			{
				if(!(conjunto.Existe("ClicMedio")))
					conjunto.Add(new Tipos.Elemento("ClicMedio", diseño.elementos.Item("ClicMedio").nombreImagen));
			}
			else
				if(conjunto.Existe("ClicMedio"))
					conjunto.Eliminar("ClicMedio");
		}
		//Actualizar radiobuttons de la forma según las filas y columnas elegidos
		private void actualizarControlRadio(bool soloBoton)
		{
			// The row check comes first, so a 1x1 board counts as horizontal and can still be
			// marked as a single button. Only the radio that matches the shape is enabled, so the
			// user cannot pick a form that contradicts fil and col.
			if(fil==1)
			{
				if(soloBoton)
					this.radioSoloBoton.Checked=true;
				else
					this.radioHorizontal.Checked=true;
				this.radioSoloBoton.Enabled=true;
				this.radioHorizontal.Enabled=true;
				this.radioVertical.Enabled=false;
				this.radioCuadricula.Enabled=false;
			}
			else
				if(col==1)
			{
				this.radioVertical.Checked=true;
				this.radioSoloBoton.Enabled=false;
				this.radioHorizontal.Enabled=false;
				this.radioVertical.Enabled=true;
				this.radioCuadricula.Enabled=false;
			}
				else
			{
				this.radioCuadricula.Checked=true;
				this.radioSoloBoton.Enabled=false;
				this.radioHorizontal.Enabled=false;
				this.radioVertical.Enabled=false;
				this.radioCuadricula.Enabled=true;
			}
		}
		//Crear la vista previa del tablero
		private void redibujarCuadricula()
		{
			this.panel.Controls.Clear();
			for(int i=0;i<fil;i++)
				for(int j=0; j<col; j++)
				{
					// Preview cells are made non-original so they accept drops. The source labels
					// in panelOriginales are marked original in cargarValores, so dragging from
					// them never clears them.
					MiEtiqueta eti= new MiEtiqueta(false);//Hacer la no original para que me deje capturar los eventos de drag&drop
					
					eti.BackColor=Tipos.Tablero.colorBot;
					eti.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
					// Each cell is 50x50 pixels, so cell (i, j) sits at (50*j, 50*i) and its index
					// is i*col+j. ok_Click and aceptar_Click read the cells back using this index.
					eti.Location=new System.Drawing.Point(50*j,50*i);
					eti.Size=new System.Drawing.Size(50,50);
					eti.TabIndex=(i*col)+j;
					// Cells beyond the number of elements stay without an image. aceptar_Click
					// saves them as "Nada".
					if((i*col)+j<conjunto.Count)//Recorrer conjunto para saber que imagen poner sino nada
					{
						eti.Image=conjunto.Item((i*col)+j).Imagen;	
						eti.Name=conjunto.Item((i*col)+j).nombre;
					}
					else
						eti.Name="Eti"+i*col+j;
					this.panel.Controls.Add(eti);//añadirlo al contenedor
				}
				
			this.panel.Size=new Size(50*(col),50*(fil));
			
			// With zero rows or columns the panel is empty, so the preview box goes back to its
			// designer position and size instead of being fitted.
			if(col*fil==0)
			{
				groupBoxTablero.Location=new Point(326,168);
				groupBoxTablero.Size=new Size(216,126);
			}
			else
				reorganizarPantalla();
		}
		//Redimensiona todo componente de la ventana dependiendo de las nuevas dimensiones de la ventana. Casi 1 por cada forma de diseño
		private void reorganizarPantalla()
		{
			// Vertical puts the preview to the right of the buttons group. Grid puts it beside the
			// shape group. Horizontal puts it below everything. In each case the window grows to
			// fit the preview, and the designer width is the minimum.
			if(this.radioVertical.Checked)
			{
				groupBoxTablero.Size=new Size(100,this.panel.Size.Height+36);
				this.panel.Location=new Point(25,this.panel.Location.Y);
				groupBoxTablero.Location=new Point(599,15);

				if(grupoBotones.Height+15+groupBoxProp.Height+15+aceptar.Height>groupBoxTablero.Height)
					this.Size=new Size(15+grupoBotones.Width+15+groupBoxTablero.Width+15, 15+grupoBotones.Height+15+groupBoxProp.Height+15+aceptar.Height+15+30);
				else
					this.Size=new Size(15+grupoBotones.Width+15+groupBoxTablero.Width+15, groupBoxTablero.Height+30+30);
			}
			else if (this.radioCuadricula.Checked)
			{
				groupBoxTablero.Location=new Point(326,168);
				this.panel.Location=new Point(8,24);
				groupBoxTablero.Size=new Size(this.panel.Width+16,this.panel.Height+36);
				if(15+groupBoxProp.Width+15+groupBoxTablero.Width+15>607)
					this.Size=new Size(15+groupBoxProp.Width+15+groupBoxTablero.Width+15, this.Height);
				else
					this.Size=new Size(607, this.Height);

				if(groupBoxProp.Height+aceptar.Height+15>groupBoxTablero.Height)
					this.Size=new Size(this.Width, 15+grupoBotones.Height+15+groupBoxProp.Height+15+aceptar.Height+15+30);
				else
					this.Size=new Size(this.Width, 15+grupoBotones.Height+15+groupBoxTablero.Height+15+30);
			}
			else
			{
				groupBoxTablero.Location=new Point(15,317);
				this.panel.Location=new Point(8,24);
				groupBoxTablero.Size=new Size(this.panel.Width+16,this.panel.Height+36);

				if(groupBoxTablero.Width+30>599)
					this.Size=new Size(groupBoxTablero.Width+30, grupoBotones.Height+groupBoxProp.Height+groupBoxTablero.Height+aceptar.Height+60+40);
				else
					this.Size=new Size(609, grupoBotones.Height+groupBoxProp.Height+groupBoxTablero.Height+aceptar.Height+60+40);
			}
			// The accept and cancel buttons are pinned 65 pixels above the new bottom edge,
			// whatever the layout.
			aceptar.Location=new Point(aceptar.Location.X, this.Size.Height-65);
			cancelar.Location=new Point(cancelar.Location.X, this.Size.Height-65);
		}
		//Actualizamos los valores globales después de guardarlo en la ventana previa de diseño de teclado
		private void actualizarValores(MiColeccion mc)
		{
			if(mc.Existe("Parar"))
				Tipos.Tablero.parada=mc.Item("Parar");
			else
				Tipos.Tablero.parada=null;

			if(mc.Existe("Clic"))
				Tipos.Tablero.clicIzquierdo=mc.Item("Clic");
			else
				Tipos.Tablero.clicIzquierdo=null;

			if(mc.Existe("Arriba"))
				Tipos.Tablero.arriba=mc.Item("Arriba");
			else
				Tipos.Tablero.arriba=null;

			if(mc.Existe("Abajo"))
				Tipos.Tablero.abajo=mc.Item("Abajo");
			else
				Tipos.Tablero.abajo=null;

			if(mc.Existe("Izquierda"))
				Tipos.Tablero.izquierda=mc.Item("Izquierda");
			else
				Tipos.Tablero.izquierda=null;

			if(mc.Existe("Derecha"))
				Tipos.Tablero.derecha=mc.Item("Derecha");
			else
				Tipos.Tablero.derecha=null;

			if(mc.Existe("ArribaIzda"))
				Tipos.Tablero.arribaIzquierda=mc.Item("ArribaIzda");
			else
				Tipos.Tablero.arribaIzquierda=null;

			if(mc.Existe("AbajoDcha"))
				Tipos.Tablero.abajoDerecha=mc.Item("AbajoDcha");
			else
				Tipos.Tablero.abajoDerecha=null;

			if(mc.Existe("ArribaDcha"))
				Tipos.Tablero.arribaDerecha=mc.Item("ArribaDcha");
			else
				Tipos.Tablero.arribaDerecha=null;

			if(mc.Existe("AbajoIzda"))
				Tipos.Tablero.abajoIzquierda=mc.Item("AbajoIzda");
			else
				Tipos.Tablero.abajoIzquierda=null;

			if(mc.Existe("DobleClic"))
				Tipos.Tablero.dobleClic=mc.Item("DobleClic");
			else
				Tipos.Tablero.dobleClic=null;

			if(mc.Existe("Arrastrar"))
				Tipos.Tablero.arrastre=mc.Item("Arrastrar");
			else
				Tipos.Tablero.arrastre=null;

			if(mc.Existe("ClicDerecho"))
				Tipos.Tablero.clicDerecho=mc.Item("ClicDerecho");
			else
				Tipos.Tablero.clicDerecho=null;

			if(mc.Existe("ClicMedio"))
				Tipos.Tablero.clicMedio=mc.Item("ClicMedio");
			else
				Tipos.Tablero.clicMedio=null;
		}
	}
}
