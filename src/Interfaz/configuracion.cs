/*
 * Shows a settings dialog that loads the board's static settings from Tablero into controls, keeps
 * each slider in step with its number box, and writes the values back only when accepted. The
 * constructor builds the controls, translates their texts and fits the window to the first screen.
 * It then loads scan wait, cursor frequency, opacity, transparency and stop type. Slider Scroll
 * handlers set the box text, box ValueChanged handlers set the slider value, and the scan slider
 * holds the box value times 100. Accept copies everything to Tablero and the main window and
 * restarts a running scan, Cancel closes without writing, and Restore reloads the stored board
 * values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tipos;

namespace Interfaz
{
	/// <summary>
	/// Pantalla de configuración.
	/// </summary>
	public class configuracion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1Barrido;
		private System.Windows.Forms.Label label2Barrido;
		private System.Windows.Forms.Label label3Barrido;
		/// <summary>
		/// Holds the scan wait as 100 times the value shown in boxBarrido, so its range of 500 to
		/// 20000 matches the box range of 5 to 200.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarrido;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.Button cancelar;
		private System.Windows.Forms.Button aceptar;
		private System.Windows.Forms.TrackBar trackCursor;
		private System.Windows.Forms.CheckBox transparencia;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TrackBar trackOpacidad;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button predeterminados;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.RadioButton pulsacionSimple;
		private System.Windows.Forms.RadioButton pulsacionCompuesta;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button barridoAvanzado;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown boxBarrido;
		private System.Windows.Forms.NumericUpDown boxGrado;
		private System.Windows.Forms.RadioButton pulsacionDoble;
		/// <summary>
		/// Its item texts, spaces included, are the exact strings compared in the constructor and
		/// in aceptar_Click.
		/// </summary>
		private System.Windows.Forms.DomainUpDown relacionVelocidad;
		private System.Windows.Forms.Label etiRelacion;
		private System.Windows.Forms.NumericUpDown boxCursor;

		/// <summary>
		/// Constructor de la pantalla de configuración.
		/// </summary>
		public configuracion()
		{

			InitializeComponent();
			ActualizarIdioma();
			ActualizarTamaño();
			// The checkbox is ticked when the main window's TransparencyKey is colorBot, the same
			// key that aceptar_Click sets.
			if(Tablero.ppal.TransparencyKey==Tablero.colorBot)
				transparencia.Checked=true;
			else
				transparencia.Checked=false;
			// TrackBar.Value throws if set outside its Minimum and Maximum, so the board must hold
			// opacity 0.10 to 1.00, speedScan 500 to 20000 and speedCursor 1 to 30. The cast
			// truncates, so Opacity 0.8 gives 80.
			trackOpacidad.Value=(int)(Tablero.ppal.Opacity*100);
			trackBarrido.Value=Tablero.speedScan;
			trackCursor.Value=Tablero.speedCursor;
			// The boxes are filled from the sliders so both show the same number; for speedScan
			// 1550 the scan box shows 15.5.
			boxGrado.Text=trackOpacidad.Value.ToString();
			boxCursor.Text=trackCursor.Value.ToString();
			boxBarrido.Text=(trackBarrido.Value/100.00).ToString();

			//Seleccionamos el tipo de parada correspondiente
			if(Tablero.tipoParada==Tablero.P_SIMPLE)
				pulsacionSimple.Checked=true;
			else if(Tablero.tipoParada==Tablero.P_COMPUESTO)
				pulsacionCompuesta.Checked=true;
			else
			{
				pulsacionDoble.Checked=true;
				// Ratio 2 or 3 picks its own item, and any other value shows " 1/4 ".
				relacionVelocidad.Text=(Tablero.relacionVel==2 ? " 1/2 " : Tablero.relacionVel==3 ? " 1/3 " : " 1/4 ");
			}
			// Called directly with null arguments, which the handler does not use, to enable or
			// disable the ratio controls for the stop type just selected.
			tipoParada_Click(null,null);

			// With tipoManejo 2 the release-to-stop option is disabled and the simple stop is
			// chosen. tipoParada is reset to 0 on the board right away, even if the dialog is
			// later cancelled.
			if(Tablero.tipoManejo==Tablero.M_SONIDO)
			{
				Tablero.tipoParada=Tablero.P_SIMPLE;
				pulsacionSimple.Checked=true;
				pulsacionCompuesta.Enabled=false;
			}

		}
		/// <summary>
		/// Dispose method
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		// components owns toolTip1, so disposing it releases the tooltip as well.
		if (disposing && components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Método necesario para el soporte de Diseñador. Genera el código de inicialización de los
		/// componentes.
		/// </summary>
		private void InitializeComponent()
		{
		this.components = new System.ComponentModel.Container();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.boxBarrido = new System.Windows.Forms.NumericUpDown();
		this.barridoAvanzado = new System.Windows.Forms.Button();
		this.label1Barrido = new System.Windows.Forms.Label();
		this.label2Barrido = new System.Windows.Forms.Label();
		this.label3Barrido = new System.Windows.Forms.Label();
		this.trackBarrido = new System.Windows.Forms.TrackBar();
		this.label7 = new System.Windows.Forms.Label();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.boxCursor = new System.Windows.Forms.NumericUpDown();
		this.label8 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.trackCursor = new System.Windows.Forms.TrackBar();
		this.cancelar = new System.Windows.Forms.Button();
		this.aceptar = new System.Windows.Forms.Button();
		this.transparencia = new System.Windows.Forms.CheckBox();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.boxGrado = new System.Windows.Forms.NumericUpDown();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.trackOpacidad = new System.Windows.Forms.TrackBar();
		this.predeterminados = new System.Windows.Forms.Button();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.etiRelacion = new System.Windows.Forms.Label();
		this.relacionVelocidad = new System.Windows.Forms.DomainUpDown();
		this.pulsacionDoble = new System.Windows.Forms.RadioButton();
		this.pulsacionCompuesta = new System.Windows.Forms.RadioButton();
		this.pulsacionSimple = new System.Windows.Forms.RadioButton();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.groupBox5 = new System.Windows.Forms.GroupBox();
		this.groupBox1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.boxBarrido)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBarrido)).BeginInit();
		this.groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.boxCursor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.trackCursor)).BeginInit();
		this.groupBox3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.boxGrado)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.trackOpacidad)).BeginInit();
		this.groupBox4.SuspendLayout();
		this.groupBox5.SuspendLayout();
		this.SuspendLayout();
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.boxBarrido);
		this.groupBox1.Controls.Add(this.barridoAvanzado);
		this.groupBox1.Controls.Add(this.label1Barrido);
		this.groupBox1.Controls.Add(this.label2Barrido);
		this.groupBox1.Controls.Add(this.label3Barrido);
		this.groupBox1.Controls.Add(this.trackBarrido);
		this.groupBox1.Controls.Add(this.label7);
		this.groupBox1.Location = new System.Drawing.Point(16, 8);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(344, 128);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Barrido";
		// 
		// boxBarrido
		// 
		this.boxBarrido.DecimalPlaces = 1;
		this.boxBarrido.Increment = new System.Decimal(new int[] {
																	 5,
																	 0,
																	 0,
																	 65536});
		this.boxBarrido.Location = new System.Drawing.Point(72, 24);
		this.boxBarrido.Maximum = new System.Decimal(new int[] {
																   200,
																   0,
																   0,
																   0});
		this.boxBarrido.Minimum = new System.Decimal(new int[] {
																   5,
																   0,
																   0,
																   0});
		this.boxBarrido.Name = "boxBarrido";
		this.boxBarrido.Size = new System.Drawing.Size(56, 20);
		this.boxBarrido.TabIndex = 0;
		this.boxBarrido.Value = new System.Decimal(new int[] {
																 5,
																 0,
																 0,
																 0});
		this.boxBarrido.ValueChanged += new System.EventHandler(this.boxBarrido_ValueChanged);
		// 
		// barridoAvanzado
		// 
		this.barridoAvanzado.Location = new System.Drawing.Point(208, 96);
		this.barridoAvanzado.Name = "barridoAvanzado";
		this.barridoAvanzado.Size = new System.Drawing.Size(128, 23);
		this.barridoAvanzado.TabIndex = 2;
		this.barridoAvanzado.Text = "Opciones avanzadas";
		this.barridoAvanzado.Click += new System.EventHandler(this.barridoAvanzado_Click);
		// 
		// label1Barrido
		// 
		this.label1Barrido.Location = new System.Drawing.Point(24, 24);
		this.label1Barrido.Name = "label1Barrido";
		this.label1Barrido.Size = new System.Drawing.Size(64, 23);
		this.label1Barrido.TabIndex = 6;
		this.label1Barrido.Text = "Espera:";
		// 
		// label2Barrido
		// 
		this.label2Barrido.Location = new System.Drawing.Point(40, 64);
		this.label2Barrido.Name = "label2Barrido";
		this.label2Barrido.Size = new System.Drawing.Size(40, 23);
		this.label2Barrido.TabIndex = 4;
		this.label2Barrido.Text = "Rápida";
		// 
		// label3Barrido
		// 
		this.label3Barrido.Location = new System.Drawing.Point(200, 64);
		this.label3Barrido.Name = "label3Barrido";
		this.label3Barrido.Size = new System.Drawing.Size(40, 23);
		this.label3Barrido.TabIndex = 3;
		this.label3Barrido.Text = "Lenta";
		// 
		// trackBarrido
		// 
		this.trackBarrido.LargeChange = 100;
		this.trackBarrido.Location = new System.Drawing.Point(88, 56);
		this.trackBarrido.Maximum = 20000;
		this.trackBarrido.Minimum = 500;
		this.trackBarrido.Name = "trackBarrido";
		this.trackBarrido.Size = new System.Drawing.Size(104, 45);
		this.trackBarrido.SmallChange = 50;
		this.trackBarrido.TabIndex = 1;
		this.trackBarrido.TickFrequency = 1000;
		this.trackBarrido.Value = 500;
		this.trackBarrido.Scroll += new System.EventHandler(this.trackBarrido_Scroll);
		// 
		// label7
		// 
		this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.label7.Location = new System.Drawing.Point(136, 24);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(168, 16);
		this.label7.TabIndex = 9;
		this.label7.Text = "décimas de segundo";
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.boxCursor);
		this.groupBox2.Controls.Add(this.label8);
		this.groupBox2.Controls.Add(this.label3);
		this.groupBox2.Controls.Add(this.label4);
		this.groupBox2.Controls.Add(this.label6);
		this.groupBox2.Controls.Add(this.trackCursor);
		this.groupBox2.Location = new System.Drawing.Point(16, 144);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(344, 112);
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Desplazamiento del cursor";
		// 
		// boxCursor
		// 
		this.boxCursor.Location = new System.Drawing.Point(88, 24);
		this.boxCursor.Maximum = new System.Decimal(new int[] {
																  30,
																  0,
																  0,
																  0});
		this.boxCursor.Minimum = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
		this.boxCursor.Name = "boxCursor";
		this.boxCursor.Size = new System.Drawing.Size(48, 20);
		this.boxCursor.TabIndex = 3;
		this.boxCursor.Value = new System.Decimal(new int[] {
																30,
																0,
																0,
																0});
		this.boxCursor.ValueChanged += new System.EventHandler(this.boxCursor_ValueChanged);
		// 
		// label8
		// 
		this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.label8.Location = new System.Drawing.Point(136, 24);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(176, 16);
		this.label8.TabIndex = 12;
		this.label8.Text = "milésimas de segundo";
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(24, 24);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(64, 23);
		this.label3.TabIndex = 10;
		this.label3.Text = "Frecuencia:";
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point(64, 64);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(40, 23);
		this.label4.TabIndex = 9;
		this.label4.Text = "Rápida";
		// 
		// label6
		// 
		this.label6.Location = new System.Drawing.Point(224, 64);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(40, 23);
		this.label6.TabIndex = 8;
		this.label6.Text = "Lenta";
		// 
		// trackCursor
		// 
		this.trackCursor.Location = new System.Drawing.Point(112, 56);
		this.trackCursor.Maximum = 30;
		this.trackCursor.Minimum = 1;
		this.trackCursor.Name = "trackCursor";
		this.trackCursor.Size = new System.Drawing.Size(104, 45);
		this.trackCursor.TabIndex = 4;
		this.trackCursor.TickFrequency = 5;
		this.trackCursor.Value = 5;
		this.trackCursor.Scroll += new System.EventHandler(this.trackCursor_Scroll);
		// 
		// cancelar
		// 
		this.cancelar.BackColor = System.Drawing.Color.Transparent;
		this.cancelar.Location = new System.Drawing.Point(288, 536);
		this.cancelar.Name = "cancelar";
		this.cancelar.Size = new System.Drawing.Size(72, 24);
		this.cancelar.TabIndex = 14;
		this.cancelar.Text = "Cancelar";
		this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
		// 
		// aceptar
		// 
		this.aceptar.Location = new System.Drawing.Point(200, 536);
		this.aceptar.Name = "aceptar";
		this.aceptar.Size = new System.Drawing.Size(80, 24);
		this.aceptar.TabIndex = 13;
		this.aceptar.Text = "Aceptar";
		this.aceptar.Click += new System.EventHandler(this.aceptar_Click);
		// 
		// transparencia
		// 
		this.transparencia.Location = new System.Drawing.Point(32, 16);
		this.transparencia.Name = "transparencia";
		this.transparencia.TabIndex = 7;
		this.transparencia.Text = "Transparencia";
		// 
		// groupBox3
		// 
		this.groupBox3.Controls.Add(this.boxGrado);
		this.groupBox3.Controls.Add(this.label1);
		this.groupBox3.Controls.Add(this.label2);
		this.groupBox3.Controls.Add(this.label5);
		this.groupBox3.Controls.Add(this.trackOpacidad);
		this.groupBox3.Location = new System.Drawing.Point(16, 264);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(344, 64);
		this.groupBox3.TabIndex = 6;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Grado de opacidad";
		// 
		// boxGrado
		// 
		this.boxGrado.Location = new System.Drawing.Point(72, 24);
		this.boxGrado.Minimum = new System.Decimal(new int[] {
																 10,
																 0,
																 0,
																 0});
		this.boxGrado.Name = "boxGrado";
		this.boxGrado.Size = new System.Drawing.Size(48, 20);
		this.boxGrado.TabIndex = 5;
		this.boxGrado.Value = new System.Decimal(new int[] {
															   100,
															   0,
															   0,
															   0});
		this.boxGrado.ValueChanged += new System.EventHandler(this.boxGrado_ValueChanged);
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(24, 24);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(40, 23);
		this.label1.TabIndex = 11;
		this.label1.Text = "Grado:";
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(136, 24);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(32, 23);
		this.label2.TabIndex = 9;
		this.label2.Text = "10%";
		// 
		// label5
		// 
		this.label5.Location = new System.Drawing.Point(288, 24);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(40, 23);
		this.label5.TabIndex = 8;
		this.label5.Text = "100%";
		// 
		// trackOpacidad
		// 
		this.trackOpacidad.LargeChange = 10;
		this.trackOpacidad.Location = new System.Drawing.Point(176, 16);
		this.trackOpacidad.Maximum = 100;
		this.trackOpacidad.Minimum = 10;
		this.trackOpacidad.Name = "trackOpacidad";
		this.trackOpacidad.Size = new System.Drawing.Size(104, 45);
		this.trackOpacidad.SmallChange = 5;
		this.trackOpacidad.TabIndex = 6;
		this.trackOpacidad.TickFrequency = 25;
		this.trackOpacidad.Value = 10;
		this.trackOpacidad.Scroll += new System.EventHandler(this.trackOpacidad_Scroll);
		// 
		// predeterminados
		// 
		this.predeterminados.Location = new System.Drawing.Point(16, 536);
		this.predeterminados.Name = "predeterminados";
		this.predeterminados.Size = new System.Drawing.Size(72, 24);
		this.predeterminados.TabIndex = 12;
		this.predeterminados.Text = "Restaurar";
		this.predeterminados.Click += new System.EventHandler(this.predeterminados_Click);
		// 
		// groupBox4
		// 
		this.groupBox4.Controls.Add(this.etiRelacion);
		this.groupBox4.Controls.Add(this.relacionVelocidad);
		this.groupBox4.Controls.Add(this.pulsacionDoble);
		this.groupBox4.Controls.Add(this.pulsacionCompuesta);
		this.groupBox4.Controls.Add(this.pulsacionSimple);
		this.groupBox4.Location = new System.Drawing.Point(16, 392);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size(344, 128);
		this.groupBox4.TabIndex = 9;
		this.groupBox4.TabStop = false;
		this.groupBox4.Text = "Tipo de parada";
		// 
		// etiRelacion
		// 
		this.etiRelacion.Location = new System.Drawing.Point(64, 96);
		this.etiRelacion.Name = "etiRelacion";
		this.etiRelacion.Size = new System.Drawing.Size(160, 23);
		this.etiRelacion.TabIndex = 14;
		this.etiRelacion.Text = "Relación entre las velocidades";
		this.etiRelacion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip1.SetToolTip(this.etiRelacion, "Relación entre la velocidad del primer movimiento y el segundo");
		// 
		// relacionVelocidad
		// 
		this.relacionVelocidad.Items.Add(" 1/2 ");
		this.relacionVelocidad.Items.Add(" 1/3 ");
		this.relacionVelocidad.Items.Add(" 1/4 ");
		this.relacionVelocidad.Location = new System.Drawing.Point(224, 96);
		this.relacionVelocidad.Name = "relacionVelocidad";
		this.relacionVelocidad.ReadOnly = true;
		this.relacionVelocidad.Size = new System.Drawing.Size(56, 20);
		this.relacionVelocidad.TabIndex = 11;
		this.relacionVelocidad.Text = " 1/2 ";
		// 
		// pulsacionDoble
		// 
		this.pulsacionDoble.Location = new System.Drawing.Point(32, 72);
		this.pulsacionDoble.Name = "pulsacionDoble";
		this.pulsacionDoble.Size = new System.Drawing.Size(280, 24);
		this.pulsacionDoble.TabIndex = 10;
		this.pulsacionDoble.Text = "Parada con dos pulsaciones (en dos tiempos)";
		this.pulsacionDoble.Click += new System.EventHandler(this.tipoParada_Click);
		// 
		// pulsacionCompuesta
		// 
		this.pulsacionCompuesta.Location = new System.Drawing.Point(32, 48);
		this.pulsacionCompuesta.Name = "pulsacionCompuesta";
		this.pulsacionCompuesta.Size = new System.Drawing.Size(176, 24);
		this.pulsacionCompuesta.TabIndex = 9;
		this.pulsacionCompuesta.Text = "Parada al soltar la pulsación";
		this.pulsacionCompuesta.Click += new System.EventHandler(this.tipoParada_Click);
		// 
		// pulsacionSimple
		// 
		this.pulsacionSimple.Location = new System.Drawing.Point(32, 24);
		this.pulsacionSimple.Name = "pulsacionSimple";
		this.pulsacionSimple.Size = new System.Drawing.Size(272, 24);
		this.pulsacionSimple.TabIndex = 8;
		this.pulsacionSimple.Text = "Parada con una pulsación";
		this.toolTip1.SetToolTip(this.pulsacionSimple, "El movimiento se iniciará y se detendrá mediante una pulsación");
		this.pulsacionSimple.Click += new System.EventHandler(this.tipoParada_Click);
		// 
		// groupBox5
		// 
		this.groupBox5.Controls.Add(this.transparencia);
		this.groupBox5.Location = new System.Drawing.Point(16, 336);
		this.groupBox5.Name = "groupBox5";
		this.groupBox5.Size = new System.Drawing.Size(344, 48);
		this.groupBox5.TabIndex = 8;
		this.groupBox5.TabStop = false;
		// 
		// configuracion
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.AutoScroll = true;
		this.ClientSize = new System.Drawing.Size(378, 568);
		this.Controls.Add(this.groupBox5);
		this.Controls.Add(this.groupBox4);
		this.Controls.Add(this.predeterminados);
		this.Controls.Add(this.groupBox3);
		this.Controls.Add(this.cancelar);
		this.Controls.Add(this.aceptar);
		this.Controls.Add(this.groupBox2);
		this.Controls.Add(this.groupBox1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		this.MaximumSize = new System.Drawing.Size(384, 592);
		this.MinimumSize = new System.Drawing.Size(384, 592);
		this.Name = "configuracion";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Configuración";
		this.TopMost = true;
		this.groupBox1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.boxBarrido)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBarrido)).EndInit();
		this.groupBox2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.boxCursor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.trackCursor)).EndInit();
		this.groupBox3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.boxGrado)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.trackOpacidad)).EndInit();
		this.groupBox4.ResumeLayout(false);
		this.groupBox5.ResumeLayout(false);
		this.ResumeLayout(false);

		}

		/// <summary>
		/// Actualiza los textos en función del idioma elegido.
		/// </summary>
		private void ActualizarIdioma()
		{
			// Every text is looked up in Tablero.Idiomas for the current thread's culture,
			// replacing the Spanish designer texts. The keys strRapida and strLenta serve both
			// slider groups.
			System.Globalization.CultureInfo cultura=System.Threading.Thread.CurrentThread.CurrentCulture;
			this.groupBox1.Text=Tablero.Idiomas.GetString("strBarrido",cultura);
			this.barridoAvanzado.Text=Tablero.Idiomas.GetString("strOpcionesAvanzadas",cultura);
			this.label1Barrido.Text=Tablero.Idiomas.GetString("strEspera",cultura);
			this.label2Barrido.Text=Tablero.Idiomas.GetString("strRapida",cultura);
			this.label3Barrido.Text=Tablero.Idiomas.GetString("strLenta",cultura);
			this.label7.Text=Tablero.Idiomas.GetString("strDecimas",cultura);
			this.groupBox2.Text=Tablero.Idiomas.GetString("strDesplazamiento",cultura);
			this.label8.Text=Tablero.Idiomas.GetString("strMilesimas",cultura);
			this.label3.Text=Tablero.Idiomas.GetString("strFrecuencia",cultura);
			this.label4.Text=Tablero.Idiomas.GetString("strRapida",cultura);
			this.label6.Text=Tablero.Idiomas.GetString("strLenta",cultura);
			this.cancelar.Text=Tablero.Idiomas.GetString("strCancelar",cultura);
			this.aceptar.Text=Tablero.Idiomas.GetString("strAceptar",cultura);
			this.transparencia.Text=Tablero.Idiomas.GetString("strTransparencia",cultura);
			this.groupBox3.Text=Tablero.Idiomas.GetString("strOpacidad",cultura);
			this.label1.Text=Tablero.Idiomas.GetString("strGrado",cultura);
			this.predeterminados.Text=Tablero.Idiomas.GetString("strRestaurar",cultura);
			this.groupBox4.Text=Tablero.Idiomas.GetString("strTipoParada",cultura);
			this.pulsacionCompuesta.Text=Tablero.Idiomas.GetString("strParadaCompuesta",cultura);
			this.pulsacionSimple.Text=Tablero.Idiomas.GetString("strParadaSimple",cultura);
			this.pulsacionDoble.Text=Tablero.Idiomas.GetString("strParadaDoble",cultura);
			this.etiRelacion.Text=Tablero.Idiomas.GetString("strRelacionVel",cultura);
			this.Text=Tablero.Idiomas.GetString("strConfiguracion",cultura);
		}
		
		private void ActualizarTamaño()
		{
			// Only the first entry of Screen.AllScreens is measured.
			Screen rs=Screen.AllScreens[0];
			Rectangle rectOriginal=rs.Bounds;
			// Si la pantalla es más pequeña que el formulario, le achicamos
			this.MinimumSize=Size.Empty;
			if(this.Height>rectOriginal.Height)
				this.Height=rectOriginal.Height;
			if(this.Width>rectOriginal.Width)
				this.Width=rectOriginal.Width;
		}
		
		/// <summary>
		/// Rutina del evento click del botón de cancelar.
		/// </summary>
		private void cancelar_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back to Tablero here.
			Close();
		}

		/// <summary>
		/// Rutina del evento click del botón de aceptar.
		/// </summary>
		private void aceptar_Click(object sender, System.EventArgs e)
		{
			if(transparencia.Checked==true)
			{
				Tablero.ppal.TransparencyKey=Tablero.colorBot;	// Pantalla transparente
				Tablero.transparencia=true;
			}
			else
			{
				Tablero.ppal.TransparencyKey=Color.Empty;	// Pantalla normal
				Tablero.transparencia=false;
			}
			// Slider value 80 gives Opacity 0.80 on the main window, while the integer 80 is
			// stored in Tablero.opacidad for Restore.
			Tablero.ppal.Opacity=trackOpacidad.Value/100.00;	// Variamos la opacidad
			Tablero.opacidad=trackOpacidad.Value;
			Tablero.speedScan=trackBarrido.Value;
			Tablero.speedCursor=trackCursor.Value;

			// Tipo de parada
			if(pulsacionSimple.Checked==true)
			{
				// parada is enabled for the simple and two-press stops and disabled for
				// release-to-stop; the null check skips it when it is absent.
				Tablero.tipoParada=Tablero.P_SIMPLE;
				if(Tablero.parada!=null)
					Tablero.parada.Enabled=true;
			}
			else if(pulsacionCompuesta.Checked==true)
			{
				Tablero.tipoParada=Tablero.P_COMPUESTO;
				if(Tablero.parada!=null)
					Tablero.parada.Enabled=false;
			}
			else
			{
				Tablero.tipoParada=Tablero.P_DOBLE;
				// Any text other than " 1/2 " or " 1/3 " stores 4, mirroring the constructor's
				// mapping.
				Tablero.relacionVel=(relacionVelocidad.Text.Equals(" 1/2 ") ? 2 : relacionVelocidad.Text.Equals(" 1/3 ") ? 3 : 4);
				if(Tablero.parada!=null)
					Tablero.parada.Enabled=true;
			}

			// The scan is stopped and started again only if one is running, and only after all new
			// values are stored.
			if(Funcion.Barrido.barriendo)
			{
				Funcion.Barrido.pararBarrido();
				Funcion.Barrido.iniciarBarrido();
			}
			Close();
		}

		/// <summary>
		/// Rutina del evento click del botón de predeterminados.
		/// </summary>
		private void predeterminados_Click(object sender, System.EventArgs e)
		{
			// "Restore" reloads the values last saved on the board, not factory defaults, because
			// aceptar_Click writes them back there. The stop type is restored too; the two-press
			// ratio is not.
			transparencia.Checked=(Tablero.transparencia ? true : false);
			// Exactly one radio is checked when tipoParada is one of the three constants.
			pulsacionSimple.Checked=(Tablero.tipoParada!=Tablero.P_SIMPLE ? false : true);
			pulsacionCompuesta.Checked=(Tablero.tipoParada==Tablero.P_COMPUESTO);
			pulsacionDoble.Checked=(Tablero.tipoParada==Tablero.P_DOBLE);
			tipoParada_Click(null,null);
			// The boxes get the stored values first and the sliders are then set from the boxes,
			// so speedScan 1550 gives box 15.5 and slider 1550.
			boxBarrido.Text=(Tablero.speedScan/100.00).ToString();
			boxCursor.Text=Tablero.speedCursor.ToString();
			boxGrado.Text=Tablero.opacidad.ToString();
			
			trackBarrido.Value=(int)(boxBarrido.Value*100);
			trackCursor.Value=(int)boxCursor.Value;
			trackOpacidad.Value=(int)boxGrado.Value;
		}

		/// <summary>
		/// Rutina del evento click del botón de barrido avanzado.
		/// </summary>
		private void barridoAvanzado_Click(object sender, System.EventArgs e)
		{
			// The dialog receives this form, and ShowDialog blocks until it is closed.
			barridoAvanzado ventanaAvanzado=new barridoAvanzado(this);
			ventanaAvanzado.ShowInTaskbar=false;
			ventanaAvanzado.ShowDialog();
		}


		/// <summary>
		/// Rutina del evento ValueChanged.
		/// </summary>
		private void boxBarrido_ValueChanged(object sender, System.EventArgs e)
		{
			// For 7.5 the slider becomes 750. The box range of 5 to 200 times 100 equals the
			// slider range, so the product fits.
			if(boxBarrido.Value>=boxBarrido.Minimum && boxBarrido.Value<=boxBarrido.Maximum)
				trackBarrido.Value=(int)(boxBarrido.Value*100);
		}

		/// <summary>
		/// Rutina del evento ValueChanged.
		/// </summary>
		private void boxGrado_ValueChanged(object sender, System.EventArgs e)
		{
			// boxGrado sets no Maximum, so it keeps the NumericUpDown default of 100, which
			// matches the slider's maximum.
			if(boxGrado.Value>=boxGrado.Minimum && boxGrado.Value<=boxGrado.Maximum)
				trackOpacidad.Value=(int)boxGrado.Value;
		}

		/// <summary>
		/// Rutina del evento ValueChanged.
		/// </summary>
		private void boxCursor_ValueChanged(object sender, System.EventArgs e)
		{
			if(boxCursor.Value>=boxCursor.Minimum && boxCursor.Value<=boxCursor.Maximum)
				trackCursor.Value=(int)boxCursor.Value;
		}

		/// <summary>
		/// Rutina del evento scroll del trackbar del cursor.
		/// </summary>
		private void trackCursor_Scroll(object sender, System.EventArgs e)
		{
			// Scroll is raised only by mouse or keyboard moves, so sliders set in code do not call
			// these handlers back.
			boxCursor.Text=trackCursor.Value.ToString();
		}

		/// <summary>
		/// Rutina del evento scroll del trackbar del barrido.
		/// </summary>
		private void trackBarrido_Scroll(object sender, System.EventArgs e)
		{
			// A slider value of 1550 shows 15.5 in the box.
			boxBarrido.Text=(trackBarrido.Value/100.00).ToString();
		}

		/// <summary>
		/// Rutina del evento scroll del trackbar de la opacidad.
		/// </summary>
		private void trackOpacidad_Scroll(object sender, System.EventArgs e)
		{
			boxGrado.Text=trackOpacidad.Value.ToString();
		}

		
		/// <summary>
		/// Rutina del evento click de los radio button.
		/// </summary>
		private void tipoParada_Click(object sender, System.EventArgs e)
		{
			// The three radio buttons share groupBox4, so only one is checked, and the ratio box
			// and its label are usable only for the two-press stop.
			if(pulsacionDoble.Checked==true)
			{
				relacionVelocidad.Enabled=true;
				etiRelacion.Enabled=true;
			}
			else
			{
				relacionVelocidad.Enabled=false;
				etiRelacion.Enabled=false;
			}
		}
	}
}
