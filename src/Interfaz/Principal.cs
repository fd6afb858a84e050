/*
 * Main window of a board of buttons, with a menu to start and stop scanning, pick the input driver
 * (mouse click, keyboard or sound), switch language, and open or save a board as XML. The
 * constructor builds the menu, publishes the form through the static Tipos.Tablero.ppal, and
 * restores the last board from _Data/_last.xml, falling back to the system defaults. It then
 * connects and toggles scanning on. Board state lives in static Tipos.Tablero fields, and the
 * three static drivers are shared, so each mode handler disposes all of them before creating its
 * own. Dispose saves that state back to _last.xml before releasing the connection, drivers and
 * server.
 */
namespace Interfaz
{
	/// <summary>
	/// Resumen de Principal.
	/// </summary>
	public class Principal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu menuPpal;
		private System.Windows.Forms.MenuItem menu;
		/// <summary>
		/// Public, like barra and manejo, so code holding the form through Tipos.Tablero.ppal can
		/// read or change these items.
		/// </summary>
		public System.Windows.Forms.MenuItem barrido;
		private System.Windows.Forms.MenuItem diseño;
		private System.Windows.Forms.MenuItem configuracion;
		public System.Windows.Forms.MenuItem barra;
		public System.Windows.Forms.MenuItem manejo;
		private System.Windows.Forms.MenuItem salir;
		private System.Windows.Forms.MenuItem abrirTablero;
		private System.Windows.Forms.MenuItem guardarTablero;
		private System.Windows.Forms.MenuItem enter;
		private System.Windows.Forms.MenuItem raton;
		private System.Windows.Forms.MenuItem sonido;
		private System.Windows.Forms.MenuItem idioma;
		private System.Windows.Forms.MenuItem castellano;
		private System.Windows.Forms.MenuItem ingles;
		private System.Windows.Forms.MenuItem ayuda;
		private System.Windows.Forms.MenuItem acercaDe;
		/// <summary>
		/// Static input drivers: a mode switch disposes whichever exist and creates only the one
		/// for the chosen mode.
		/// </summary>
		static Driver_Clic.Driver_Clic dc;
		static Driver_Teclado.Driver_Teclado dt;
		static Driver_Sonido.Parametros ds;
		static Servidor.Servidor servidor;
		/// <summary>
		/// Punto de entrada principal de la aplicación.
		/// </summary>
		[System.STAThread]
		static void Main() {
			// Runs the message loop until the form closes, and closing ends in Dispose below.
			System.Windows.Forms.Application.Run(new Principal());
		}

		// Liberar los recursos utilizados
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Saving comes first, while the board and its buttons still exist. It runs on every call,
		/// whatever the value of disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			
			//Si se cierra la aplicación forzadamente guardamos configuración.
			GuardarUltimaConfiguracion();

			if( disposing && (components != null) ) components.Dispose();

			// Scanning is stopped before the connection and drivers it may use are released.
			Funcion.Barrido.pararBarrido();

			// Stop and Desconectar run only when Conexion reports a live connection.
			if(Manejo.Conexion.conectado){
				//Paramos la eventHandle y cerramos la coonexión.
				Manejo.Conexion.Parar();
				Manejo.Conexion.Desconectar();
			}

			//Cerramos los dispositivos usados.
			if (dc != null) dc.Dispose();			
			if (dt != null) dt.Dispose();	
			if (ds != null) ds.Dispose();
			if (servidor != null) servidor.Dispose();

			// The base form is released last, after everything that may still refer to it.
			base.Dispose( disposing );
		}


		private System.Diagnostics.Process ProIden = new System.Diagnostics.Process();
		public Principal()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			servidor=new Servidor.Servidor();
			InitializeComponent();

			
			// Needs the menu items built by InitializeComponent, so it cannot move above it.
			ActualizarIdioma();
			Tipos.Tablero.ppal = this;
			// Runs before the connection attempt, so a missing or bad _last.xml is reported before
			// any connection warning.
			CargarConfiguracionDefecto();
			//Al ser el barrido el principal driver de entrada, comprobamos la conexión se ha efectuado y damos los
			//correspondientes avisos en caso contrario.

			if (!Manejo.Conexion.Conectar())
				barrido.Enabled=false;
			else{
				// A failed Conectar only disables scanning silently, while a connection that fails
				// to identify also shows a warning.
				if(!Manejo.Conexion.Identificarse())
				{
					System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorNoConexion",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
					barrido.Enabled=false;
				}
			}
			//Siempre iniciamos el barrido.
			barrido_Click(null,null);
		}

		#region "Diseño del nuevo formulario"

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// su contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Principal));
			this.menuPpal = new System.Windows.Forms.MainMenu();
			this.menu = new System.Windows.Forms.MenuItem();
			this.barrido = new System.Windows.Forms.MenuItem();
			this.diseño = new System.Windows.Forms.MenuItem();
			this.configuracion = new System.Windows.Forms.MenuItem();
			this.barra = new System.Windows.Forms.MenuItem();
			this.manejo = new System.Windows.Forms.MenuItem();
			this.enter = new System.Windows.Forms.MenuItem();
			this.raton = new System.Windows.Forms.MenuItem();
			this.sonido = new System.Windows.Forms.MenuItem();
			this.idioma = new System.Windows.Forms.MenuItem();
			this.castellano = new System.Windows.Forms.MenuItem();
			this.ingles = new System.Windows.Forms.MenuItem();
			this.abrirTablero = new System.Windows.Forms.MenuItem();
			this.guardarTablero = new System.Windows.Forms.MenuItem();
			this.ayuda = new System.Windows.Forms.MenuItem();
			this.salir = new System.Windows.Forms.MenuItem();
			this.acercaDe = new System.Windows.Forms.MenuItem();
			// 
			// menuPpal
			// 
			this.menuPpal.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menu});
			this.menuPpal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menuPpal.RightToLeft")));
			// 
			// menu
			// 
			this.menu.Enabled = ((bool)(resources.GetObject("menu.Enabled")));
			this.menu.Index = 0;
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.barrido,
																				 this.diseño,
																				 this.configuracion,
																				 this.barra,
																				 this.manejo,
																				 this.idioma,
																				 this.abrirTablero,
																				 this.guardarTablero,
																				 this.ayuda,
																				 this.acercaDe,
																				 this.salir});
			this.menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menu.Shortcut")));
			this.menu.ShowShortcut = ((bool)(resources.GetObject("menu.ShowShortcut")));
			this.menu.Text = resources.GetString("menu.Text");
			this.menu.Visible = ((bool)(resources.GetObject("menu.Visible")));
			// 
			// barrido
			// 
			this.barrido.Enabled = ((bool)(resources.GetObject("barrido.Enabled")));
			this.barrido.Index = 0;
			this.barrido.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("barrido.Shortcut")));
			this.barrido.ShowShortcut = ((bool)(resources.GetObject("barrido.ShowShortcut")));
			this.barrido.Text = resources.GetString("barrido.Text");
			this.barrido.Visible = ((bool)(resources.GetObject("barrido.Visible")));
			this.barrido.Click += new System.EventHandler(this.barrido_Click);
			// 
			// diseño
			// 
			this.diseño.Enabled = ((bool)(resources.GetObject("diseño.Enabled")));
			this.diseño.Index = 1;
			this.diseño.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("diseño.Shortcut")));
			this.diseño.ShowShortcut = ((bool)(resources.GetObject("diseño.ShowShortcut")));
			this.diseño.Text = resources.GetString("diseño.Text");
			this.diseño.Visible = ((bool)(resources.GetObject("diseño.Visible")));
			this.diseño.Click += new System.EventHandler(this.diseño_Click);
			// 
			// configuracion
			// 
			this.configuracion.Enabled = ((bool)(resources.GetObject("configuracion.Enabled")));
			this.configuracion.Index = 2;
			this.configuracion.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("configuracion.Shortcut")));
			this.configuracion.ShowShortcut = ((bool)(resources.GetObject("configuracion.ShowShortcut")));
			this.configuracion.Text = resources.GetString("configuracion.Text");
			this.configuracion.Visible = ((bool)(resources.GetObject("configuracion.Visible")));
			this.configuracion.Click += new System.EventHandler(this.configuracion_Click);
			// 
			// barra
			// 
			this.barra.Checked = true;
			this.barra.Enabled = ((bool)(resources.GetObject("barra.Enabled")));
			this.barra.Index = 3;
			this.barra.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("barra.Shortcut")));
			this.barra.ShowShortcut = ((bool)(resources.GetObject("barra.ShowShortcut")));
			this.barra.Text = resources.GetString("barra.Text");
			this.barra.Visible = ((bool)(resources.GetObject("barra.Visible")));
			this.barra.Click += new System.EventHandler(this.barra_Click);
			// 
			// manejo
			// 
			this.manejo.Enabled = ((bool)(resources.GetObject("manejo.Enabled")));
			this.manejo.Index = 4;
			this.manejo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.enter,
																					this.raton,
																					this.sonido});
			this.manejo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("manejo.Shortcut")));
			this.manejo.ShowShortcut = ((bool)(resources.GetObject("manejo.ShowShortcut")));
			this.manejo.Text = resources.GetString("manejo.Text");
			this.manejo.Visible = ((bool)(resources.GetObject("manejo.Visible")));
			// 
			// enter
			// 
			this.enter.Enabled = ((bool)(resources.GetObject("enter.Enabled")));
			this.enter.Index = 0;
			this.enter.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("enter.Shortcut")));
			this.enter.ShowShortcut = ((bool)(resources.GetObject("enter.ShowShortcut")));
			this.enter.Text = resources.GetString("enter.Text");
			this.enter.Visible = ((bool)(resources.GetObject("enter.Visible")));
			this.enter.Click += new System.EventHandler(this.enter_Click);
			// 
			// raton
			// 
			this.raton.Enabled = ((bool)(resources.GetObject("raton.Enabled")));
			this.raton.Index = 1;
			this.raton.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("raton.Shortcut")));
			this.raton.ShowShortcut = ((bool)(resources.GetObject("raton.ShowShortcut")));
			this.raton.Text = resources.GetString("raton.Text");
			this.raton.Visible = ((bool)(resources.GetObject("raton.Visible")));
			this.raton.Click += new System.EventHandler(this.raton_Click);
			// 
			// sonido
			// 
			this.sonido.Enabled = ((bool)(resources.GetObject("sonido.Enabled")));
			this.sonido.Index = 2;
			this.sonido.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sonido.Shortcut")));
			this.sonido.ShowShortcut = ((bool)(resources.GetObject("sonido.ShowShortcut")));
			this.sonido.Text = resources.GetString("sonido.Text");
			this.sonido.Visible = ((bool)(resources.GetObject("sonido.Visible")));
			this.sonido.Click += new System.EventHandler(this.sonido_Click);
			// 
			// idioma
			// 
			this.idioma.Enabled = ((bool)(resources.GetObject("idioma.Enabled")));
			this.idioma.Index = 5;
			this.idioma.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.castellano,
																				   this.ingles});
			this.idioma.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("idioma.Shortcut")));
			this.idioma.ShowShortcut = ((bool)(resources.GetObject("idioma.ShowShortcut")));
			this.idioma.Text = resources.GetString("idioma.Text");
			this.idioma.Visible = ((bool)(resources.GetObject("idioma.Visible")));
			// 
			// castellano
			// 
			this.castellano.Enabled = ((bool)(resources.GetObject("castellano.Enabled")));
			this.castellano.Index = 0;
			this.castellano.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("castellano.Shortcut")));
			this.castellano.ShowShortcut = ((bool)(resources.GetObject("castellano.ShowShortcut")));
			this.castellano.Text = resources.GetString("castellano.Text");
			this.castellano.Visible = ((bool)(resources.GetObject("castellano.Visible")));
			this.castellano.Click += new System.EventHandler(this.castellano_Click);
			// 
			// ingles
			// 
			this.ingles.Enabled = ((bool)(resources.GetObject("ingles.Enabled")));
			this.ingles.Index = 1;
			this.ingles.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ingles.Shortcut")));
			this.ingles.ShowShortcut = ((bool)(resources.GetObject("ingles.ShowShortcut")));
			this.ingles.Text = resources.GetString("ingles.Text");
			this.ingles.Visible = ((bool)(resources.GetObject("ingles.Visible")));
			this.ingles.Click += new System.EventHandler(this.ingles_Click);
			// 
			// abrirTablero
			// 
			this.abrirTablero.Enabled = ((bool)(resources.GetObject("abrirTablero.Enabled")));
			this.abrirTablero.Index = 6;
			this.abrirTablero.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("abrirTablero.Shortcut")));
			this.abrirTablero.ShowShortcut = ((bool)(resources.GetObject("abrirTablero.ShowShortcut")));
			this.abrirTablero.Text = resources.GetString("abrirTablero.Text");
			this.abrirTablero.Visible = ((bool)(resources.GetObject("abrirTablero.Visible")));
			this.abrirTablero.Click += new System.EventHandler(this.abrirTablero_Click);
			// 
			// guardarTablero
			// 
			this.guardarTablero.Enabled = ((bool)(resources.GetObject("guardarTablero.Enabled")));
			this.guardarTablero.Index = 7;
			this.guardarTablero.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("guardarTablero.Shortcut")));
			this.guardarTablero.ShowShortcut = ((bool)(resources.GetObject("guardarTablero.ShowShortcut")));
			this.guardarTablero.Text = resources.GetString("guardarTablero.Text");
			this.guardarTablero.Visible = ((bool)(resources.GetObject("guardarTablero.Visible")));
			this.guardarTablero.Click += new System.EventHandler(this.guardarTablero_Click);
			// 
			// ayuda
			// 
			this.ayuda.Enabled = ((bool)(resources.GetObject("ayuda.Enabled")));
			this.ayuda.Index = 8;
			this.ayuda.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ayuda.Shortcut")));
			this.ayuda.ShowShortcut = ((bool)(resources.GetObject("ayuda.ShowShortcut")));
			this.ayuda.Text = resources.GetString("ayuda.Text");
			this.ayuda.Visible = ((bool)(resources.GetObject("ayuda.Visible")));
			this.ayuda.Click += new System.EventHandler(this.ayuda_Click);
			// 
			// salir
			// 
			this.salir.Enabled = ((bool)(resources.GetObject("salir.Enabled")));
			this.salir.Index = 10;
			this.salir.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("salir.Shortcut")));
			this.salir.ShowShortcut = ((bool)(resources.GetObject("salir.ShowShortcut")));
			this.salir.Text = resources.GetString("salir.Text");
			this.salir.Visible = ((bool)(resources.GetObject("salir.Visible")));
			this.salir.Click += new System.EventHandler(this.salir_Click);
			// 
			// acercaDe
			// 
			this.acercaDe.Enabled = ((bool)(resources.GetObject("acercaDe.Enabled")));
			this.acercaDe.Index = 9;
			this.acercaDe.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("acercaDe.Shortcut")));
			this.acercaDe.ShowShortcut = ((bool)(resources.GetObject("acercaDe.ShowShortcut")));
			this.acercaDe.Text = resources.GetString("acercaDe.Text");
			this.acercaDe.Visible = ((bool)(resources.GetObject("acercaDe.Visible")));
			this.acercaDe.Click += new System.EventHandler(this.acercaDe_Click);
			// 
			// Principal
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.menuPpal;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "Principal";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.Resize += new System.EventHandler(this.ppal_Resize);

		}
		#endregion

		#region "Manejadores de eventos"

		/// <summary>
		/// Each text is looked up in the Idiomas resources for the thread's CurrentCulture, so the
		/// culture must be set before calling this, as ingles_Click and castellano_Click do.
		/// </summary>
		private void ActualizarIdioma(){
			//Modificamos el texto del formulario con el idioma dado.
			this.Text=Tipos.Tablero.Idiomas.GetString("strTitulo",System.Threading.Thread.CurrentThread.CurrentCulture);
			//Actualizamos la informácion del menu
			menu.Text=Tipos.Tablero.Idiomas.GetString("strMenu",System.Threading.Thread.CurrentThread.CurrentCulture);
			barrido.Text=Tipos.Tablero.Idiomas.GetString("strBarrido",System.Threading.Thread.CurrentThread.CurrentCulture);
			diseño.Text=Tipos.Tablero.Idiomas.GetString("strDiseno",System.Threading.Thread.CurrentThread.CurrentCulture);
			configuracion.Text=Tipos.Tablero.Idiomas.GetString("strConfiguracion",System.Threading.Thread.CurrentThread.CurrentCulture);
			barra.Text=Tipos.Tablero.Idiomas.GetString("strBarra",System.Threading.Thread.CurrentThread.CurrentCulture);
			manejo.Text=Tipos.Tablero.Idiomas.GetString("strManejo",System.Threading.Thread.CurrentThread.CurrentCulture);
			enter.Text=Tipos.Tablero.Idiomas.GetString("strEnter",System.Threading.Thread.CurrentThread.CurrentCulture);
			raton.Text=Tipos.Tablero.Idiomas.GetString("strClicRaton",System.Threading.Thread.CurrentThread.CurrentCulture);
			sonido.Text=Tipos.Tablero.Idiomas.GetString("strSonido",System.Threading.Thread.CurrentThread.CurrentCulture);
			idioma.Text=Tipos.Tablero.Idiomas.GetString("strIdioma",System.Threading.Thread.CurrentThread.CurrentCulture);
			castellano.Text=Tipos.Tablero.Idiomas.GetString("strEspanol",System.Threading.Thread.CurrentThread.CurrentCulture);
			ingles.Text=Tipos.Tablero.Idiomas.GetString("strIngles",System.Threading.Thread.CurrentThread.CurrentCulture);
			abrirTablero.Text=Tipos.Tablero.Idiomas.GetString("strAbrir",System.Threading.Thread.CurrentThread.CurrentCulture);
			guardarTablero.Text=Tipos.Tablero.Idiomas.GetString("strGuardar",System.Threading.Thread.CurrentThread.CurrentCulture);
			ayuda.Text=Tipos.Tablero.Idiomas.GetString("strAyuda",System.Threading.Thread.CurrentThread.CurrentCulture);
			acercaDe.Text=Tipos.Tablero.Idiomas.GetString("strAcerca",System.Threading.Thread.CurrentThread.CurrentCulture);
			salir.Text=Tipos.Tablero.Idiomas.GetString("strSalir",System.Threading.Thread.CurrentThread.CurrentCulture);

		}

#region "Barrido"
		/// <summary>
		/// Toggles on the Checked state. While scanning runs, the manejo submenu is disabled so the
		/// input mode cannot change under it. Called directly from the constructor, it does not
		/// check Enabled, so it runs even when the item was disabled above.
		/// </summary>
		private void barrido_Click(object sender, System.EventArgs e) {
			//Selccionamos el barrido
			//Si está activo iniciamos
			if (barrido.Checked){
				Funcion.Barrido.pararBarrido();
				//Activamos el modo de manejo activo
				barrido.Checked=false;
				manejo.Enabled=true;
			}else{
				Funcion.Barrido.iniciarBarrido();
				//Desactivamos el modo de manejo activo
				barrido.Checked=true;
				manejo.Enabled=false;
			}
		}

		/// <summary>
		/// Marks mouse mode as the only checked option, disposes all three drivers, and creates a
		/// fresh click driver before recording the mode in Tipos.Tablero.tipoManejo.
		/// </summary>
		private void raton_Click(object sender, System.EventArgs e) {
			raton.Checked=true;sonido.Checked=false;enter.Checked=false;
			if (dc!=null) dc.Dispose();
			if (dt!=null) dt.Dispose();
			if (ds!=null) ds.Dispose();
			dc = new Driver_Clic.Driver_Clic();
			Tipos.Tablero.tipoManejo = Tipos.Tablero.M_RATON;
		}

		/// <summary>
		/// Same pattern for keyboard mode: all drivers are released, then only the keyboard driver
		/// is recreated.
		/// </summary>
		private void enter_Click(object sender, System.EventArgs e) {
			raton.Checked=false; sonido.Checked=false; enter.Checked=true;
			if (dt!=null) dt.Dispose();
			if (dc!=null) dc.Dispose();
			if (ds!=null) ds.Dispose();
			dt = new Driver_Teclado.Driver_Teclado();
			Tipos.Tablero.tipoManejo = Tipos.Tablero.M_TECLADO;
		}

		/// <summary>
		/// The sound driver is a form shown modally, so tipoManejo changes only after the
		/// parameters dialog closes.
		/// </summary>
		private void sonido_Click(object sender, System.EventArgs e) {
			raton.Checked=false;sonido.Checked=true;enter.Checked=false;
			if (ds!=null) ds.Dispose();
			if (dc!=null) dc.Dispose();
			if (dt!=null) dt.Dispose();
			ds = new Driver_Sonido.Parametros();
			ds.ShowInTaskbar=false;
			ds.ShowDialog();
			Tipos.Tablero.tipoManejo = Tipos.Tablero.M_SONIDO;
		}
		#endregion

		/// <summary>
		/// Runs the design dialog modally, then reuses the resize handler to lay the buttons out
		/// again for any new rows, columns or images.
		/// </summary>
		private void diseño_Click(object sender, System.EventArgs e) {
			Diseño di=new Diseño();
			di.ShowInTaskbar=false;
			di.ShowDialog();
			//Recolocamos los botones tras el diseño.
			ppal_Resize(null,null);
		}

		private void configuracion_Click(object sender, System.EventArgs e) {
			configuracion c=new configuracion();
			c.ShowInTaskbar=false;
			c.ShowDialog();
		}

		/// <summary>
		/// Sets the thread culture to en-AU, relabels the menu, records the culture in
		/// Tipos.Tablero.CultureInfo and runs aceptar_Click on a new Diseño without showing it.
		/// castellano_Click does the same with es-ES.
		/// </summary>
		private void ingles_Click(object sender, System.EventArgs e) {
			System.Threading.Thread.CurrentThread.CurrentCulture=new System.Globalization.CultureInfo ("en-AU");
			this.ActualizarIdioma();
			ingles.Checked=true;castellano.Checked=false;
			Tipos.Tablero.CultureInfo="en-AU";
			Diseño d=new Diseño();
			d.aceptar_Click(null,null);
		}

		private void castellano_Click(object sender, System.EventArgs e) {
			System.Threading.Thread.CurrentThread.CurrentCulture=new System.Globalization.CultureInfo ("es-ES");
			ActualizarIdioma();
			ingles.Checked=false;castellano.Checked=true;
			Tipos.Tablero.CultureInfo="es-ES";
			Diseño d=new Diseño();
			d.aceptar_Click(null,null);
		}

		#region "Manejo XML"

		/// <summary>
		/// Opens the chosen file twice, first only for ValidarXML and then for
		/// CargarTableroDesdeArchivo. Nothing is loaded unless the user presses OK and the XML
		/// passes validation.
		/// </summary>
		private void abrirTablero_Click(object sender, System.EventArgs e) {
			//En primer lugar verificamos que el fichero es un XML válido

			System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

			dialog.Filter = "Ficheros XML (*.xml)|*.xml";
                        
			System.IO.Stream abrir;
			if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				abrir = dialog.OpenFile();
				bool valido=Funcion.TableroUsuario.ValidarXML(abrir);
				abrir.Close();
				if(!valido){
					System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorFicheroEntrada",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
				}else{					
	
					abrir = dialog.OpenFile();
					// After a good load, ActualizarValores rebuilds the form, and any exception
					// from it shows the load error and returns. If scanning was running, it is
					// stopped and restarted so it walks the new buttons.
					if(!Funcion.TableroUsuario.CargarTableroDesdeArchivo(abrir)){
						abrir.Close();
						System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorCargar",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
					}else{
						//Nos aseguramos de la validez del parámetro
						try{ActualizarValores();}catch {System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorCargar",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));return;}
						//Paramos el barrido anterior e iniciamos con la carga nueva.
						if (Funcion.Barrido.barriendo){Funcion.Barrido.pararBarrido();Funcion.Barrido.iniciarBarrido();}							abrir.Close();
						
					} 
				}
			}
		}

		/// <summary>
		/// Writes the current board to the chosen XML file. A false result from
		/// GuardarTableroEnArchivo shows a warning, and any exception shows an error box.
		/// </summary>
		private void guardarTablero_Click(object sender, System.EventArgs e) {
			configuracion c= new configuracion();
			c.Close();
			try{
				System.Windows.Forms.SaveFileDialog guardar = new System.Windows.Forms.SaveFileDialog();

				guardar.Filter = "Ficheros XML (*.xml)|*.xml";
                
				System.IO.Stream save;
				if(guardar.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					if((save = guardar.OpenFile()) != null){
						if(!Funcion.TableroUsuario.GuardarTableroEnArchivo(save)){
							System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorGuardar",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
						}
						//Paramos el barrido anterior e iniciamos con la carga nueva.
						if (Funcion.Barrido.barriendo){Funcion.Barrido.pararBarrido();Funcion.Barrido.iniciarBarrido();}						save.Close();
					}
				}
			}catch{
				System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorGuardar",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>
		/// Opens the help page in Internet Explorer. The page path is a localized resource string
		/// appended to the start-up folder, so each language can point to its own help file.
		/// </summary>
		private void ayuda_Click(object sender, System.EventArgs e) {
			try{
				//En principio "Ayuda del Navegador"
				System.Diagnostics.Process Ayuda = new System.Diagnostics.Process();
				Ayuda.StartInfo.FileName="iexplore.exe";
				Ayuda.StartInfo.Arguments=System.Windows.Forms.Application.StartupPath + Tipos.Tablero.Idiomas.GetString("strFileAyuda",System.Threading.Thread.CurrentThread.CurrentCulture);
				Ayuda.Start();
			}catch{
				// Any failure to start the process is reported instead of being raised.
				System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorAyuda",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
			}
		}

		private void acercaDe_Click(object sender, System.EventArgs e) {
			AcercaDe ad=new AcercaDe();
			ad.ShowInTaskbar=false;
			ad.ShowDialog();
		}

		private void salir_Click(object sender, System.EventArgs e) {
			// Closing goes through Dispose, which also writes _last.xml.
			this.Close();
		}

#endregion

		/// <summary>
		/// Toggles the title bar. Hiding it with FormBorderStyle.None also fits the client area to
		/// the buttons: for example, with anchoBoton 100, altoBoton 40 and five buttons on a
		/// T_VERTICAL board, the client becomes 100×200. Other board types keep their size, and
		/// showing the bar again does not resize.
		/// </summary>
		private void barra_Click(object sender, System.EventArgs e) {
			this.Refresh();
			if (barra.Checked){
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				barra.Checked = false;
				//Ajustamos el tamaño.
				if (Tipos.Tablero.tipoTablero==Tipos.Tablero.T_SOLOBOTON)
					ClientSize = new System.Drawing.Size(Tipos.Tablero.anchoBoton,Tipos.Tablero.altoBoton);
				if (Tipos.Tablero.tipoTablero==Tipos.Tablero.T_VERTICAL)
					ClientSize = new System.Drawing.Size(Tipos.Tablero.anchoBoton,Tipos.Tablero.altoBoton*Tipos.Tablero.coleccion.Count);
				Tipos.Tablero.barra=false;
			}else{
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
				//Ajustamos el tipo de ajuste						
				barra.Checked = true;
				// Tipos.Tablero.barra mirrors the Checked state, so a saved board remembers the
				// bar setting.
				Tipos.Tablero.barra=true;
			}
		}
		//Actualizamos los valores del tablero.
		private void ActualizarValores(){

			//Reiniciamos la forma, el cliente y la cantidad de 
			//Controles de la misma, removiendo las imagenes de los botones.
			this.Controls.Clear();
			// The old buttons and background are removed and the client reset to 115×28 before
			// Funcion.Cargar builds the new board.
			this.BackgroundImage=null;
			this.ClientSize=new System.Drawing.Size(115,28);
			new Funcion.Cargar();	

			//Añadimos la opción extra de no enviar nada.
			if (!Tipos.Tablero.elementos.Existe("Nada"))
				Tipos.Tablero.elementos.Add(new Tipos.Elemento("Nada","",""));

			// An element called "Nada" is added first, unless one already exists, so it appears in
			// the user's element list.
			Tipos.Tablero.elemUsuario=Tipos.Tablero.elementos;

			//Se asigna los elementos de la dll a la variable global. Que es la que se modificará.
			this.Opacity=Tipos.Tablero.opacidad/100.0;

			// Opacity above takes opacidad as a percentage: 80 gives 0.8. With transparency on,
			// areas painted in the button colour become see-through.
			if (Tipos.Tablero.transparencia) this.TransparencyKey=Tipos.Tablero.colorBot; else this.TransparencyKey=System.Drawing.Color.Empty;

			//Ajustamos la barra.	
			barra.Checked=Tipos.Tablero.barra?false:true;
			// barra_Click toggles, so Checked is first set to the opposite of the wanted state.
			// For example, Tablero.barra true sets Checked false, and the click then shows the bar
			// and checks it. The mode and language handlers below are replayed the same way, with
			// any culture other than es-ES treated as English.
			barra_Click(null,null);

			//manejo
			if (Tipos.Tablero.tipoManejo==Tipos.Tablero.M_RATON) raton_Click(null,null);
			else if (Tipos.Tablero.tipoManejo==Tipos.Tablero.M_TECLADO) enter_Click(null,null);
			else if (Tipos.Tablero.tipoManejo==Tipos.Tablero.M_SONIDO) sonido_Click(null,null);

			//idioma
			if (Tipos.Tablero.CultureInfo.Equals("es-ES")) castellano_Click(null,null); else ingles_Click(null,null);

			//Evitamos el morado.
			foreach(Tipos.MiBoton b in Tipos.Tablero.coleccion) b.BackColor=Tipos.Tablero.colorBot;
		}

		//Escribimos si el fichero de última configuración no existe y cargamos el estándar.
		private void CargarConfiguracionDefecto(){
			//Cargamos los elementos disponibles del sistema.
			Tipos.Tablero.cargarElementos();

			// Any failure inside this block, including a missing _last.xml, ends in the catch and
			// its default load.
			try{
				//En principio en formato XML vemos si _last existe, y si es así intentamos cargarlo.
				string Fichero = System.Windows.Forms.Application.StartupPath + "/_Data/_last.xml";
				System.IO.Stream abrir;
				abrir = new System.IO.FileStream(Fichero,System.IO.FileMode.Open,System.IO.FileAccess.Read);
				//Primero verificamos la validez del fichero
				using(abrir) if (!Funcion.TableroUsuario.ValidarXML(abrir)) throw new System.Exception("ValidarXML");

				// Reopened because validation consumes the first stream; each is closed even when
				// its step fails.
				abrir = new System.IO.FileStream(Fichero,System.IO.FileMode.Open,System.IO.FileAccess.Read);
				using(abrir) if(!Funcion.TableroUsuario.CargarTableroDesdeArchivo(abrir)) throw new System.Exception("Cargar");
				// Failures while applying the loaded values are rethrown so the same fallback
				// handles them.
				try{ActualizarValores();}catch {throw new System.Exception("Error en actulizar Valores");}	
			}catch{//En caso de error presentamos mensaje.
				// The fallback reloads the system elements, builds the board through
				// Funcion.Cargar with a new Diseño, and picks keyboard mode. A failure there only
				// shows the warning again.
				System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorCargarUltima",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				//Si falla la carga de _Last.XML debemos ejecutar la carga estándar de GDíscola, y esto se hace en defecto uniclick.
				Tipos.Tablero.cargarElementos();
				Tipos.Tablero.elemUsuario=Tipos.Tablero.elementos;
				new Funcion.Cargar(new Diseño());
				try {enter_Click(null,null);}catch{System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorCargarUltima",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);}
				
			}
		}
		/// <summary>
		/// Overwrites _last.xml with FileMode.Create. Errors are ignored, so closing the window
		/// never fails on them, for example when the _Data folder does not exist.
		/// </summary>
		private void GuardarUltimaConfiguracion(){
			//Actualizamos cualquier cambio en la configuración antes de guardar.
			Diseño d = new Diseño();
			// aceptar_Click on a new Diseño runs before the board is written.
			d.aceptar_Click(null,null);
			try{
				//Guardamos la configuración actual en _last.
				string Fichero = System.Windows.Forms.Application.StartupPath + "/_Data/_last.xml";
				System.IO.Stream save;
				save = new System.IO.FileStream(Fichero,System.IO.FileMode.Create);
				if(!Funcion.TableroUsuario.GuardarTableroEnArchivo(save))
					System.Windows.Forms.MessageBox.Show(Tipos.Tablero.Idiomas.GetString("strErrorGuardarUltima",System.Threading.Thread.CurrentThread.CurrentCulture),Tipos.Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));							
				save.Close();
			}catch {}
		}

		/// <summary>
		/// Places each MiBoton in a grid of equal cells. Row and column come from the last four
		/// characters of orden, as two two-digit numbers. Example: orden ending in "0201" gives arr
		/// 2 and izq 1. A 300×120 client with 3 columnas and 4 filas gives 100×30 cells, so that
		/// button sits at (100,60).
		/// </summary>
		public void ppal_Resize(object sender, System.EventArgs e) {
			this.Refresh();
			//Guardaremos la imagen original, y
			//la redimensionada.
			foreach(Tipos.MiBoton mb in this.Controls){

				int izq=int.Parse(mb.orden[mb.orden.Length-2].ToString())*10+int.Parse(mb.orden[mb.orden.Length-1].ToString());
				int arr=int.Parse(mb.orden[mb.orden.Length-4].ToString())*10+int.Parse(mb.orden[mb.orden.Length-3].ToString());
				System.Drawing.Rectangle r =new System.Drawing.Rectangle();
				// Integer division leaves any remainder of the client area unused at the right and
				// bottom.
				r.Width=this.ClientRectangle.Width/Tipos.Tablero.columnas;
				r.Height=this.ClientRectangle.Height/Tipos.Tablero.filas;

				System.Drawing.Point p=new System.Drawing.Point(izq*r.Width,arr*r.Height);
				r.Location=p;
				//Modificamos el tamaño del control (tamaño de la imagen el apropiado)
				mb.Width=r.Width;
				mb.Height=r.Height;
				// GetThumbnailImage needs a positive size, so a minimised or collapsed form keeps
				// the previous changeImage rather than scaling to zero height.
				// The thumbnail it replaces is released once the button shows the new one.
				System.Drawing.Image anterior=mb.changeImage;
				if (r.Height!=0 && mb.originalImage!=null){
							// The thumbnail is always scaled from originalImage, never from the
							// previous thumbnail, so repeated resizes do not compound the loss of
							// quality.
							mb.changeImage=mb.originalImage.GetThumbnailImage(r.Width,r.Height,null, new System.IntPtr());
				}
				mb.Image=mb.changeImage;
				if (anterior!=null && anterior!=mb.changeImage) anterior.Dispose();
				mb.Location=r.Location;
			}

		}
	
	}
}
