using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading;
using System.Data;
using Tipos;

// comunicación con el servidor local
namespace Manejo
{
    // permite establecer una conexion TCP

    public class Conexion
    {
        /// <summary>
        /// Set true only after Connect succeeds. Comenzar and Parar send nothing while it is false.
        /// </summary>
        public static bool conectado = false; // para saber si se pudo conectar
        private static System.Net.Sockets.Socket sock;
        private static byte[] bytes;
        private static System.Collections.Generic.List<byte> pendientes = new System.Collections.Generic.List<byte>(); // de un código aún no llegado entero

        /// <summary>
        /// Connects to port 11001 on the first address resolved for the server's host name.
        /// Returns false on any failure, but a message is shown only when the connection itself
        /// fails.
        /// </summary>
        public static bool Conectar()
        {// establece la conexión

            bytes = new byte[1024];

            try
            {
                // connect to IP
                // the server's host is the "servidor" setting of App.config, else this machine's name
                string servidor = System.Configuration.ConfigurationManager.AppSettings["servidor"];
                System.Net.IPHostEntry iphe = System.Net.Dns.Resolve(
                    servidor != null ? servidor : System.Net.Dns.GetHostName());
                System.Net.IPAddress ipa = iphe.AddressList[0];
                System.Net.IPEndPoint ipep = new System.Net.IPEndPoint(ipa, 11001);

                // generar socket para el server
                sock = new System.Net.Sockets.Socket(
                    System.Net.Sockets.AddressFamily.InterNetwork,
                    System.Net.Sockets.SocketType.Stream,
                    System.Net.Sockets.ProtocolType.Tcp
                );

                try
                {
                    // establecemos conexion
                    sock.Connect(ipep);
                    conectado = true;
                }
                catch
                {
                    sock.Close();
                    MessageBox.Show(Tablero.Idiomas.GetString("strErrorConexion", Thread.CurrentThread.CurrentCulture),
                        Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));
                    return false;
                }

            }
            catch
            {
                return false;
            }

            return true;
        }

        public static void Desconectar()
        {
            // cerramos

            try
            {
                if (sock != null && conectado)
                {// no se cerrar el sock si no se ha creado o no hyay conexion
                    sock.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    sock.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the integer 0 as four bytes in machine byte order. The reply must hold four bytes
        /// that decode to 0; a shorter reply, any other value or a socket error shows a message and
        /// returns false.
        /// </summary>
        public static bool Identificarse()
        {
            // nos identificamos, asumiendo q es el raton virtual
            try
            {
                bytes = new byte[1024];
                byte[] cod = BitConverter.GetBytes(0);

                sock.Send(cod); // enviamos

                // esperar a recibir confirmacion
                bytes = new byte[1024];
                int bytesRecibidos = sock.Receive(bytes);

                // comprobar que se recibio confirmacion
                int resultado = BitConverter.ToInt32(bytes, 0);
                if (bytesRecibidos < 4 || resultado != 0)
                    throw new System.Exception();
                return true;
            }
            catch
            {
                MessageBox.Show(Tablero.Idiomas.GetString("strErrorIdentificacion", Thread.CurrentThread.CurrentCulture),
                    Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));
                return false;
            }
        }

        /// <summary>
        /// Sends the code as four bytes. A failure shows a message and is not passed on to the
        /// caller.
        /// </summary>
        public static void Enviar(int codigo)
        {
            // envia el código indicado
            try
            {
                byte[] cod = BitConverter.GetBytes(codigo);
                sock.Send(cod);
            }
            catch
            {
                MessageBox.Show(Tablero.Idiomas.GetString("strErrorEnvio", Thread.CurrentThread.CurrentCulture),
                    Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));
            }
        }

        // funcion receptora de los datos viniendo del servidor
        public static void OnRecieved(IAsyncResult ar)
        {
            // via socket escucha
            SocketEscucha se = (SocketEscucha)ar.AsyncState;
            // An empty read means the service closed the connection, so the socket is closed and
            // the receive is not re-armed. Otherwise every four bytes are one code; bytes left
            // over wait for the rest of their code in the next read.
            byte[] data = se.GetRecievedData(ar);

            // si no lo hay, se cierra socket
            if (data.Length < 1) se.Sock.Close();
            else
            {
               // se interpretan los datos
                pendientes.AddRange(data);
                while (pendientes.Count >= 4)
                {
                    TratarDatos(BitConverter.ToInt32(pendientes.ToArray(), 0));
                    pendientes.RemoveRange(0, 4);
                }

                // se reinicia la espera de datos
                se.SetupRecieveCallback();
            }

        }

        /// <summary>
        /// Unknown codes map to null and are dropped. Exceptions are swallowed so that OnRecieved
        /// still re-arms the receive after a bad code.
        /// </summary>
        private static void TratarDatos(int indice)
        {
            // interpretamos el código
            try
            {
                // por si acaso
                string stringIndice = Tablero.NombreCodigo(indice);
                if(stringIndice != null)
                    TratamientoDatos.TratarInput(stringIndice);
            }
            catch
            {
            }
        }

        // algunos metodos para iniciar y parar el programa por medio de boton/gesto
        public static void Comenzar()
        {
            // enviamos un codigo de comenzar barrido, al iniciar
            if (conectado)
                if (sock.Connected)
                {
                    // Code 0 starts the scan on the service. Pending bytes are discarded before
                    // listening so they are not taken as switch codes.
                    Enviar(0);

                    RecojerBasura(); // si hay algo pendiente

                    // y comenzamo la escucha
                    SocketEscucha se = new SocketEscucha(sock);
                    se.SetupRecieveCallback();
                }
                else
                    MessageBox.Show(Tablero.Idiomas.GetString("strErrorCaida", Thread.CurrentThread.CurrentCulture),
                        Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));

        }

        /// <summary>
        /// Sends code 1 to stop the scan. If the socket has dropped, a message is shown instead.
        /// </summary>
        public static void Parar()
        {
            // enviamos un codigo de parar barrido
            if (conectado)
                if (sock.Connected)
                    Enviar(1);
                else
                    MessageBox.Show(Tablero.Idiomas.GetString("strErrorCaida", Thread.CurrentThread.CurrentCulture),
                        Tablero.Idiomas.GetString("strAviso", Thread.CurrentThread.CurrentCulture));

        }

        private static void RecojerBasura()
        {
            // si ha ocurrido algo que no proceda, recibimos para evitar
            // el colapso del buffer del socket
            if (sock.Available > 0 && sock.Connected)
            {
                // A single read of at most bytes.Length bytes, whose data is discarded.
                sock.Receive(bytes);
            }
        }
    }
}
