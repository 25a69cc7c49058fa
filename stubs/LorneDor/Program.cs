// Stand-in for the LorneDor documents server (http://Host:Puerto/AdminWeb/services/LorneDor),
// which can't be had here. A small SOAP 1.1 server on HttpListener that answers only the
// operations LibUtilidades' LorneDorClient calls: listaEmpresas, cargaCFD and
// sincronizaBuzonTributario. Each answer is a RESPUESTA document computed from the request and
// from the plain text files of its data folder (empresas.txt: id|name|RFC|group, usuarios.txt:
// user|password|name); what it receives is stored under that folder's "almacen".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace LorneDor
{
    public class ServidorLorneDor
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace wsdl = "http://wsdl";
        private readonly string carpetaDatos;
        private HttpListener listener;

        public ServidorLorneDor(string carpetaDatos)
        {
            this.carpetaDatos = carpetaDatos;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Uso: LorneDor.exe PUERTO CARPETA_DATOS");
                return;
            }
            new ServidorLorneDor(args[1]).Iniciar(int.Parse(args[0]));
            Console.WriteLine("LorneDor escuchando en http://127.0.0.1:" + args[0] + "/AdminWeb/services/LorneDor");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Iniciar(int puerto)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + puerto + "/AdminWeb/services/LorneDor/");
            listener.Start();
            Thread hilo = new Thread(atiende);
            hilo.IsBackground = true;
            hilo.Start();
        }

        public void Detener()
        {
            listener.Close();
        }

        /// <summary>
        /// One request at a time, so stored files never race.
        /// </summary>
        private void atiende()
        {
            while (true)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    responde(contexto);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex);
                    contexto.Response.StatusCode = 500;
                    contexto.Response.Close();
                }
            }
        }

        private void responde(HttpListenerContext contexto)
        {
            XElement operacion = XDocument.Load(contexto.Request.InputStream).Descendants(soap + "Body").Elements().First();
            string nombre = operacion.Name.LocalName;
            Console.WriteLine(DateTime.Now + " " + nombre);
            XElement respuesta;
            switch (nombre)
            {
                case "listaEmpresas":
                    respuesta = datos(cadenaEmpresas(), "");
                    break;
                case "cargaCFD":
                    respuesta = cargaCFD(bytes(operacion, "xml"), bytes(operacion, "pdf"), texto(operacion, "idEmpresa"));
                    break;
                case "sincronizaBuzonTributario":
                    respuesta = sincronizaBuzonTributario(texto(operacion, "usuario"), texto(operacion, "strDatos"), bytes(operacion, "dFile"), texto(operacion, "idEmpresa"), texto(operacion, "dExt3"));
                    break;
                default:
                    respuesta = error("Operacion no disponible: " + nombre);
                    break;
            }
            XDocument sobre = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", soap),
                new XElement(soap + "Body", new XElement(wsdl + (nombre + "Response"), new XElement(wsdl + (nombre + "Return"), respuesta.ToString(SaveOptions.DisableFormatting))))));
            byte[] salida = Encoding.UTF8.GetBytes(sobre.ToString(SaveOptions.DisableFormatting));
            contexto.Response.ContentType = "text/xml; charset=utf-8";
            contexto.Response.ContentLength64 = salida.Length;
            contexto.Response.OutputStream.Write(salida, 0, salida.Length);
            contexto.Response.Close();
        }

        /// <summary>
        /// Without a pdf, xml is the CFDI and its UUID comes from the TimbreFiscalDigital; with a
        /// pdf, xml holds the UUID. A UUID stored before comes back with a Saldo.
        /// </summary>
        private XElement cargaCFD(byte[] xml, byte[] pdf, string idEmpresa)
        {
            if (empresa(idEmpresa) == null)
                return error("No existe la empresa " + idEmpresa);
            string uuid;
            if (pdf == null)
            {
                XDocument cfdi;
                try
                {
                    cfdi = XDocument.Load(new MemoryStream(xml));
                }
                catch (XmlException ex)
                {
                    return error("El archivo no es un XML: " + ex.Message);
                }
                uuid = cfdi.Descendants().Where(e => e.Name.LocalName == "TimbreFiscalDigital").Select(e => (string)e.Attribute("UUID")).FirstOrDefault(u => !String.IsNullOrEmpty(u));
                if (uuid == null)
                    return error("El XML no es un CFDI timbrado: no tiene UUID");
            }
            else
            {
                uuid = Encoding.UTF8.GetString(xml).Trim();
            }
            string archivo = Path.Combine(almacen(idEmpresa), uuid.ToUpper() + (pdf == null ? ".xml" : ".pdf"));
            if (File.Exists(archivo))
                return datos(uuid, "Ya existia desde " + File.GetLastWriteTime(archivo));
            File.WriteAllBytes(archivo, pdf ?? xml);
            return datos(uuid, "");
        }

        /// <summary>
        /// With no company it is the login: strDatos is the password. With a company it stores
        /// dFile in that company's mailbox under the UUID in strDatos.
        /// </summary>
        private XElement sincronizaBuzonTributario(string usuario, string strDatos, byte[] dFile, string idEmpresa, string rfc)
        {
            if (String.IsNullOrEmpty(idEmpresa))
            {
                string[] encontrado = lee("usuarios.txt").FirstOrDefault(u => u[0] == usuario && u[1] == strDatos);
                if (encontrado == null)
                    return error("Usuario o contraseña incorrectos");
                return datos(encontrado[2], cadenaEmpresas());
            }
            string[] emp = empresa(idEmpresa);
            if (emp == null)
                return error("No existe la empresa " + idEmpresa);
            if (emp[2] != rfc)
                return error("El RFC " + rfc + " no es el de la empresa " + idEmpresa);
            string buzon = Path.Combine(almacen(idEmpresa), "buzon");
            Directory.CreateDirectory(buzon);
            bool esPdf = dFile.Length > 3 && Encoding.ASCII.GetString(dFile, 0, 4) == "%PDF";
            File.WriteAllBytes(Path.Combine(buzon, strDatos.ToUpper() + (esPdf ? ".pdf" : ".xml")), dFile);
            return new XElement("RESPUESTA", new XElement("GENERAL"),
                new XElement("DOCUMENTOS", new XElement("DOCUMENTO", new XAttribute("referencia", strDatos), new XAttribute("numero", 1))));
        }

        /// <summary>
        /// Records joined by '|', each "id;B64(name) B64(RFC-group)" in UTF-8.
        /// </summary>
        private string cadenaEmpresas()
        {
            return String.Join("|", lee("empresas.txt").Select(e => e[0] + ";" + base64(e[1]) + " " + base64(e[2] + "-" + e[3])));
        }

        private string[] empresa(string idEmpresa)
        {
            return lee("empresas.txt").FirstOrDefault(e => e[0] == idEmpresa);
        }

        private string almacen(string idEmpresa)
        {
            string carpeta = Path.Combine(carpetaDatos, "almacen", idEmpresa);
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        private IEnumerable<string[]> lee(string archivo)
        {
            return File.ReadAllLines(Path.Combine(carpetaDatos, archivo), Encoding.UTF8).Where(l => l.Trim().Length > 0).Select(l => l.Split('|'));
        }

        private static string base64(string texto)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(texto));
        }

        private static string texto(XElement operacion, string nombre)
        {
            return (string)operacion.Element(wsdl + nombre);
        }

        private static byte[] bytes(XElement operacion, string nombre)
        {
            XElement elemento = operacion.Element(wsdl + nombre);
            return elemento == null ? null : Convert.FromBase64String(elemento.Value);
        }

        private static XElement datos(string valor, string saldo)
        {
            return new XElement("RESPUESTA", new XElement("GENERAL"), new XElement("DATA", new XAttribute("Saldo", saldo), valor));
        }

        private static XElement error(string mensaje)
        {
            return new XElement("RESPUESTA", new XElement("GENERAL", new XElement("ERROR", mensaje)));
        }
    }
}
