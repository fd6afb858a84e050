/*
 * Builds a small, fixed-size About dialog that stays on top and is centred on screen. It holds a
 * title label and an OK button, and every text comes from the language resources for the current
 * thread's culture.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Tipos;

namespace Interfaz
{
	/// <summary>
	/// Diálogo Acerca de.
	/// </summary>
	public class AcercaDe : Form
	{
		private Label titulo;
		private Button aceptar;

		public AcercaDe()
		{
			titulo = new Label();
			titulo.Location = new Point(16, 16);
			titulo.Size = new Size(208, 24);
			titulo.Text = Tablero.Idiomas.GetString("strTitulo", Thread.CurrentThread.CurrentCulture);
			aceptar = new Button();
			aceptar.Location = new Point(80, 48);
			aceptar.Text = Tablero.Idiomas.GetString("strAceptar", Thread.CurrentThread.CurrentCulture);
			// When the dialog is shown with ShowDialog, a click on this button closes it with OK,
			// and through AcceptButton so does Enter.
			aceptar.DialogResult = DialogResult.OK;
			this.Text = Tablero.Idiomas.GetString("strAcerca", Thread.CurrentThread.CurrentCulture);
			this.ClientSize = new Size(240, 84);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.AcceptButton = aceptar;
			this.Controls.Add(titulo);
			this.Controls.Add(aceptar);
		}
	}
}
