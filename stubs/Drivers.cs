// Stand-ins for the input drivers of the suite (devices): the click and keyboard drivers do
// nothing here, stubs/pulsar sends the switch codes; Parametros is the sound driver's settings dialog.
using System;
using System.Windows.Forms;

namespace Driver_Clic
{
	public class Driver_Clic : IDisposable
	{
		public void Dispose() {}
	}
}

namespace Driver_Teclado
{
	public class Driver_Teclado : IDisposable
	{
		public void Dispose() {}
	}
}

namespace Driver_Sonido
{
	public class Parametros : Form
	{
		public Parametros()
		{
			Button aceptar = new Button();
			aceptar.Text = "Aceptar";
			aceptar.Location = new System.Drawing.Point(100, 60);
			aceptar.Click += new EventHandler(aceptar_Click);
			Text = "Driver_Sonido";
			ClientSize = new System.Drawing.Size(280, 100);
			Controls.Add(aceptar);
			AcceptButton = aceptar;
		}

		private void aceptar_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
