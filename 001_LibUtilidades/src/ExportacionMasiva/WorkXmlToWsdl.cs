/*
 * Handles one downloaded file per instance. An XML file is read and checked for the selected
 * company's RFC. If it matches, it is either registered on the server or synced as a mailbox
 * document keyed by the UUID found in its path. Any other file goes down the PDF branch and is
 * sent only when its path holds a UUID. Callers set PathFile, Datos and the Registra, Elimina,
 * Copia and RfcEmpresa flags before calling DoWork. The volatile flags let another thread poll
 * Trabajando and call RequestStop. Outcomes go to the shared log and the shared import counters,
 * and on a server error a copy of the file can be kept in the log folder.
 */
namespace LibUtilidades.ExportacionMasiva
{
    using System;
    using System.IO;
    using LibUtilidades.ObjectsData;
    using System.Windows.Forms;
    using LibUtilidades.LorneDorWsdl;
    using LibUtilidades.Core;
    using System.Text.RegularExpressions;

    public class WorkXmlToWsdl
    {
        /// <summary>
        /// The finally block increments the processed counter and clears Trabajando on every exit,
        /// including early returns and exceptions, so a caller polling Trabajando sees the job end
        /// exactly once.
        /// </summary>
        public void DoWork()
        {
            trabajando = true;
            try
            {
                // The leading double quote makes the search require a quote right before the RFC,
                // so it matches an attribute value that starts with it. For example, RFC
                // AAA010101AAA becomes "AAA010101AAA, which matches Rfc="AAA010101AAA" but not a
                // value where those characters appear later in the string.
                rfc = "\"" + ControllerEmpresas.getSingleton().Selected.RfcEmpresa;
                // ToUpper makes the extension test ignore case, so .xml and .Xml take the XML
                // path; every other extension falls to the PDF branch below.
                if (pathFile.ToUpper().EndsWith(".XML"))
                {
                    // A missing file is logged as a failed download and the method returns early;
                    // the finally block still counts it as processed.
                    if (!File.Exists(pathFile))
                    {
                        ManagerBitacora.getSingleton().escribeLog("No se logró descargar del Portal del SAT el XML: " + pathFile + " intente nuevamente o directamente del portal del SAT para asegurar que es no es un problema de la aplicación.", false);
                        System.Threading.Thread.Sleep(500);
                        return;
                    }
                    string[] lines = null;
                    // If the first read throws, the catch waits two seconds and reads once more; a
                    // second failure propagates to the outer catch, which logs it.
                    try
                    {
                        lines = File.ReadAllLines(this.pathFile, System.Text.Encoding.UTF8);
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(2000);
                        lines = File.ReadAllLines(this.pathFile, System.Text.Encoding.UTF8);
                    }
                    Boolean esDeLaEmpresa = false;
                    // Each line has &amp; unescaped first, so an RFC containing & that the XML
                    // stores escaped can still match. The first test is case-sensitive and the
                    // second repeats it ignoring case; the loop stops at the first line that
                    // matches.
                    foreach (string s in lines)
                    {
                        string linea = s.Replace("&amp;", "&");
                        if (linea.Contains(rfc))
                        {
                            esDeLaEmpresa = true;
                            break;
                        }
                        if (linea.ToLower().Contains(rfc.ToLower()))
                        {
                            esDeLaEmpresa = true;
                            break;
                        }
                    }
                    if (esDeLaEmpresa)
                    {
                        // Lines are concatenated with no separator, so the text sent to the server
                        // has its line breaks removed.
                        string datoXml = "";
                        //Procede a leer el XML y obtenerlo en String
                        foreach (string s in lines)
                        {
                            datoXml += s;
                        }
                        // The stop check sits after the local read but before any network call, so
                        // a stop request skips the upload while the file is still counted as
                        // processed.
                        if (ManagerControlImport.getSingleton().Detener || _shouldStop) return;

                        //Creará el WEB SERVICE para enviar el XML y registrarlo
                        if (wsdlClient == null)
                        {
                            // The client is created on first use and reused by any later DoWork
                            // call on this same instance.
                            wsdlClient = new PrincipalLorneDor();
                        }
                        ObjectsData.ObjResponse resp = null;
                        // Register mode sends the XML bytes with no PDF and validation off, tagged
                        // with the selected company's id.
                        if (this.registra)
                            resp = wsdlClient.enviaXMLyPDF(this.datos, System.Text.Encoding.UTF8.GetBytes(datoXml), null, false, ControllerEmpresas.getSingleton().Selected.IdEmpresa);
                        else
                        {
                            String uuid = "";
                            // Matches 8-4-4-4-12 hex digits anywhere in the full path, directories
                            // included, and takes the first match. For example,
                            // C:\in\1A2B3C4D-0000-1111-2222-333344445555.xml yields
                            // 1A2B3C4D-0000-1111-2222-333344445555.
                            String patt = "[a-f0-9A-F]{8}-[a-f0-9A-F]{4}-[a-f0-9A-F]{4}-[a-f0-9A-F]{4}-[a-f0-9A-F]{12}";
                            if (Regex.IsMatch(pathFile, patt))
                            {
                                Match coincidencia = Regex.Match(pathFile, patt);
                                uuid = coincidencia.Groups[0].Value;
                            }
                            if (uuid.Length > 0)
                            {
                                // Sync mode passes the UUID as the data string and this object's
                                // RfcEmpresa. A non-empty Error becomes a failed ObjResponse;
                                // otherwise an empty success response is built.
                                var respBuzon = wsdlClient.sincronizaBuzonTributario(this.datos, false, uuid, System.Text.Encoding.UTF8.GetBytes(datoXml), ControllerEmpresas.getSingleton().Selected.IdEmpresa, rfcEmpresa, "");
                                if (respBuzon.Error.Length > 0)
                                {
                                    resp = new ObjResponse(respBuzon.Error, true);
                                }
                                else
                                {
                                    resp = new ObjResponse("", false);
                                }
                            }
                            else
                            {
                                // A path without a UUID is reported as an error without contacting
                                // the server, so it flows into the failure handling below.
                                resp = new ObjResponse("El XML que se intenta enviar no tiene como nombre el UUID, no se podra enviar.", true);
                            }
                        }

                        // On failure with Copia set, the read lines are written to a same-named
                        // file in the log folder only if none exists yet, so the first failing
                        // copy is kept. The server's message is then logged.
                        if (resp.getMsjError().Length > 0)
                        {
                            string copiaEnBitacora = ManagerBitacora.getSingleton().obtenerPathLog() + System.IO.Path.DirectorySeparatorChar + (new FileInfo(this.pathFile)).Name;
                            if (copia && !File.Exists(copiaEnBitacora))
                            {
                                File.WriteAllLines(copiaEnBitacora, lines);
                            }
                            ManagerBitacora.getSingleton().escribeLog("Error al importar el archivo: " + this.pathFile + " Servidor Respondio-> " + resp.getMsjError(), false);
                        }
                        else
                        {
                            // An empty or null Saldo is read as a new import and a non-empty one
                            // as a document the server already had; each case bumps its own
                            // counter.
                            if (resp.getSaldo() == null || resp.getSaldo().Length == 0)
                            {
                                ManagerBitacora.getSingleton().escribeLog("Importado con exito: " + this.pathFile + " Servidor Respondio-> " + resp.getData(), false);
                                ManagerControlImport.getSingleton().sumaCountImportadas();
                            }
                            else
                            {
                                ManagerBitacora.getSingleton().escribeLog("Ya existia en el Servidor: " + this.pathFile + " Servidor Respondio-> " + resp.getData(), false);
                                ManagerControlImport.getSingleton().sumaCountImportadasYaExistian();
                            }
                            // The source file is deleted only after a successful response and only
                            // when Elimina is set.
                            if (elimina)
                            {
                                File.Delete(this.pathFile);
                            }
                        }
                        lines = null;
                    }
                    else
                    {
                        lines = null;
                        // A file for another company gets only this log line; it adds to no import
                        // counter, only to the processed count in finally.
                        ManagerBitacora.getSingleton().escribeLog("No es un CFDI de esta Empresa: " + this.pathFile, false);
                    }
                }
                else
                {
                    // A file without a UUID in its path is skipped here without any log entry.
                    Console.WriteLine("El archivo es un pdf->" + this.pathFile);
                    Boolean tieneUuid = false;
                    String uuid = "";
                    String patt = "[a-f0-9A-F]{8}-[a-f0-9A-F]{4}-[a-f0-9A-F]{4}-[a-f0-9A-F]{4}-[a-f0-9A-F]{12}";
                    if (Regex.IsMatch(pathFile, patt))
                    {
                        Match coincidencia = Regex.Match(pathFile, patt);
                        uuid = coincidencia.Groups[0].Value;
                        tieneUuid = true;
                    }
                    if (ManagerControlImport.getSingleton().Detener || _shouldStop) return;
                    if (tieneUuid)
                    {
                        if (wsdlClient == null)
                        {
                            wsdlClient = new PrincipalLorneDor();
                        }
                        ObjectsData.ObjResponse resp = null;
                        // Register mode puts the UUID text, encoded with the system default code
                        // page, in the XML slot and the file bytes in the PDF slot. Sync mode
                        // sends the file bytes with the selected company's RFC.
                        if (this.registra)
                            resp = wsdlClient.enviaXMLyPDF(this.datos, System.Text.Encoding.Default.GetBytes(uuid), System.IO.File.ReadAllBytes(this.pathFile), false, ControllerEmpresas.getSingleton().Selected.IdEmpresa);
                        else
                        {
                            var respBuzon = wsdlClient.sincronizaBuzonTributario(this.datos, false, uuid, System.IO.File.ReadAllBytes(this.pathFile), ControllerEmpresas.getSingleton().Selected.IdEmpresa, ControllerEmpresas.getSingleton().Selected.RfcEmpresa, "");
                            if (respBuzon.Error.Length > 0)
                            {
                                resp = new ObjResponse(respBuzon.Error, true);
                            }
                            else
                            {
                                resp = new ObjResponse("", false);
                            }
                        }
                        // On failure the file is copied byte for byte into the log folder when
                        // Copia is set. Unlike the XML branch, success here updates no import
                        // counter and never deletes the source file.
                        if (resp.getMsjError().Length > 0)
                        {
                            string copiaEnBitacora = ManagerBitacora.getSingleton().obtenerPathLog() + System.IO.Path.DirectorySeparatorChar + (new FileInfo(this.pathFile)).Name;
                            if (copia && !File.Exists(copiaEnBitacora))
                            {
                                File.Copy(this.pathFile, copiaEnBitacora);
                            }
                            ManagerBitacora.getSingleton().escribeLog("Error al importar el archivo: " + this.pathFile + " -> " + resp.getMsjError(), false);
                        }
                        else
                        {
                            if (resp.getSaldo() == null || resp.getSaldo().Length == 0)
                            {
                                ManagerBitacora.getSingleton().escribeLog("Importado con exito: " + this.pathFile + " Servidor Respondio-> " + resp.getData(), false);
                            }
                            else
                            {
                                ManagerBitacora.getSingleton().escribeLog("Ya existia en el Servidor: " + this.pathFile + " Servidor Respondio-> " + resp.getData(), false);
                            }
                        }
                    }
                }
                Console.WriteLine("FINALIZO->" + this.name);
            }
            catch (Exception ex)
            {
                // A no-listening-endpoint message, in Spanish or English, sets the shared Detener
                // flag, so other workers reaching a stop check skip their uploads. Every exception
                // is also shown in a message box and logged with its stack trace.
                if (ex.Message.Contains("extremo escuchando en http") || ex.Message.Contains("no endpoint listening at http"))
                {
                    ManagerControlImport.getSingleton().Detener = true;
                }
                MessageBox.Show(null, ex.Message ?? "", "Error:");
                Console.WriteLine("Error: " + ex.Message);
                Console.WriteLine("StackTrace: " + ex.StackTrace);
                ManagerBitacora.getSingleton().escribeLog("Error desconocido: " + ex.Message + " en: " + this.pathFile + " traza error: " + ex.StackTrace, true);
            }
            finally
            {
                ManagerControlImport.getSingleton().sumaCountProcesado();
                trabajando = false;
            }
        }

        /// <summary>
        /// The flag is only read at the two stop checks in DoWork, so a server call already under
        /// way is not interrupted.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }

        private String pathFile = "";
        private String name = "";
        private String rfc = "";
        /// <summary>
        /// By default a file is registered rather than synced, a copy is kept on error, and the
        /// source is never deleted.
        /// </summary>
        private Boolean elimina = false;
        private Boolean registra = true;
        private Boolean copia = true;
        private PrincipalLorneDor wsdlClient = null;
        public String PathFile
        {
            get { return pathFile; }
            set { this.pathFile = value; }
        }
        public String Name
        {
            get { return name; }
            set { this.name = value; }
        }
        /// <summary>
        /// Starts true, so a caller polling Trabajando before DoWork begins treats the job as still
        /// pending.
        /// </summary>
        volatile bool trabajando = true;
        public bool Trabajando
        {
            get { return trabajando; }
            set { this.trabajando = value; }
        }
        DataControl datos = null;
        public DataControl Datos
        {
            get { return datos; }
            set { this.datos = value; }
        }
        public Boolean Elimina
        {
            get { return elimina; }
            set { this.elimina = value; }
        }
        public Boolean Registra
        {
            get { return registra; }
            set { this.registra = value; }
        }
        /// <summary>
        /// Only read in XML sync mode; the company match and the PDF branch use the selected
        /// company's RFC instead.
        /// </summary>
        private string rfcEmpresa;
        public string RfcEmpresa
        {
            get { return rfcEmpresa; }
            set { this.rfcEmpresa = value; }
        }
        public Boolean Copia
        {
            get { return copia; }
            set { this.copia = value; }
        }
        // Volatile is used as hint to the compiler that this data
        // member will be accessed by multiple threads.
        private volatile bool _shouldStop = false;
    }
}
