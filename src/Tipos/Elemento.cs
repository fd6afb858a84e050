/*
 * Holds a cell's name, image path, loaded image and sound path. The constructors that take an
 * image path read the image from disk at once unless the path is empty, and that path must not be
 * null.
 */
using System;
using System.Drawing;

namespace Tipos
{
	/// <summary>
	/// Descripción breve de Elemento.
	/// </summary>
	public class Elemento
	{
		public string nombre;
		public string nombreSonido;
		public string nombreImagen;
		public Image Imagen;

		public Elemento(string nombre, string nameImage, string sound)
		{
			this.nombre=nombre;
			nombreImagen=nameImage;
			if (!nombreImagen.Equals(""))
				Imagen=System.Drawing.Image.FromFile(nameImage);
			nombreSonido=sound;
		}

		public Elemento(string nombre, string nameImage)
		{
			this.nombre=nombre;
			nombreImagen=nameImage;
			if (!nombreImagen.Equals(""))
				Imagen=System.Drawing.Image.FromFile(nameImage);
		}
		
		public Elemento(string nombre)
		{
			this.nombre=nombre;
		}
	}
}
