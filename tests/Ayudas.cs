/*
 * Test helpers for the program's singletons and servers. On first use of Ayudas, its static fields
 * make a fresh temporary folder and pick a free port, and its static constructor fills that folder
 * with the LorneDor data files and starts the LorneDor server there, so every test shares one
 * server that Datos points at. Publica starts a second loopback server on its first call and
 * serves test bytes under paths. Espera, EsperaHilos and Importa pump the window messages while
 * background work runs, so tests can check results only after it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LibUtilidades.ExportacionMasiva;
using LibUtilidades.ObjectsData;
using LorneDor;
using Xunit;

// The program's managers are singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentosDigitalesDescargas.Tests
{
    static class Ayudas
    {
        public const string RfcNorte = "CNO010101AB1";

        /// <summary>
        /// Static field initializers run in text order before the static constructor body, so the
        /// folder and the port already exist when the constructor copies the files and starts the
        /// server.
        /// </summary>
        public static readonly string CarpetaServidor = Temporal();
        private static readonly int puertoServidor = PuertoLibre();

        static Ayudas()
        {
            // Copies each .txt file of stubs/LorneDor/datos, such as empresas.txt and
            // usuarios.txt, so the server reads copies and anything it stores under "almacen"
            // lands in the temporary folder instead of the repository.
            foreach (string archivo in Directory.GetFiles(Path.Combine(Raiz(), "stubs", "LorneDor", "datos"), "*.txt"))
                File.Copy(archivo, Path.Combine(CarpetaServidor, Path.GetFileName(archivo)));
            // The static constructor runs once per AppDomain, so only one server is started
            // however many tests call Datos.
            new ServidorLorneDor(CarpetaServidor).Iniciar(puertoServidor);
        }

        /// <summary>
        /// Settings pointing at the LorneDor stand-in, started once on a free loopback port.
        /// </summary>
        public static DataControl Datos()
        {
            DataControl datos = new DataControl("127.0.0.1", puertoServidor.ToString());
            datos.Usuario = "contador";
            return datos;
        }

        public static string Temporal()
        {
            // Format "N" gives 32 hex digits with no hyphens, so each call returns a new, empty
            // folder under the temporary path's "ddd-pruebas".
            string carpeta = Path.Combine(Path.GetTempPath(), "ddd-pruebas", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        public static int PuertoLibre()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped at once, so a
            // later listener can bind the returned number.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return puerto;
        }

        public static string Cfdi(string rfcEmisor, string rfcReceptor, string uuid)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" xmlns:tfd=\"http://www.sat.gob.mx/TimbreFiscalDigital\" Version=\"4.0\" Total=\"116.00\">\n" +
                "  <cfdi:Emisor Rfc=\"" + rfcEmisor + "\" Nombre=\"EMISOR &amp; ASOCIADOS\"/>\n" +
                "  <cfdi:Receptor Rfc=\"" + rfcReceptor + "\"/>\n" +
                "  <cfdi:Complemento><tfd:TimbreFiscalDigital Version=\"1.1\" UUID=\"" + uuid + "\"/></cfdi:Complemento>\n" +
                "</cfdi:Comprobante>\n";
        }

        /// <summary>
        /// What ImportarXMLs does around the walk: opens the log in the folder's "Bitacora de
        /// Importacion", walks, waits for every worker, closes the log and gives its text.
        /// </summary>
        public static string Importa(RecursiveFileSearch busqueda, string carpeta)
        {
            ManagerBitacora.getSingleton().inicializa(Path.Combine(carpeta, "Bitacora de Importacion"), "BitImportacion");
            busqueda.iniciarEnPath(carpeta, false, RfcNorte);
            EsperaHilos();
            return CierraBitacora();
        }

        public static void EsperaHilos()
        {
            // Unlike Espera, this loop has no time limit: it returns only once terminoTodos
            // reports that the workers are done.
            while (!ManagerThreads.getSingleton().terminoTodos())
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Pumps the window messages until the condition holds, for at most 20 seconds.
        /// </summary>
        public static bool Espera(Func<bool> condicion)
        {
            DateTime limite = DateTime.Now.AddSeconds(20);
            while (!condicion() && DateTime.Now < limite)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so the result is false only when
            // it still fails after the 20 seconds; tests pass it to Assert.True.
            return condicion();
        }

        public static string CierraBitacora()
        {
            ManagerBitacora.getSingleton().finaliza();
            return File.ReadAllText(ManagerBitacora.getSingleton().obtenerPathFileLog());
        }

        /// <summary>
        /// A loopback HTTP server that answers each path with the bytes published for it.
        /// </summary>
        public static string Publica(string ruta, byte[] contenido)
        {
            // The same lock guards the one-time start and the dictionary, which the listener
            // thread also reads under it.
            lock (publicados)
            {
                if (servidorArchivos == null)
                {
                    // HttpListener prefixes must end in "/", which the returned URLs also build
                    // on.
                    servidorArchivos = "http://127.0.0.1:" + PuertoLibre() + "/";
                    HttpListener listener = new HttpListener();
                    listener.Prefixes.Add(servidorArchivos);
                    listener.Start();
                    new Thread(() =>
                    {
                        while (true)
                        {
                            HttpListenerContext c = listener.GetContext();
                            byte[] datos;
                            lock (publicados) publicados.TryGetValue(c.Request.Url.AbsolutePath, out datos);
                            // A path that was never published gets 404 with an empty body.
                            c.Response.StatusCode = datos == null ? 404 : 200;
                            if (datos != null) c.Response.OutputStream.Write(datos, 0, datos.Length);
                            c.Response.Close();
                        }
                    }) { IsBackground = true }.Start();
                }
                // Publishing the same path again replaces its bytes.
                publicados[ruta] = contenido;
                return servidorArchivos + ruta.TrimStart('/');
            }
        }

        private static readonly Dictionary<string, byte[]> publicados = new Dictionary<string, byte[]>();
        private static string servidorArchivos;

        private static string Raiz()
        {
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd removes the trailing separator of BaseDirectory, so GetDirectoryName gives
            // the parent and not the same folder. If no ancestor holds the .slnx file,
            // GetDirectoryName of the root gives null and Path.Combine throws
            // ArgumentNullException.
            while (!File.Exists(Path.Combine(carpeta, "DocumentosDigitalesDescargas.slnx")))
                carpeta = Path.GetDirectoryName(carpeta.TrimEnd(Path.DirectorySeparatorChar));
            return carpeta;
        }
    }
}
