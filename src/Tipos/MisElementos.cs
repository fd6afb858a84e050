using System;
using System.Collections;

namespace Tipos
{
	/// <summary>
	/// Descripción breve de MisElementos.
	/// </summary>
	public class MisElementos : CollectionBase
	{
		public MisElementos()
		{
		}

		/// <summary>
		/// Añadir elemento a la lista.
		/// </summary>
		public void Add(Elemento e)
		{
			this.List.Add(e);
		}

		/// <summary>
		/// Eliminar elemento de la lista.
		/// </summary>
		public void Remove(int indice)
		{
			if (indice < Count && indice > -1)
				this.List.RemoveAt(indice);
		}

		/// <summary>
		/// Eliminar elemento de la lista.
		/// </summary>
		public void Eliminar(string name)
		{
			for (int i=0;i<Count;i++)
			{
				Elemento e=this.Item(i);
				if (e.nombre.Equals(name))
				{
					this.Remove(i);
					break;
				}
			}
		}

		/// <summary>
		/// Elimina todos los elementos CELDA de la lista.
		/// </summary>
		public int EliminarVacios()
		{
			int cont=0;
			for (int i=Count-1;i>-1;i--)
			{
				Elemento e = Item(i);
				if (e.nombre.Equals("Nada"))
				{
					this.Remove(i);
					cont++;
				}
				else
					return cont;
			}
			return cont;
		}
		
		/// <summary>
		/// Buscar el elemento de la lista segun su indice.
		/// </summary>
		public Elemento Item(int indice)
		{
			return ((Elemento)(this.List[indice]));
		}

		/// <summary>
		/// Buscar el elemento de la lista segun su nombre.
		/// </summary>
		public Elemento Item(string name)
		{
			for (int i=0;i<Count;i++)
			{
				Elemento e=this.Item(i);
				if (e.nombre.Equals(name))
					return e;
			}
			return null;
		}

		/// <summary>
		/// Buscar el elemento de la lista segun su Imagen.
		/// </summary>
		public Elemento Item(System.Drawing.Image imagen)
		{
			for (int i=0;i<Count;i++)
			{
				Elemento e=this.Item(i);
				if (e.Imagen!=null && e.Imagen.Equals(imagen))
					return e;
			}
			return null;
		}

		/// <summary>
		/// Buscar el elemento de la lista segun su nombre.
		/// </summary>
		public bool Existe(string name)
		{
			for (int i=0;i<Count;i++)
			{
				Elemento e=this.Item(i);
				if (e.nombre.Equals(name))
					return true;
			}
			return false;
		}
	}
}
