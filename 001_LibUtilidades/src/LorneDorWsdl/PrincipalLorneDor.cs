/*
 * Wraps the generated SOAP client. Each public method creates the client on first use, pointing it
 * at an HTTP address built from Host, Puerto and a fixed service path, calls one operation, and
 * deserializes the returned XML string into RESPUESTA. A non-empty GENERAL.ERROR becomes an error
 * result in the method's own return type; otherwise DATA or DOCUMENTOS is passed back. Any
 * exception, including a null part of the parsed reply, is rethrown as a plain Exception that
 * carries only the original message.
 */
namespace LibUtilidades.LorneDorWsdl
{
    using ObjectsData;
    using System;
    using System.Windows.Forms;
    using Serializacion;
    using LibUtilidades.ServiceRefLorneDor;
    using System.ServiceModel;

    public class PrincipalLorneDor
    {
        /// <summary>
        /// Shared by all four methods and fixed to the address from the first call; later calls
        /// with a different Host or Puerto still reach the first server.
        /// </summary>
        private LorneDorClient wsJava = null;

        /// <summary>
        /// Errors come back as an ordinary string prefixed with Error:, so callers must check that
        /// prefix to tell them apart from the DATA value.
        /// </summary>
        public String listaEmpresas(DataControl data)
        {
            try
            {
                if (wsJava == null)
                {
                    wsJava = new LorneDorClient();
                    wsJava.Endpoint.Address = new EndpointAddress("http://" + data.Host + ":" + data.Puerto + "/AdminWeb/services/LorneDor");
                }
                string respuesta = wsJava.listaEmpresas();
                RESPUESTA rta = SerializacionXML.XmlDeserializarStringXml<RESPUESTA>(respuesta);

                // An error only counts when the element, its value and its text are all present
                // and non-empty. A missing GENERAL or DATA throws inside the try and ends up in
                // the catch.
                if (rta.GENERAL.ERROR != null && rta.GENERAL.ERROR.Value != null && rta.GENERAL.ERROR.Value.Length > 0)
                {
                    return "Error: " + rta.GENERAL.ERROR.Value;
                }
                else
                {
                    return rta.DATA.Value;
                }


            }
            catch (Exception e)
            {
                Console.WriteLine("StackTrace: " + e.StackTrace);
                Console.WriteLine("Error: " + e.Message);
                throw new Exception("Error al conectarse con el Servidor, detalle tecnico: " + e.Message);
            }
        }
        /// <summary>
        /// Login goes through the sincronizaBuzonTributario operation. The password takes the
        /// data-string slot and the key's decimal text, as UTF-8 bytes, takes the file slot; for
        /// example, key 42 is sent as the bytes of "42". DATA.Value is read as the user name and
        /// DATA.Saldo as the company list.
        /// </summary>
        public RespLogin validaUsuario(DataControl data, string pass, Boolean entrando, int key)
        {
            try
            {
                if (wsJava == null)
                {
                    wsJava = new LorneDorClient();
                    wsJava.Endpoint.Address = new EndpointAddress("http://" + data.Host + ":" + data.Puerto + "/AdminWeb/services/LorneDor");
                }

                string respuesta = wsJava.sincronizaBuzonTributario(data.Usuario, entrando, pass, System.Text.Encoding.UTF8.GetBytes(key + ""), "", "", "");
                Console.WriteLine("respuesta validaUsuario: " + respuesta);
                RESPUESTA rta = SerializacionXML.XmlDeserializarStringXml<RESPUESTA>(respuesta);

                if (rta.GENERAL.ERROR != null && rta.GENERAL.ERROR.Value != null && rta.GENERAL.ERROR.Value.Length > 0)
                {
                    return new RespLogin("Error: " + rta.GENERAL.ERROR.Value);
                }
                else
                {
                    return new RespLogin(rta.DATA.Value, rta.DATA.Saldo);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("StackTrace: " + e.StackTrace);
                Console.WriteLine("Error: " + e.Message);
                throw new Exception("Error al conectarse con el Servidor, detalle tecnico: " + e.Message);
            }
        }

        /// <summary>
        /// An error returns the raw server message, without the Error: prefix, flagged true. A
        /// success carries DATA.Value and DATA.Saldo, which WorkXmlToWsdl uses to tell new imports
        /// from existing ones.
        /// </summary>
        public ObjectsData.ObjResponse enviaXMLyPDF(DataControl data, byte[] xml, byte[] pdf, Boolean bValida, string idEmpresa)
        {
            try
            {
                if (wsJava == null)
                {
                    wsJava = new LorneDorClient();
                    wsJava.Endpoint.Address = new EndpointAddress("http://" + data.Host + ":" + data.Puerto + "/AdminWeb/services/LorneDor");
                }

                string respuesta = wsJava.cargaCFD(xml, pdf, bValida, idEmpresa);
                RESPUESTA rta = SerializacionXML.XmlDeserializarStringXml<RESPUESTA>(respuesta);
                if (rta.GENERAL.ERROR != null && rta.GENERAL.ERROR.Value != null && rta.GENERAL.ERROR.Value.Length > 0)
                {
                    return new ObjResponse(rta.GENERAL.ERROR.Value, true);
                }
                else
                {
                    return new ObjResponse(rta.DATA.Value, false, rta.DATA.Saldo);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("StackTrace: " + e.StackTrace);
                Console.WriteLine("Error: " + e.Message);
                throw new Exception("Error al conectarse con el Servidor, detalle tecnico: " + e.Message);
            }
        }
        /// <summary>
        /// Unlike enviaXMLyPDF, an error here is prefixed with Error:, and a success returns
        /// DOCUMENTOS in Solicitud without reading DATA. The catch also writes the message and
        /// trace to a fixed file in the temp folder, overwriting it each time.
        /// </summary>
        public ObjectsData.DataRespWsdlBuzon sincronizaBuzonTributario(DataControl data, bool emitidoRecibido, string strDatos, byte[] dFile, string idEmpresa, string dExt3, string dExt4)
        {
            try
            {

                if (wsJava == null)
                {
                    wsJava = new LorneDorClient();
                    wsJava.Endpoint.Address = new EndpointAddress("http://" + data.Host + ":" + data.Puerto + "/AdminWeb/services/LorneDor");
                }
                DataRespWsdlBuzon ret = new DataRespWsdlBuzon();
                string respuesta = wsJava.sincronizaBuzonTributario(data.Usuario, emitidoRecibido, strDatos, dFile, idEmpresa, dExt3, dExt4);
                RESPUESTA rta = SerializacionXML.XmlDeserializarStringXml<RESPUESTA>(respuesta);
                if (rta.GENERAL.ERROR != null && rta.GENERAL.ERROR.Value != null && rta.GENERAL.ERROR.Value.Length > 0)
                {
                    ret.Error = "Error: " + rta.GENERAL.ERROR.Value;
                    return ret;
                }
                else
                {
                    ret.Solicitud = rta.DOCUMENTOS;
                    return ret;
                }

            }
            catch (Exception e)
            {
                System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CFDI_envioWSDLexcepcion.txt"), "Error al conectarse con el Servidor, detalle tecnico: " + e.Message+ "StackTrace: " + e.StackTrace);
                Console.WriteLine("StackTrace: " + e.StackTrace);
                Console.WriteLine("Error: " + e.Message);
                throw new Exception("Error al conectarse con el Servidor, detalle tecnico: " + e.Message);
            }
        }
    }
}
