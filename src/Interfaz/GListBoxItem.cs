namespace Interfaz
{
	/// <summary>
	/// Elemento de GListBox: texto e índice de su imagen.
	/// </summary>
	public class GListBoxItem
	{
		public string Text;
		public int ImageIndex;

		public GListBoxItem(string texto, int indice)
		{
			Text = texto;
			ImageIndex = indice;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
