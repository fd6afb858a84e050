// Stand-in for the switch server of the suite: it listens on 127.0.0.1:11001, identifies each
// client by the int it sends first (0: the virtual mouse, any other: a switch driver) and answers 0.
// Codes from the drivers go on to the mouse, four bytes each; between the mouse's codes 10 and 11
// (an injected click) they are dropped.
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servidor
{
	public class Servidor : IDisposable
	{
		public const int PUERTO = 11001;

		private TcpListener escucha;
		private Thread hilo;
		private ArrayList clientes = new ArrayList();
		private Socket raton;
		private bool clicEnCurso = false;

		public Servidor()
		{
			escucha = new TcpListener(IPAddress.Loopback, PUERTO);
			escucha.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			escucha.Start();
			hilo = new Thread(new ThreadStart(Aceptar));
			hilo.IsBackground = true;
			hilo.Start();
		}

		private void Aceptar()
		{
			try
			{
				for (;;)
				{
					Socket s = escucha.AcceptSocket();
					lock (clientes) clientes.Add(s);
					Thread t = new Thread(new ParameterizedThreadStart(Atender));
					t.IsBackground = true;
					t.Start(s);
				}
			}
			catch (SocketException) {}
			catch (ObjectDisposedException) {}
		}

		private static bool Leer(Socket s, out int codigo)
		{
			byte[] b = new byte[4];
			int leidos = 0;
			codigo = 0;
			while (leidos < 4)
			{
				int n = s.Receive(b, leidos, 4 - leidos, SocketFlags.None);
				if (n == 0) return false;
				leidos += n;
			}
			codigo = BitConverter.ToInt32(b, 0);
			return true;
		}

		private void Atender(object o)
		{
			Socket s = (Socket)o;
			int quien, codigo;
			try
			{
				if (!Leer(s, out quien)) return;
				s.Send(BitConverter.GetBytes(0));
				if (quien == 0) raton = s;
				while (Leer(s, out codigo))
				{
					if (quien == 0)
					{
						// 10 and 11 bracket a click made by the mouse itself; 0 and 1 (scan started,
						// stopped) need no answer.
						if (codigo == 10) clicEnCurso = true;
						else if (codigo == 11) clicEnCurso = false;
					}
					else if (!clicEnCurso && raton != null)
						raton.Send(BitConverter.GetBytes(codigo));
				}
			}
			catch (SocketException) {}
			catch (ObjectDisposedException) {}
			finally
			{
				s.Close();
			}
		}

		public void Dispose()
		{
			escucha.Stop();
			lock (clientes)
				foreach (Socket s in clientes)
					s.Close();
			hilo.Join(1000);
		}
	}
}
