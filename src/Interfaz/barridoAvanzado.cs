/*
 * A dialog for choosing how the board is scanned and how many passes run before the second phase
 * stops. All state is read from and written to static members of Tablero. The constructor fills in
 * localized texts, then loads the current scan mode, board type and pass count into the controls.
 * Accepting writes the selection back, refreshes the title and disables the cancel button of the
 * configuration form that opened it. The radio handlers switch the pass controls on only for the
 * two-phase modes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tipos;

namespace Interfaz
{
	/// <summary>
	/// Descripción breve de barridoAvanzado.
	/// </summary>
	public class barridoAvanzado : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grupoBarrido;
		private System.Windows.Forms.RadioButton barridoSecuencial;
		private System.Windows.Forms.RadioButton barridoSecuencialCol;
		private System.Windows.Forms.RadioButton barridoFilas;
    private System.Windows.Forms.RadioButton barridoColumnas;
		private System.Windows.Forms.Button cancelar;
		private System.Windows.Forms.Button aceptar;
		private System.Windows.Forms.Label etiPasadas1;
		private System.Windows.Forms.Label etiPasadas2;
		private System.Windows.Forms.NumericUpDown pasadas;
		/// <summary>
		/// The configuration form that opened this dialog, kept so its cancel button can be
		/// disabled after accepting.
		/// </summary>
		private Interfaz.configuracion conf;
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.Container components = null;

	    /// <summary>
	    /// The controls must exist before their texts and values are set, so InitializeComponent
	    /// runs first.
	    /// </summary>
	    public barridoAvanzado (configuracion c)
		{
			conf=c;
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			ActualizarIdioma();
			cargarValores();
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
        private void InitializeComponent()
        {
            this.barridoSecuencial = new System.Windows.Forms.RadioButton();
            this.barridoSecuencialCol = new System.Windows.Forms.RadioButton();
            this.barridoFilas = new System.Windows.Forms.RadioButton();
            this.barridoColumnas = new System.Windows.Forms.RadioButton();
            this.grupoBarrido = new System.Windows.Forms.GroupBox();
            this.pasadas = new System.Windows.Forms.NumericUpDown();
            this.etiPasadas2 = new System.Windows.Forms.Label();
            this.etiPasadas1 = new System.Windows.Forms.Label();
            this.cancelar = new System.Windows.Forms.Button();
            this.aceptar = new System.Windows.Forms.Button();
            this.grupoBarrido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pasadas)).BeginInit();
            this.SuspendLayout();
            // 
            // barridoSecuencial
            // 
            this.barridoSecuencial.Checked = true;
            this.barridoSecuencial.Location = new System.Drawing.Point(24, 24);
            this.barridoSecuencial.Name = "barridoSecuencial";
            this.barridoSecuencial.Size = new System.Drawing.Size(160, 24);
            this.barridoSecuencial.TabIndex = 0;
            this.barridoSecuencial.TabStop = true;
            this.barridoSecuencial.Text = "Barrido secuencial por filas";
            this.barridoSecuencial.CheckedChanged += new System.EventHandler(this.barridoSecuencial_CheckedChanged);
            // 
            // barridoSecuencialCol
            // 
            this.barridoSecuencialCol.Location = new System.Drawing.Point(24, 56);
            this.barridoSecuencialCol.Name = "barridoSecuencialCol";
            this.barridoSecuencialCol.Size = new System.Drawing.Size(192, 24);
            this.barridoSecuencialCol.TabIndex = 1;
            this.barridoSecuencialCol.Text = "Barrido secuencial por columnas";
            this.barridoSecuencialCol.CheckedChanged += new System.EventHandler(this.barridoSecuencial_CheckedChanged);
            // 
            // barridoFilas
            // 
            this.barridoFilas.Location = new System.Drawing.Point(24, 88);
            this.barridoFilas.Name = "barridoFilas";
            this.barridoFilas.Size = new System.Drawing.Size(160, 24);
            this.barridoFilas.TabIndex = 2;
            this.barridoFilas.Text = "Barrido por filas (dos fases)";
            this.barridoFilas.CheckedChanged += new System.EventHandler(this.barridoFases_CheckedChanged);
            // 
            // barridoColumnas
            // 
            this.barridoColumnas.Location = new System.Drawing.Point(24, 120);
            this.barridoColumnas.Name = "barridoColumnas";
            this.barridoColumnas.Size = new System.Drawing.Size(200, 24);
            this.barridoColumnas.TabIndex = 3;
            this.barridoColumnas.Text = "Barrido por columnas (dos fases)";
            this.barridoColumnas.CheckedChanged += new System.EventHandler(this.barridoFases_CheckedChanged);
            // 
            // grupoBarrido
            // 
            this.grupoBarrido.Controls.Add(this.pasadas);
            this.grupoBarrido.Controls.Add(this.etiPasadas2);
            this.grupoBarrido.Controls.Add(this.etiPasadas1);
            this.grupoBarrido.Controls.Add(this.barridoSecuencial);
            this.grupoBarrido.Controls.Add(this.barridoColumnas);
            this.grupoBarrido.Controls.Add(this.barridoFilas);
            this.grupoBarrido.Controls.Add(this.barridoSecuencialCol);
            this.grupoBarrido.Location = new System.Drawing.Point(16, 16);
            this.grupoBarrido.Name = "grupoBarrido";
            this.grupoBarrido.Size = new System.Drawing.Size(232, 200);
            this.grupoBarrido.TabIndex = 4;
            this.grupoBarrido.TabStop = false;
            this.grupoBarrido.Text = "Tipos de barrido";
            // 
            // pasadas
            // 
            this.pasadas.Enabled = false;
            this.pasadas.Location = new System.Drawing.Point(141, 160);
            this.pasadas.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.pasadas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pasadas.Name = "pasadas";
            this.pasadas.Size = new System.Drawing.Size(32, 20);
            this.pasadas.TabIndex = 4;
            this.pasadas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // etiPasadas2
            // 
            this.etiPasadas2.Enabled = false;
            this.etiPasadas2.Location = new System.Drawing.Point(176, 160);
            this.etiPasadas2.Name = "etiPasadas2";
            this.etiPasadas2.Size = new System.Drawing.Size(50, 16);
            this.etiPasadas2.TabIndex = 6;
            this.etiPasadas2.Text = "pasada/s";
            // 
            // etiPasadas1
            // 
            this.etiPasadas1.Enabled = false;
            this.etiPasadas1.Location = new System.Drawing.Point(16, 152);
            this.etiPasadas1.Name = "etiPasadas1";
            this.etiPasadas1.Size = new System.Drawing.Size(128, 32);
            this.etiPasadas1.TabIndex = 5;
            this.etiPasadas1.Text = "Segunda fase del barrido desacivada tras";
            // 
            // cancelar
            // 
            this.cancelar.Location = new System.Drawing.Point(176, 232);
            this.cancelar.Name = "cancelar";
            this.cancelar.Size = new System.Drawing.Size(72, 24);
            this.cancelar.TabIndex = 6;
            this.cancelar.Text = "Cancelar";
            this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
            // 
            // aceptar
            // 
            this.aceptar.Location = new System.Drawing.Point(88, 232);
            this.aceptar.Name = "aceptar";
            this.aceptar.Size = new System.Drawing.Size(80, 24);
            this.aceptar.TabIndex = 5;
            this.aceptar.Text = "Aceptar";
            this.aceptar.Click += new System.EventHandler(this.aceptar_Click);
            // 
            // barridoAvanzado
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(266, 280);
            this.Controls.Add(this.cancelar);
            this.Controls.Add(this.aceptar);
            this.Controls.Add(this.grupoBarrido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(272, 304);
            this.MinimumSize = new System.Drawing.Size(272, 304);
            this.Name = "barridoAvanzado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opciones avanzadas";
            this.TopMost = true;
            this.grupoBarrido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pasadas)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Each key is looked up for the current thread culture, replacing the designer's Spanish
		/// defaults.
		/// </summary>
		private void ActualizarIdioma() {
			barridoSecuencial.Text = Tablero.Idiomas.GetString("strBarridoSecFilas", System.Threading.Thread.CurrentThread.CurrentCulture);
			barridoSecuencialCol.Text = Tablero.Idiomas.GetString("strBarridoSecColumnas", System.Threading.Thread.CurrentThread.CurrentCulture);
			barridoFilas.Text = Tablero.Idiomas.GetString("strBarridoFilas", System.Threading.Thread.CurrentThread.CurrentCulture);
			barridoColumnas.Text = Tablero.Idiomas.GetString("strBarridoColumnas", System.Threading.Thread.CurrentThread.CurrentCulture);
			grupoBarrido.Text = Tablero.Idiomas.GetString("strTiposBarrido", System.Threading.Thread.CurrentThread.CurrentCulture);
			etiPasadas2.Text = Tablero.Idiomas.GetString("strPasadas2", System.Threading.Thread.CurrentThread.CurrentCulture);
			etiPasadas1.Text = Tablero.Idiomas.GetString("strPasadas1", System.Threading.Thread.CurrentThread.CurrentCulture);
			cancelar.Text = Tablero.Idiomas.GetString("strCancelar", System.Threading.Thread.CurrentThread.CurrentCulture);
			aceptar.Text = Tablero.Idiomas.GetString("strAceptar", System.Threading.Thread.CurrentThread.CurrentCulture);
			this.Text = Tablero.Idiomas.GetString("strOpcionesAvanzadas", System.Threading.Thread.CurrentThread.CurrentCulture);
		}
		private void cargarValores () {
			// If tipoBarrido matches no constant, the designer default stays: sequential by rows
			// is checked. Checking a button here also raises its CheckedChanged handler, which
			// updates the pass controls.
			if (Tablero.tipoBarrido == Tablero.B_SEC_FIL) barridoSecuencial.Checked = true;
			else if (Tablero.tipoBarrido == Tablero.B_SEC_COL) barridoSecuencialCol.Checked = true;
			else if (Tablero.tipoBarrido == Tablero.B_FILAS) barridoFilas.Checked = true;
			else if (Tablero.tipoBarrido == Tablero.B_COLUMNAS) barridoColumnas.Checked = true;
			
			// Only the grid board allows the two-phase modes. Horizontal and vertical boards allow
			// only the sequential ones, and T_SOLOBOTON disables all four.
			if (Tablero.tipoTablero == Tablero.T_HORIZONTAL) {
				barridoSecuencial.Enabled = true;
				barridoSecuencialCol.Enabled = true;
				barridoFilas.Enabled = false;
				barridoColumnas.Enabled = false;
				pasadas.Enabled = false;
			}
			else if (Tablero.tipoTablero == Tablero.T_VERTICAL) {
				barridoSecuencial.Enabled = true;
				barridoSecuencialCol.Enabled = true;
				barridoFilas.Enabled = false;
				barridoColumnas.Enabled = false;
				pasadas.Enabled = false;
			}
			else if (Tablero.tipoTablero == Tablero.T_CUADRICULA) {
				barridoSecuencial.Enabled = true;
				barridoSecuencialCol.Enabled = true;
				barridoFilas.Enabled = true;
				barridoColumnas.Enabled = true;
				// Example: a grid board saved with B_FILAS gives barridoFilas checked, so the pass
				// counter is enabled.
				pasadas.Enabled = barridoFilas.Checked || barridoColumnas.Checked;
			} else if (Tablero.tipoTablero == Tablero.T_SOLOBOTON) {
				barridoSecuencial.Enabled = false;
				barridoSecuencialCol.Enabled = false;
				barridoFilas.Enabled = false;
				barridoColumnas.Enabled = false;
				pasadas.Enabled = false;
			}
			// The value must lie within the designer range of 1 to 9, or NumericUpDown throws.
			pasadas.Value = Tablero.pasadas;
		}

		private void aceptar_Click(object sender, System.EventArgs e)
		{
			// If no button is checked, tipoBarrido keeps its previous value.
			if (barridoSecuencial.Checked) 
				Tablero.tipoBarrido = Tablero.B_SEC_FIL;
			else if (barridoSecuencialCol.Checked) 
				Tablero.tipoBarrido = Tablero.B_SEC_COL;
			else if (barridoFilas.Checked) 
				Tablero.tipoBarrido = Tablero.B_FILAS;
			else if (barridoColumnas.Checked) 
				Tablero.tipoBarrido = Tablero.B_COLUMNAS;

      // The window title is rebuilt so it reflects the newly chosen mode.
      Tablero.CambiarTitulo(Tablero.Idiomas.GetString("strTitulo",System.Threading.Thread.CurrentThread.CurrentCulture));

			// tipoBarrido is already stored before this point. A failure here only shows a warning
			// and leaves the dialog open.
			try {				
				Tablero.pasadas=(int) pasadas.Value;
			}
			catch
			{
				MessageBox.Show(Tablero.Idiomas.GetString("strErrorPasadasIncorrecto",System.Threading.Thread.CurrentThread.CurrentCulture),Tablero.Idiomas.GetString("strAviso",System.Threading.Thread.CurrentThread.CurrentCulture));
				return;
			}

			// Disabled only after a successful accept; cancelling leaves the configuration form's
			// button as it was.
			conf.cancelar.Enabled = false;
			Close();

		}

		private void cancelar_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Shared by both two-phase buttons. It tests their state rather than the sender, so
		/// unchecking one while checking the other still gives the right result.
		/// </summary>
		private void barridoFases_CheckedChanged(object sender, System.EventArgs e)
		{
			if (barridoFilas.Checked || barridoColumnas.Checked) {
				etiPasadas1.Enabled = true;
				etiPasadas2.Enabled = true;
				pasadas.Enabled = true;
			}
			else {
				etiPasadas1.Enabled = false;
				etiPasadas2.Enabled = false;
				pasadas.Enabled = false;
			}

		}

		/// <summary>
		/// Shared by both sequential buttons. Choosing either one always disables the pass counter
		/// and its labels.
		/// </summary>
		private void barridoSecuencial_CheckedChanged(object sender, System.EventArgs e)
		{
			etiPasadas1.Enabled = false;
			etiPasadas2.Enabled = false;
			pasadas.Enabled = false;
		}

	}
}
