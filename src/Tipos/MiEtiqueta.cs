using System.Drawing;
using System.Windows.Forms;

using Manejo;

namespace Tipos
{
	/// <summary>
	/// Descripción breve de MiEtiqueta.
	/// </summary>
	public class MiEtiqueta : Label
	{
		/// <summary>
		/// True for the source images, whose image is copied out and never replaced.
		/// </summary>
		public bool original;

		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public MiEtiqueta()
		{
			this.MouseDown += new MouseEventHandler(MiEtiqueta_MouseDown);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public MiEtiqueta(string name, bool original)
		{
			this.Name=name;
			this.original=original;
			this.MouseDown += new MouseEventHandler(MiEtiqueta_MouseDown);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public MiEtiqueta(bool original)
		{
			this.original=original;
			this.MouseDown += new MouseEventHandler(MiEtiqueta_MouseDown);
		}

		/// <summary>
		/// Método que se ejecuta cuando se pulsa una de las imágenes de la parte inferior de la pantalla.
		/// </summary>
		public void MiEtiqueta_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (original)
			{
				if (Interfaz.DiseñoAvanzado.arrastre==null)							// No hay nada de tipo arrastre
				{
					Interfaz.DiseñoAvanzado.arrastre = new Arrastre(this);
				}
				else																// Ya existe un arrastre
				{
					// A second press on a source while a drag is active is passed to the form's
					// MouseDown handler.
					Interfaz.DiseñoAvanzado.DiseñoAvanzado_MouseDown(null, null);
				}
			}
			else
			{
				if (Interfaz.DiseñoAvanzado.arrastre!=null)							// Se puede realizar el cambio
				{
					Image temp=Interfaz.DiseñoAvanzado.arrastre.etiqueta.Image;
					string nombreTemp=Interfaz.DiseñoAvanzado.arrastre.etiqueta.Name;
					if (!Interfaz.DiseñoAvanzado.arrastre.etiqueta.original)
					{
						Interfaz.DiseñoAvanzado.arrastre.etiqueta.Image=this.Image;
						Interfaz.DiseñoAvanzado.arrastre.etiqueta.Name=this.Name;
					}
					
					this.Image=temp;
					this.Name=nombreTemp;
					Interfaz.DiseñoAvanzado.arrastre=null;
					// Clears the drag so the next press starts a new one.
					Interfaz.DiseñoAvanzado.chivato.Text="no";
				}
				else if(this.Image!=null)											// Hay que crear un nuevo arrastre
				{
					Interfaz.DiseñoAvanzado.arrastre = new Arrastre(this);
				}
			}
		}
	}
}
