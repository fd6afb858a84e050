/*
 * Starts the program for the whole test run and captures its start-up state. It also offers the
 * static helpers the tests share: reflection access to private handlers and fields, polling with a
 * timeout, and a switch-driver client. The watcher and the alAbrir table let tests answer dialogs
 * that would otherwise wait for a user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Tipos;
using Xunit;

[assembly: AssemblyFixture(typeof(Programa))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program as Principal.Main starts it, once for all tests (its state is static), with a
/// watcher that answers the dialogs it opens: message boxes are noted and closed, other forms get
/// the action a test left for their type.
/// </summary>
public class Programa : IDisposable
{
	public Interfaz.Principal ppal;
	public static List<string> avisos = new List<string>();
	public static Dictionary<string, Action<Form>> alAbrir = new Dictionary<string, Action<Form>>();
	public static Exception errorDialogo;
	public List<string> tableroInicial, avisosIniciales;
	public bool conectadoInicial, barriendoInicial;
	public int tipoTableroInicial;

	public static string Ruta(string relativa) { return Path.Combine(Application.StartupPath, relativa); }

	public Programa()
	{
		// Without the last board file, start-up takes the warning path ArranqueTests checks; the
		// watcher starts first so that warning is recorded.
		File.Delete(Ruta("_Data/_last.xml"));
		new Thread(Vigilar) { IsBackground = true }.Start();
		ppal = new Interfaz.Principal();
		tableroInicial = Nombres();
		avisosIniciales = new List<string>(avisos);
		tipoTableroInicial = Tablero.tipoTablero;
		conectadoInicial = Manejo.Conexion.conectado;
		barriendoInicial = Funcion.Barrido.barriendo;
	}

	/// <summary>Closes the program through its Salir menu and starts it again.</summary>
	public void Reiniciar()
	{
		Invocar(ppal, "salir_Click");
		ppal = new Interfaz.Principal();
	}

	public void Dispose() { ppal.Dispose(); }

	static void Vigilar()
	{
		for (;;)
		{
			Thread.Sleep(50);
			try
			{
				// The open forms are copied to an array because closing one changes the
				// collection. Any InvalidOperationException ends this poll, and the next poll
				// retries.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					string tipo = f.GetType().Name;
					if (tipo == "MessageBoxForm")
					{
						// The message box text comes from its private msgbox_text field when that
						// field exists, otherwise from the form's title.
						FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						lock (avisos) avisos.Add(texto != null ? (string)texto.GetValue(f) : f.Text);
						f.Invoke(new MethodInvoker(f.Close));
					}
					else if (alAbrir.TryGetValue(tipo, out Action<Form> accion))
					{
						// The entry is removed before the action runs, so each registered action
						// answers one form. The action and Close run on the form's thread, and
						// exceptions go to errorDialogo.
						alAbrir.Remove(tipo);
						try { f.Invoke(new MethodInvoker(() => { accion(f); f.Close(); })); }
						catch (Exception e) { errorDialogo = e; }
					}
				}
			}
			catch (InvalidOperationException) {}
		}
	}

	public static List<string> Nombres()
	{
		return Tablero.coleccion.Cast<MiBoton>().Select(b => b.Name).ToList();
	}

	public static string Texto(string clave) { return Tablero.Idiomas.GetString(clave, Thread.CurrentThread.CurrentCulture); }

	public static object Invocar(object o, string metodo, params object[] args)
	{
		// With no arguments, the method is called as an event handler, with a null sender and
		// EventArgs.Empty.
		if (args.Length == 0) args = new object[] { null, EventArgs.Empty };
		return o.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
	}

	public static T Campo<T>(object o, string nombre)
	{
		return (T)o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
	}

	public static bool Esperar(Func<bool> condicion, int ms = 5000)
	{
		// Checks every 20 ms, 250 times for the default 5000 ms, plus one last check after the
		// loop.
		for (int t = 0; t < ms; t += 20)
		{
			if (condicion()) return true;
			Thread.Sleep(20);
		}
		return condicion();
	}

	/// <summary>A switch driver: connects to the server as one and sends the codes.</summary>
	public static void Pulsar(params int[] codigos)
	{
		using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
		{
			s.Connect("127.0.0.1", 11001);
			// The first int, 1, makes the server treat this connection as a driver. The 4-byte
			// reply is read before the codes, each sent as 4 bytes, 150 ms apart.
			s.Send(BitConverter.GetBytes(1));
			byte[] r = new byte[4];
			s.Receive(r);
			foreach (int c in codigos)
			{
				s.Send(BitConverter.GetBytes(c));
				Thread.Sleep(150);
			}
		}
	}
}
