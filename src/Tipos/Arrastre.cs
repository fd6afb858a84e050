namespace Tipos
{
	/// <summary>
	/// Arrastre en curso en DiseñoAvanzado: la etiqueta arrastrada, cuyo nombre pasa a chivato
	/// para que cambie el cursor.
	/// </summary>
	public class Arrastre
	{
		public MiEtiqueta etiqueta;

		public Arrastre(MiEtiqueta etiqueta)
		{
			this.etiqueta = etiqueta;
			Interfaz.DiseñoAvanzado.chivato.Text = etiqueta.Name;
		}
	}
}
