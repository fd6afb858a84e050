/*
 * Defines the board button. It loads its image and sets a tooltip from the localized resource
 * "str" plus its name. On selection it plays the element's sound if enabled, paints itself with
 * the focus colour and restores the previous button's colour. Tablero.oldActivo records the last
 * selected button.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace Tipos
{
	/// <summary>
	/// Descripción breve de MiBoton.
	/// </summary>
	public class MiBoton : Button
	{
		[DllImport("winmm.dll")] 
		private static extern bool PlaySound(string pszSound, IntPtr hmod, uint fdwSound);
		private const uint SND_ASYNC=0x0001; 
		private const uint SND_FILENAME=0x00020000;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip toolTip;
		public System.Drawing.Image			changeImage;
		public System.Drawing.Image			originalImage;
		public string						orden;
		
		/// <summary>
		/// Constructor para el botón indicador de la posición en la que se realiza el click.
		/// </summary>
		public MiBoton(string texto)
		{
			// Skips InitializeComponent, size, image and tooltip; only the name is set.
			this.Name=texto;
		}

		/// <summary>
		/// Constructor para los botones.
		/// </summary>
		public MiBoton(string texto, int tab)
		{
			InitializeComponent();

			this.Name=texto;
			this.Size=new Size(Tablero.anchoBoton, Tablero.altoBoton);
			this.TabIndex=tab;

			// Tablero.elementos must hold texto with a non-null nombreImagen, or this throws.
			string nombre = Tablero.elementos.Item(texto).nombreImagen;
			if (!nombre.Equals(""))
			{
				originalImage=System.Drawing.Image.FromFile(nombre);
				this.Image=originalImage;
			}

			toolTip = new ToolTip();
			// Changes the calling thread's culture as a side effect.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(Tablero.CultureInfo);
			toolTip.SetToolTip(this, Tablero.Idiomas.GetString("str"+texto, Thread.CurrentThread.CurrentCulture));
		}

		/// <summary>
		/// Constructor para los botones del menú.
		/// </summary>
		public MiBoton(string texto, int tab, string file)
		{
			InitializeComponent();

			this.Name=texto;
			this.Size=new Size(Tablero.anchoBoton, Tablero.altoBoton);
			this.TabIndex=tab;

			if (!file.Equals(""))
			{
				originalImage=System.Drawing.Image.FromFile(file);
				this.Image=originalImage;
			}

			toolTip = new ToolTip();
			Thread.CurrentThread.CurrentCulture = new CultureInfo(Tablero.CultureInfo);
			toolTip.SetToolTip(this, Tablero.Idiomas.GetString("str"+texto, Thread.CurrentThread.CurrentCulture));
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

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Returns false only for the four click buttons and Parar, and true for every other name.
		/// </summary>
		public bool barridoArrastre()
		{
			if (Name.Equals("Clic") || Name.Equals("ClicMedio") || Name.Equals("ClicDerecho") || Name.Equals("DobleClic") || Name.Equals("Parar"))
				return false;
			else
				return true;
		}

		/// <summary>
		/// Cambio de color en el botón que recibe el foco.
		/// </summary>
		protected override void Select(bool directed, bool forward)
		{
			// Plays only when the element exists, global sound is on and the element has a sound
			// file.
			if (Tablero.elementos.Item(Name)!=null && Tablero.sonido && Tablero.elementos.Item(Name).nombreSonido!=null)
				PlaySound(Tablero.elementos.Item(Name).nombreSonido, (IntPtr)0, SND_ASYNC | SND_FILENAME);
			
			this.BackColor=Tablero.colorB;
			// The previous button is repainted only when its name differs from the active
			// button's.
			if (Tablero.oldActivo!=null && Tablero.activo!=null && !Tablero.oldActivo.Name.Equals(Tablero.activo.Name))
				Tablero.oldActivo.BackColor=Tablero.colorBot;
			Tablero.oldActivo=this;
			base.Select(directed, forward);
		}
	}
}
