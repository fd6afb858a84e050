using System;
using System.Collections;
using System.Windows.Forms;

namespace Tipos
{
	/// <summary>
	/// Descripción breve de MiColeccion.
	/// </summary>
	public class MiColeccion : CollectionBase
	{
		public MiColeccion()
		{
		}
	
		/// <summary>
		/// Añadir boton a la lista.
		/// </summary>
		public void Add(MiBoton m)
		{
			this.List.Add(m);
		}
  
		/// <summary>
		/// Eliminar boton de la lista.
		/// </summary>
		public void Remove(int indice)
		{
			// Indexes outside the list are ignored.
			if (indice < Count && indice > -1)
				this.List.RemoveAt(indice);
		}

		/// <summary>
		/// Eliminar boton de la lista.
		/// </summary>
		public void Eliminar(string name)
		{
			for (int i=0;i<Count;i++)
			{
				MiBoton button=this.Item(i);
				// the next button moves into place i, so it is looked at next
				if (button.Name.Equals(name))
					this.Remove(i--);
			}
		}

		/// <summary>
		/// Eliminar boton de la lista.
		/// </summary>
		public void Eliminar(int indice)
		{
			this.Remove(indice);
		}
	
		/// <summary>
		/// Buscar el boton de la lista segun su indice.
		/// </summary>
		public MiBoton Item(int indice)
		{
			return ((MiBoton)(this.List[indice]));
		}
	
		[System.Runtime.CompilerServices.IndexerName("Boton")]
		public MiBoton this[int indice]
		{
			get { return Item(indice); }
		}

		/// <summary>
		/// Buscar el boton de la lista segun su nombre.
		/// </summary>
		public MiBoton Item(string name)
		{
			for (int i=0;i<Count;i++)
			{
				MiBoton button=this.Item(i);
				if (button.Name.Equals(name))
					return button;
			}
			return null;
		}

		/// <summary>
		/// Buscar el boton de la lista segun su nombre.
		/// </summary>
		public bool Existe(string name)
		{
			for (int i=0;i<Count;i++)
			{
				MiBoton button=this.Item(i);
				if (button.Name.Equals(name))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Elimina todos los botones CELDA de la lista.
		/// </summary>
		public int EliminarVacios()
		{
			int cont=0;
			for (int i=Count-1;i>-1;i--)
			{
				MiBoton m = Item(i);
				if (m.Name.Equals("Nada"))
				{
					this.Eliminar(i);
					cont++;
				}
				else
					return cont;
			}
			return cont;
		}
	}
}
