using System;
using System.Net.Sockets;

namespace Manejo
{
	/// <summary>
	/// Escucha asíncrona del socket del servidor: cada recepción termina en Conexion.OnRecieved.
	/// </summary>
	public class SocketEscucha
	{
		public Socket Sock;
		private byte[] buffer = new byte[1024];

		public SocketEscucha(Socket sock)
		{
			Sock = sock;
		}

		/// <summary>
		/// Arma la recepción; el estado que recibe OnRecieved es esta escucha.
		/// </summary>
		public void SetupRecieveCallback()
		{
			Sock.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(Conexion.OnRecieved), this);
		}

		/// <summary>
		/// Termina la recepción y devuelve los bytes leídos; ninguno si el servidor cerró.
		/// </summary>
		public byte[] GetRecievedData(IAsyncResult ar)
		{
			int leidos = 0;
			try
			{
				leidos = Sock.EndReceive(ar);
			}
			catch
			{
			}
			byte[] datos = new byte[leidos];
			Array.Copy(buffer, datos, leidos);
			return datos;
		}
	}
}
