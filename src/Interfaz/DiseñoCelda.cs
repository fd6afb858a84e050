/*
 * Edits the image and sound of one board cell in a small dialog. The constructor looks up the cell
 * by accion and shows a 50x50 preview button. It disables the editing controls unless the chosen
 * style is the localized user style. Picks from the file dialogs are written to the local
 * elemento. Aceptar copies them into the matching entry of Tablero.elementos and refreshes the
 * parent form, while Cancelar only closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Tipos;

namespace Interfaz
{
	/// <summary>
	/// Descripción breve de DiseñoCelda.
	/// </summary>
	public class DiseñoCelda : Form
	{
		/// <summary>
		/// The flags combine SND_ASYNC and SND_FILENAME, so the string is read as a file path and
		/// the call returns without waiting for playback.
		/// </summary>
		[DllImport("winmm.dll")] 
		private static extern bool PlaySound(string pszSound, IntPtr hmod, uint fdwSound);
		private const uint SND_ASYNC=0x0001; 
		private const uint SND_FILENAME=0x00020000;


		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button			sonido;
		private System.Windows.Forms.GroupBox		grupoCelda;
		private System.Windows.Forms.Button			imagen;
		private System.Windows.Forms.Label			label;
		private System.Windows.Forms.Button			cancelar;
		private System.Windows.Forms.Button			aceptar;
		private MiBoton								panel;
		private System.Windows.Forms.CheckBox		checkSonido;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Cell entry under edit; the image and sound picks land here until Aceptar copies them.
		/// </summary>
		private Elemento elemento;
		/// <summary>
		/// Name of the cell, used as the lookup key in both element collections.
		/// </summary>
		private string accion;
		/// <summary>
		/// Parent form, asked to refresh its view on Aceptar.
		/// </summary>
		private Diseño diseño;

		/// <summary>
		/// Both elementos and Tablero.elementos must hold an entry named accion with a non-null
		/// Imagen, or the constructor throws a NullReferenceException at the thumbnail or sound
		/// lookup.
		/// </summary>
		public DiseñoCelda(Diseño diseño, string accion, string estilo, MisElementos elementos, string txt)
		{
			this.diseño = diseño;
			//
			// Requerido para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// ActualizarIdioma also sets the group caption, but the later assignment replaces it
			// with txt, so both the window title and the group caption end up as txt.
			ActualizarIdioma(txt);

			// The preview button is built here rather than in InitializeComponent, using the
			// one-argument MiBoton constructor, which only sets the Name.
			panel = new MiBoton("Nada");
			panel.Location = new System.Drawing.Point(145, 18);
			panel.Name = "panel";
			panel.Size = new System.Drawing.Size(50, 50);
			panel.TabIndex = 0;
			panel.Click += new EventHandler(panel_Click);
			grupoCelda.Controls.Add(panel);
			grupoCelda.Text = txt;
			
			this.accion = accion;
			// This entry comes from the collection passed in, but the sound flag and Aceptar
			// use Tablero.elementos.
			elemento = elementos.Item(accion);
			panel.Image = elemento.Imagen.GetThumbnailImage(panel.Width, panel.Height, null, System.IntPtr.Zero);
			panel.BackColor = Tablero.colorBot;
			
			// Setting Checked to false raises CheckedChanged and enables the sound button, so the
			// style check below must come after this to disable it again.
			if (Tablero.elementos.Item(accion).nombreSonido == null)
				checkSonido.Checked = true;
			else
				checkSonido.Checked = false;
			
			// Only the user style is editable; Cancelar and the preview button stay enabled, so a
			// click on the preview still plays the current sound.
			if (!estilo.Equals(Tablero.Idiomas.GetString("strEstiloUsuario", Thread.CurrentThread.CurrentCulture)))
			{
				sonido.Enabled = false;
				imagen.Enabled = false;
				checkSonido.Enabled = false;
				aceptar.Enabled = false;
				label1.Enabled = false;
			}
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.sonido = new System.Windows.Forms.Button();
			this.grupoCelda = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkSonido = new System.Windows.Forms.CheckBox();
			this.label = new System.Windows.Forms.Label();
			this.imagen = new System.Windows.Forms.Button();
			this.cancelar = new System.Windows.Forms.Button();
			this.aceptar = new System.Windows.Forms.Button();
			this.grupoCelda.SuspendLayout();
			this.SuspendLayout();
			// 
			// sonido
			// 
			this.sonido.Enabled = false;
			this.sonido.Location = new System.Drawing.Point(139, 118);
			this.sonido.Name = "sonido";
			this.sonido.Size = new System.Drawing.Size(96, 23);
			this.sonido.TabIndex = 3;
			this.sonido.Text = "Cambiar sonido";
			this.sonido.Click += new System.EventHandler(this.sonido_Click);
			// 
			// grupoCelda
			// 
			this.grupoCelda.Controls.Add(this.label1);
			this.grupoCelda.Controls.Add(this.checkSonido);
			this.grupoCelda.Controls.Add(this.label);
			this.grupoCelda.Controls.Add(this.imagen);
			this.grupoCelda.Controls.Add(this.sonido);
			this.grupoCelda.Location = new System.Drawing.Point(16, 16);
			this.grupoCelda.Name = "grupoCelda";
			this.grupoCelda.Size = new System.Drawing.Size(260, 154);
			this.grupoCelda.TabIndex = 1;
			this.grupoCelda.TabStop = false;
			this.grupoCelda.Text = "Nombre Celda";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(39, 86);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Imagen: ";
			// 
			// checkSonido
			// 
			this.checkSonido.Checked = true;
			this.checkSonido.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSonido.Location = new System.Drawing.Point(24, 118);
			this.checkSonido.Name = "checkSonido";
			this.checkSonido.Size = new System.Drawing.Size(93, 24);
			this.checkSonido.TabIndex = 2;
			this.checkSonido.Text = "Sin sonido";
			this.checkSonido.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkSonido.CheckedChanged += new System.EventHandler(this.checkSonido_CheckedChanged);
			// 
			// label
			// 
			this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label.Location = new System.Drawing.Point(24, 27);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(95, 23);
			this.label.TabIndex = 3;
			this.label.Text = "Vista previa";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imagen
			// 
			this.imagen.Location = new System.Drawing.Point(140, 80);
			this.imagen.Name = "imagen";
			this.imagen.Size = new System.Drawing.Size(96, 23);
			this.imagen.TabIndex = 1;
			this.imagen.Text = "Cambiar imagen";
			this.imagen.Click += new System.EventHandler(this.imagen_Click);
			// 
			// cancelar
			// 
			this.cancelar.Location = new System.Drawing.Point(202, 182);
			this.cancelar.Name = "cancelar";
			this.cancelar.TabIndex = 5;
			this.cancelar.Text = "Cancelar";
			this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
			// 
			// aceptar
			// 
			this.aceptar.Location = new System.Drawing.Point(122, 182);
			this.aceptar.Name = "aceptar";
			this.aceptar.TabIndex = 4;
			this.aceptar.Text = "Aceptar";
			this.aceptar.Click += new System.EventHandler(this.aceptar_Click);
			// 
			// DiseñoCelda
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 217);
			this.Controls.Add(this.aceptar);
			this.Controls.Add(this.cancelar);
			this.Controls.Add(this.grupoCelda);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DiseñoCelda";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DiseñoCelda";
			this.TopMost = true;
			this.grupoCelda.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Every caption comes from the Tablero.Idiomas resources in the current thread culture,
		/// and txt becomes the window title.
		/// </summary>
		private void ActualizarIdioma(string txt)
		{
			sonido.Text = Tablero.Idiomas.GetString("strCambiarSonido", Thread.CurrentThread.CurrentCulture);
			grupoCelda.Text = Tablero.Idiomas.GetString("strDisenoIcono", Thread.CurrentThread.CurrentCulture);
			label1.Text = Tablero.Idiomas.GetString("strImagen", Thread.CurrentThread.CurrentCulture);
			checkSonido.Text = Tablero.Idiomas.GetString("strSinSonido", Thread.CurrentThread.CurrentCulture);
			label.Text = Tablero.Idiomas.GetString("strVistaPrevia", Thread.CurrentThread.CurrentCulture);
			imagen.Text = Tablero.Idiomas.GetString("strCambiarImagen", Thread.CurrentThread.CurrentCulture);
			cancelar.Text = Tablero.Idiomas.GetString("strCancelar", Thread.CurrentThread.CurrentCulture);
			aceptar.Text = Tablero.Idiomas.GetString("strAceptar", Thread.CurrentThread.CurrentCulture);
			this.Text = txt;
		}

		/// <summary>
		/// Permite seleccionar la imagen para la celda.
		/// </summary>
		private void imagen_Click(object sender, System.EventArgs e)
		{
			// Any failure in the dialog or while loading the file shows the localized image error
			// instead of throwing.
			try
			{
				OpenFileDialog f = new OpenFileDialog();
				// Only GIF files are offered.
				f.Filter = "Ficheros GIF (*.gif)|*.gif"; 
				if (f.ShowDialog()==DialogResult.OK)
				{
					// The stored image is a panel-sized thumbnail, so later users of
					// Elemento.Imagen get a 50x50 image. The name is kept only once the file
					// has been read as an image, and the full-size image is released.
					using (Image original = System.Drawing.Image.FromFile(f.FileName))
					{
						elemento.Imagen = original.GetThumbnailImage(panel.Width, panel.Height, null, System.IntPtr.Zero);
						panel.Image = original.GetThumbnailImage(panel.Width, panel.Height, null, System.IntPtr.Zero);
					}
					elemento.nombreImagen = f.FileName;
				}
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Tablero.Idiomas.GetString("strErrorImagen", Thread.CurrentThread.CurrentCulture), Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));
			}
		}

		/// <summary>
		/// Permite seleccionar el nombre del fichero de sonido para la celda.
		/// </summary>
		private void sonido_Click(object sender, System.EventArgs e)
		{
			// Only the path is stored; the file is neither opened nor checked here, so a bad file
			// surfaces only when it is played.
			try
			{
				OpenFileDialog f = new OpenFileDialog();
				f.Filter = "Ficheros WAV (*.wav)|*.wav";	
				if (f.ShowDialog()==DialogResult.OK)
					elemento.nombreSonido = f.FileName;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Tablero.Idiomas.GetString("strErrorSonido", Thread.CurrentThread.CurrentCulture), Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));
			}
		}

		/// <summary>
		/// The sound button is usable only while "Sin sonido" is unchecked.
		/// </summary>
		private void checkSonido_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkSonido.Checked)
				sonido.Enabled = false;
			else
				sonido.Enabled = true;
		}

		/// <summary>
		/// Método que se ejecuta al pulsar sobre la imagen, reproduce el sonido de la celda.
		/// </summary>
		private void panel_Click(object sender, EventArgs e)
		{
			// Plays only when the cell has a sound and "Sin sonido" is unchecked.
			if (!checkSonido.Checked && elemento.nombreSonido!=null)
				PlaySound(elemento.nombreSonido, (IntPtr)0, SND_ASYNC | SND_FILENAME);
		}

		/// <summary>
		/// Método que se ejecuta al pulsar cancelar, no almacena los cambios.
		/// </summary>
		private void cancelar_Click(object sender, System.EventArgs e)
		{
			// Nothing is copied to Tablero.elementos here; edits exist only in elemento.
			this.Close();
		}

		/// <summary>
		/// Método que se ejecuta al pulsar aceptar, almacena los cambios.
		/// </summary>
		private void aceptar_Click(object sender, System.EventArgs e)
		{
			// Image and name are copied before the parent refresh. The refresh is called with null
			// sender and args, so that handler must not use them.
			Tablero.elementos.Item(accion).Imagen=elemento.Imagen;
			Tablero.elementos.Item(accion).nombreImagen=elemento.nombreImagen;
			
			diseño.comboEstilo_SelectedIndexChanged(null, null);
			
			// Checked clears the sound. Unchecked with no file picked leaves the stored sound as
			// it was. For example, an unchecked box on a cell whose sound is still null keeps it
			// null.
			if (checkSonido.Checked)
				Tablero.elementos.Item(accion).nombreSonido = null;
			else if (elemento.nombreSonido!=null)
				Tablero.elementos.Item(accion).nombreSonido = elemento.nombreSonido ;

			this.Close();
		}
	}
}
