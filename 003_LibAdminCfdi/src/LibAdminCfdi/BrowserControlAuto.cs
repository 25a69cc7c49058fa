/*
 * Embeds an Internet Explorer browser that signs in to the tax portal, opens the received or
 * issued invoice query page, scrapes the result table into DatosCfdiSat rows and saves each
 * current invoice XML under pathBandeja. Page loads drive the navigation through
 * _browser_DocumentCompleted. A caller then invokes DescargarTodoToolStripButtonClickHandler,
 * which parses the table cells and hands new rows to a worker thread while the UI thread keeps
 * pumping messages. Progress is shared through the progess field on a 0–10 scale, which a
 * BackgroundWorker polls and shows on a progress form as a percentage. Outcomes and errors reach
 * callers through the public respuesta and trabajando fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using frmProgress = LibUtilidades.frmProgresoUpload;
using MainForm = LibAdminCfdi.frmMain;

namespace LibAdminCfdi
{
    /// <summary>
    /// Base web browser for Internet Explorer. It contains an address bar.
    /// The most important interface is ExtendedWebBrowser returned by WebBrowser. 
    /// There is a parent MainForm container which can be queried for WindowManager.
    /// </summary>
    public class BrowserControlAuto : UserControl
    {

        /// <summary>
        /// The single browser instance. The constructor creates it and docks it in containerPanel,
        /// and the WebBrowser property returns it to every other method.
        /// </summary>
        private ExtendedWebBrowser _browser;
        /// <summary>
        /// Runs ThreadDownload. comienzaDescargaMasiva waits on the trabajandoDescarga flag rather
        /// than joining this thread.
        /// </summary>
        private Thread descargaThread;
        /// <summary>
        /// Created in InitializeComponent with progress reporting and cancellation enabled, so
        /// InitializeComponent must run before anything calls RunWorkerAsync on it.
        /// </summary>
        public BackgroundWorker fondoTrabajador1;
        /// <summary>
        /// Progress window fed by backgroundWorker1_ProgressChanged. inicializarBarra replaces it
        /// with a new instance for each download run.
        /// </summary>
        public frmProgress alert;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button goButton;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label label1;
        #region Variables
        /*Variables para los datos del combo de meses, anos, dias y hora de busqueda de CFDI´s*/
        private HtmlElement comboBoxMes = null;
        private HtmlElement comboBoxAnno = null;
        private HtmlElement comboBoxDia = null;
        private HtmlElement comboBoxHoraIni = null;
        private HtmlElement comboBoxHoraFin = null;
        private HtmlElement comboBoxMinuFin = null;
        private HtmlElement comboBoxSeguFin = null;
        private bool diaConsultaDifVacio = false;
        public HtmlElement btnEnviar = null;
        public bool porHora = false;
        public bool showWindow = true;
        public bool openSession = false;
        public bool inicializando = true;
        /// <summary>
        /// One more than the number of data cells in a result row. For example, with 13, cells 1 to
        /// 12 fill a row, and the next cell closes that row and starts the following one.
        /// </summary>
        private int noColumn = 0;
        /// <summary>
        /// Collects one pipe-separated text line per parsed row and is copied into respuesta. The
        /// shown code only appends to it.
        /// </summary>
        private string cfdiMes = "";
        /// <summary>
        /// Cleared on any caught error, on cancellation of the progress worker, and when the
        /// portal's logout page loads, so callers can poll it to learn the session has ended.
        /// </summary>
        public bool trabajando = true;
        /// <summary>
        /// Holds either the accumulated row text from cfdiMes or an error description prefixed with
        /// the failing method's name.
        /// </summary>
        public string respuesta = "";

        /// <summary>
        /// Written into the portal's login form, with any ampersand replaced by a space before it
        /// is set.
        /// </summary>
        public string usuario = "";
        public string pass = "";

        /// <summary>
        /// Selects the received or issued side: the query page to open, the RECIBIDOS or EMITIDOS
        /// folder, the order of the RFCs in file names, and the date filter in ThreadIteraColumnas.
        /// </summary>
        public bool Recibidas = true;

        public string estadoComprobante = "";

        public string diaConsulta = "";
        /// <summary>
        /// Handshake between comienzaDescargaMasiva and ThreadDownload. It is set true before the
        /// thread starts and cleared in ThreadDownload's finally block.
        /// </summary>
        private bool trabajandoDescarga = true;
        /// <summary>
        /// When false, no download URLs are taken from the table, and ThreadDownload only resets
        /// its counter and finishes the progress.
        /// </summary>
        public bool siDescarga = true;
        /// <summary>
        /// Running total of saved XMLs across all runs of this control. count holds the total for
        /// the current run only.
        /// </summary>
        private int sumaXML = 0;
        private int count = 0;
        /// <summary>
        /// When set, ThreadDownload saves only the rows whose Folio_Fiscal exactly equals one of
        /// these strings.
        /// </summary>
        public string[] soloUUIDs = null;

        public int mesConInicial = 8;
        public int mesConFinal = 12;
        public int diaConInicial = 1;
        public int diaConFinal = 28;
        public int lastDayMonthInicial = 0;
        public int anno = 2015;
        public int numBusquedas = 0;
        public int auxNoHoraDia = 0;
        #endregion Variables
         
        private string fileNameCurrent = "";
        /// <summary>
        /// Parsed with DateTime.Parse under the current culture, so the day and month order these
        /// strings are read in depends on that culture. ThreadIteraColumnas uses them only to
        /// filter received rows.
        /// </summary>
        public string fechaInicial = "01/10/2014";
        public string fechaFinal = "31/10/2014";

        /// <summary>
        /// Rows from the latest parse, rebuilt on every call. This is the list ThreadDownload works
        /// through.
        /// </summary>
        private List<AdminCFDI.DatosCfdiSat> lista = null;
        /// <summary>
        /// Every row seen since construction. ThreadIteraColumnasNuevo checks Folio_Fiscal against
        /// it, so a repeated search downloads only invoices not seen before.
        /// </summary>
        private List<AdminCFDI.DatosCfdiSat> listaAll = new List<AdminCFDI.DatosCfdiSat>();

        /// <summary>
        /// Incremented once per attempted row in the unfiltered download path. The soloUUIDs path
        /// does not touch it.
        /// </summary>
        public int contadorDescargas = 0;

        /// <summary>
        /// Progress on a 0–10 scale. backgroundWorker1_DoWork reports it multiplied by 10 as a
        /// percentage and stops polling once it reaches 10.
        /// </summary>
        public int progess = 10;
        public string tipoProgreso = "Conectando con Repositorio Fiscal:";
        public int versionProgreso = 0;

        /// <summary>
        /// Root folder under which ThreadDownload creates the RECIBIDOS or EMITIDOS subfolder.
        /// </summary>
        public string pathBandeja = "";

        private System.ComponentModel.IContainer components = null;


        public BrowserControlAuto()
        {
            // Must come first, because it creates containerPanel, goButton and fondoTrabajador1,
            // which the following lines use.
            InitializeComponent();

            _browser = new ExtendedWebBrowser();
            this._browser.Dock = DockStyle.Fill;
            this._browser.DownloadComplete += _browser_DownloadComplete;
            this._browser.Navigated += _browser_Navigated;
            this._browser.StartNewWindow += _browser_StartNewWindow;
            this._browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this._browser_DocumentCompleted);
            this.containerPanel.Controls.Add(_browser);

            // progess starts at 10, so the worker reports 100% and finishes after its first pass.
            // Its completion handler then closes alert.
            this.fondoTrabajador1.RunWorkerAsync();


            //**************************************Meter Alerta docked asignados******************************************************
            this.alert = new frmProgress();
            // Routes the progress form's cancel button to buttonCancel_Click, which asks the
            // worker to stop.
            this.alert.Canceled += new EventHandler<EventArgs>(this.buttonCancel_Click);
            alert.Show();
            //**************************************Meter Alerta docked asignados******************************************************
            Bitmap myBitmap = (Bitmap)this.goButton.Image;
            // Turns magenta pixels of the button image transparent. The cast expects the resource
            // image to be a Bitmap.
            myBitmap.MakeTransparent(Color.Magenta);
        }

        private void _browser_DownloadComplete(object sender, EventArgs e)
        {

            // Links navigate and post back in same window BUT have the behavior of navigating in a new window. 
            // This handler sets window.external so a new browser window opens in same window when navigation occurs. 
            // This will only fire once since the window will be navigated when user event finishes.
            if (WebBrowser.Document != null)
            {
                // A handler is attached to the current window on each download completion, and
                // Window_Error marks every script error as handled.
                WebBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
                UpdateAddressBox();
            }
        }
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Ignore the error and suppress the error dialog box. 
            e.Handled = true;
        }

        /// <summary>
        /// Acts as a state machine keyed on the loaded URL. The portal root sets openSession and
        /// opens the receiver or issuer query page according to Recibidas. Either query page then
        /// gets its date-search radio button clicked. The logout page clears openSession and
        /// trabajando. The login page gets the user and password filled in but not submitted,
        /// because LoginToolStripButtonClickHandler does the submit.
        /// </summary>
        private void _browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The switch compares the whole URL exactly, so the same page with a query string or a
            // different letter case matches no case.
            string strPage = this.WebBrowser.Url.ToString();
            this.WebBrowser.Zoom(70);
            this.WebBrowser.ScriptErrorsSuppressed = true;
            switch (strPage)
            {
                case "https://portalcfdi.facturaelectronica.sat.gob.mx/":
                    openSession = true;
                    if (this.Recibidas)
                    {
                        this.WebBrowser.Navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaReceptor.aspx");
                    }
                    else
                    {
                        this.WebBrowser.Navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaEmisor.aspx");
                    }
                    break;
                case "https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaEmisor.aspx":
                    this.WebBrowser.Document.GetElementById("ctl00_MainContent_RdoFechas").InvokeMember("click");
                    break;
                case "https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaReceptor.aspx":
                    this.WebBrowser.Document.GetElementById("ctl00_MainContent_RdoFechas").InvokeMember("click");
                    break;
                case "https://cfdiau.sat.gob.mx/nidp/lofc.jsp":
                    openSession = false;
                    trabajando = false;
                    break;
            }
            // Matched by prefix rather than exactly, so the login page is recognised whatever
            // query string follows it.
            if (strPage.StartsWith("https://cfdiau.sat.gob.mx/nidp/wsfed/ep?id=SATUPCFDiCon"))
            {
                HtmlDocument Document = this.WebBrowser.Document;
                string strUsuario = this.usuario;
                if (this.usuario.Contains("&"))
                {
                    strUsuario = this.usuario.Replace("&", " ");
                }
                Document.GetElementById("Ecom_User_ID").SetAttribute("value", strUsuario);
                Document.GetElementById("Ecom_Password").SetAttribute("value", this.pass);
            }

            UpdateAddressBox();
        }

        /// <summary>
        /// Entry point for scraping the results. Column is stored in noColumn before parsing
        /// starts, and any exception that escapes is turned into respuesta plus trabajando = false.
        /// </summary>
        public void DescargarTodoToolStripButtonClickHandler(int Column)
        {
            try
            {
                noColumn = Column;
                ThreadIteraColumnasNuevo();
            }
            catch (Exception ex)
            {
                respuesta = "BrowserControlAuto.DescargarTodoToolStripButtonClickHandler(noColumn)->" + ex.ToString();
                trabajando = false;
            }
        }

        /// <summary>
        /// Walks every td element in document order and treats only the cells whose markup contains
        /// WORD-BREAK as data. index counts the cells of the current row, and when it reaches
        /// noColumn the row in fila is closed. A closed row whose Folio_Fiscal is not yet in
        /// listaAll is added to lista and listaAll, and its text line goes into cfdiMes. If any new
        /// rows were found, the download starts; if none, a message box explains why.
        /// </summary>
        private void ThreadIteraColumnasNuevo()
        {
            try
            {
                this.progess = 1;
                Int32 index = 0;

                HtmlDocument document = _browser.Document;
                HtmlElementCollection htmlColViews = document.GetElementsByTagName("td");
                HtmlElementCollection HtmlImgs = document.GetElementsByTagName("img");

                System.Collections.IEnumerator ienum = htmlColViews.GetEnumerator();
                // One enumerator is shared by all rows, so each row's search for a download button
                // resumes after the previous match. Rows are paired with images purely by their
                // order in the document.
                System.Collections.IEnumerator imgref = HtmlImgs.GetEnumerator();

                index = 0;
                AdminCFDI.DatosCfdiSat fila = new AdminCFDI.DatosCfdiSat();
                lista = new List<AdminCFDI.DatosCfdiSat>();
                int start = 0;
                int length = 0;
                string text = "";
                string textAntes = "";
                string aAgregar = "";
                bool siCFDI = false;
                // Set once any row has been closed. The final message box uses it to tell "every
                // result was already known" apart from "no search was run yet".
                bool todoOK = false;

                while (ienum.MoveNext())
                {
                    HtmlElement htmlElement = (HtmlElement)ienum.Current;

                    try
                    {
                        text = htmlElement.OuterHtml;
                    }
                    catch (Exception)
                    {
                        // If a cell's markup cannot be read, parsing stops early, and whatever
                        // rows were collected so far are still processed.
                        cfdiMes += "Demaciados Datos\n";
                        break;
                    }

                    if (text.ToUpper().Contains("WORD-BREAK"))
                    {//<td width="100" style="word-break: break-all">
                     //5f7db451-23d1-45b0-a9eb-b79b479ca340</td>
                        textAntes = text;


                        index++;
                        if (index == noColumn)
                        {
                            if (this.Recibidas)
                            {
                                // Duplicate check by Folio_Fiscal against every row seen since
                                // construction. The issued branch differs only by the extra
                                // leading "|" in the text line.
                                if (listaAll.Find(x => x.Folio_Fiscal.Equals((fila).Folio_Fiscal)) == null)
                                {
                                    lista.Add(fila);
                                    listaAll.Add(fila);
                                    siCFDI = true;
                                }
                            }
                            else
                            {
                                if (listaAll.Find(x => x.Folio_Fiscal.Equals((fila).Folio_Fiscal)) == null)
                                {
                                    aAgregar += "|";
                                    lista.Add(fila);
                                    listaAll.Add(fila);
                                    siCFDI = true;
                                }
                            }

                            todoOK = true;
                            fila = new AdminCFDI.DatosCfdiSat();
                            // The text line is written only for new rows, so a repeated search
                            // adds nothing for invoices already listed.
                            if (siCFDI) cfdiMes += aAgregar + "\n";
                            aAgregar = "";
                            // Restarts at 1 rather than 0, because the cell that closed the row is
                            // itself the first field (Folio_Fiscal) of the next row.
                            index = 1;
                            siCFDI = false;

                        }

                        // The value is the text between 'BLOCK;">' (8 characters) or 'BLOCK">' (7
                        // characters) and the first </SPAN>. The offsets are found in the
                        // upper-cased copy and then applied to the original markup.
                        text = textAntes.ToUpper();
                        if (text.Contains("BLOCK;\">"))
                        {
                            start = text.IndexOf("BLOCK;\">") + 8;
                            length = text.IndexOf("</SPAN>");
                        }
                        else
                        {
                            start = text.IndexOf("BLOCK\">") + 7;
                            length = text.IndexOf("</SPAN>");
                        }
                        try
                        {
                            // If neither marker is present, start becomes -1 + 7 = 6, and with no
                            // </SPAN> the length is -1 - 6 = -7. Substring then throws, and the
                            // catch keeps the whole upper-cased cell markup as the value.
                            textAntes = textAntes.Substring(start, length - start);
                        }
                        catch (Exception)
                        {
                            textAntes = text;
                        }

                        // Only line breaks and the &amp; entity are cleaned up. Any other HTML
                        // entity stays in the value as written.
                        textAntes = textAntes.Replace("\n", "").Replace("&amp;", "&");
                        aAgregar += "|" + textAntes;

                        // Maps each cell to a field by its position in the row: 1 Folio_Fiscal, 2
                        // Rfc_Emisor, and so on up to 12 Fecha_Cancelacion. Positions beyond 12
                        // are added to the text line only.
                        switch (index)
                        {
                            case 1: fila.Folio_Fiscal = textAntes; break;
                            case 2: fila.Rfc_Emisor = textAntes; break;
                            case 3: fila.Nombre_Emisor = textAntes; break;
                            case 4: fila.RFC_Receptor = textAntes; break;
                            case 5: fila.Nombre_Receptor = textAntes; break;
                            case 6: fila.Fecha_Emision = textAntes; break;
                            case 7: fila.Fecha_Certificacion = textAntes; break;
                            case 8: fila.Pac_Certifico = textAntes; break;
                            case 9: fila.Total = textAntes; break;
                            case 10: fila.Efecto_Comprobante = textAntes; break;
                            case 11: fila.Estado_Comprobante = textAntes; break;
                            case 12: fila.Fecha_Cancelacion = textAntes; break;
                        }
                        // At the status cell, the matching download button is looked up. Received
                        // rows consume a button image only when the status contains VIGENTE.
                        // Issued rows consume the next button image for every row, but keep the
                        // URL only when the status contains VIGENTE.
                        if (index == 11)
                        {// url de XMLs a descarga
                            if (siDescarga)
                            {

                                string textUrl = "";
                                if (Recibidas)
                                {
                                    if (textAntes.ToUpper().Contains("VIGENTE"))
                                    {
                                        while (imgref.MoveNext())
                                        {
                                            HtmlElement htmlImg = (HtmlElement)imgref.Current;
                                            textUrl = htmlImg.OuterHtml;

                                            if (textUrl.Contains("BtnDescarga") && textUrl.Contains("World-download.png"))
                                            {
                                                try
                                                {
                                                    // Takes the text from RecuperaCfdi up to just before
                                                    // "','Recuperacion" and prefixes the portal address.
                                                    // For example, markup containing
                                                    // ('RecuperaCfdi?x=1','Recuperacion yields
                                                    // RecuperaCfdi?x=1.
                                                    start = textUrl.IndexOf("RecuperaCfdi");
                                                    length = textUrl.IndexOf("','Recuperacion");
                                                    textUrl = textUrl.Substring(start, length - start);
                                                    fila.UrlDescarga = "https://portalcfdi.facturaelectronica.sat.gob.mx/" + textUrl;
                                                }
                                                catch (Exception)
                                                {
                                                    // A null URL makes ThreadDownload skip this row.
                                                    fila.UrlDescarga = null;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    while (imgref.MoveNext())
                                    {
                                        HtmlElement htmlImg = (HtmlElement)imgref.Current;
                                        textUrl = htmlImg.OuterHtml;

                                        if (textUrl.Contains("BtnDescarga") && textUrl.Contains("World-download.png"))
                                        {
                                            if (textAntes.ToUpper().Contains("VIGENTE"))
                                            {
                                                try
                                                {
                                                    start = textUrl.IndexOf("RecuperaCfdi");
                                                    length = textUrl.IndexOf("','Recuperacion");
                                                    textUrl = textUrl.Substring(start, length - start);
                                                    fila.UrlDescarga = "https://portalcfdi.facturaelectronica.sat.gob.mx/" + textUrl;
                                                }
                                                catch (Exception)
                                                {
                                                    fila.UrlDescarga = null;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                // The last row is never closed inside the loop, because no further data cell
                // follows it, so it is handled separately here.
                siCFDI = false;
                if (fila.Folio_Fiscal != null)
                {
                    if (this.Recibidas)
                    {
                        if (listaAll.Find(x => x.Folio_Fiscal.Equals((fila).Folio_Fiscal)) == null)
                        {
                            listaAll.Add(fila);
                            lista.Add(fila);
                            siCFDI = true;
                        }
                    }
                    else
                    {
                        if (listaAll.Find(x => x.Folio_Fiscal.Equals((fila).Folio_Fiscal)) == null)
                        {
                            listaAll.Add(fila);
                            lista.Add(fila);
                            siCFDI = true;
                        }
                    }
                }

                // progess = 2 tells the polling worker the download phase has begun.
                // comienzaDescargaMasiva returns only after ThreadDownload has finished.
                if (lista.Count > 0)
                {
                    if (siCFDI) cfdiMes += aAgregar + "\n";
                    respuesta = cfdiMes;
                    progess = 2;
                    comienzaDescargaMasiva();
                }
                else
                {
                    // Setting 10 ends the polling worker, whose completion handler closes the
                    // progress form before the message box appears.
                    progess = 10;
                    System.Threading.Thread.Sleep(500);
                    if (todoOK) MessageBox.Show(_browser.Parent, "Los CFDI´s que tiene esta búsqueda ya los tiene en su lista. Puede seguir buscando más y oprimir Descargar o puede Cerrar Sesión para continuar.", "Finalizó:");
                    else MessageBox.Show(_browser.Parent, "Primero debe indicar la fecha de búsqueda, después oprimir \"Buscar CFDI\" y cuando encuentre resultados ya puede oprimir este boton \"Descargar\".", "Mensaje:");
                }

            }
            catch (Exception ex)
            {
                // On failure, the details go into respuesta and into BitacoraDescargaSAT.txt in
                // the working directory. WriteAllLines replaces that file each time, so only the
                // latest failure is kept.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(ex, true);
                respuesta = "BrowserControlAuto.ThreadIteraColumnas()->" + ex.ToString() + "<->" + st.GetFrame(0).GetFileLineNumber() + "<-cfdiMes->" + cfdiMes + "<-";
                string[] mensajesLog =
						{
							"Exception a las " + DateTime.Now,
							"Message ---" + ex.Message,
							"HelpLink ---" + ex.HelpLink,
							"Source ---" + ex.Source,
							"StackTrace ---" + ex.StackTrace,
							"TargetSite ---" + ex.TargetSite,
							"Exception ---" +ex.ToString(),
							"GetFileLineNumber ---" +st.GetFrame(0).GetFileLineNumber()
						};
                File.WriteAllLines("BitacoraDescargaSAT.txt", mensajesLog);
                progess = 10;
                trabajando = false;
            }
        }

        /// <summary>
        /// Variant of ThreadIteraColumnasNuevo with the same cell walk and URL extraction. It does
        /// not check against listaAll, and it writes every row's text into cfdiMes. For received
        /// rows, it keeps only those whose emission date falls inside fechaInicial to fechaFinal.
        /// It reports progress 7, 8, 9 and 10 and shows no message boxes.
        /// </summary>
        private void ThreadIteraColumnas()
        {
            try
            {
                this.progess = 7;
                Int32 index = 0;
                this.progess = 8;
                HtmlDocument document = this._browser.Document;
                HtmlElementCollection htmlColViews = document.GetElementsByTagName("td");
                HtmlElementCollection HtmlImgs = document.GetElementsByTagName("img");
                System.Collections.IEnumerator ienum = htmlColViews.GetEnumerator();
                System.Collections.IEnumerator imgref = HtmlImgs.GetEnumerator();
                index = 0;
                AdminCFDI.DatosCfdiSat fila = new AdminCFDI.DatosCfdiSat();
                lista = new List<AdminCFDI.DatosCfdiSat>();
                int start = 0;
                int length = 0;
                string text = "";
                string textAntes = "";

                DateTime fechaInicialCFDI = DateTime.Parse(this.fechaInicial); //Esta es la fecha inicial establecida en el browser
                DateTime fechaFinalCFDI = DateTime.Parse(this.fechaFinal);//Esta es la fecha Final establecida en el browser

                while (ienum.MoveNext())
                {
                    HtmlElement htmlElement = (HtmlElement)ienum.Current;
                    try
                    {
                        text = htmlElement.OuterHtml;
                    }
                    catch (Exception)
                    {
                        this.cfdiMes += "Demaciados Datos\n";
                        break;
                    }
                    if (text.ToUpper().Contains("WORD-BREAK"))
                    {
                        textAntes = text;
                        index++;
                        if (index == this.noColumn)
                        {
                            if (Recibidas)//Codigo agregado para filtrar los Recibidos por FECHA únicamente. No se pudo establecer esa consulta en la página del SAT
                            {
                                // An emission date that cannot be parsed throws, and the outer
                                // catch then logs the error and ends the method.
                                DateTime fechaEmisionCFDI = DateTime.Parse(fila.Fecha_Emision);
                                // Only the date parts are compared, and both ends are inclusive.
                                // With the default range read day-first, a row emitted 31/10/2014
                                // at 23:59 is kept.
                                if (fechaInicialCFDI.Date <= fechaEmisionCFDI.Date && fechaEmisionCFDI.Date <= fechaFinalCFDI.Date)
                                {
                                    lista.Add(fila);
                                }
                            }
                            else
                            {
                                this.cfdiMes += "|";
                                lista.Add(fila);
                            }

                            fila = new AdminCFDI.DatosCfdiSat();
                            // A newline is written for every closed row, including received rows
                            // dropped by the date filter.
                            this.cfdiMes += "\n";
                            index = 1;
                        }
                        text = textAntes.ToUpper();
                        if (text.Contains("BLOCK;\">"))
                        {
                            start = text.IndexOf("BLOCK;\">") + 8;
                            length = text.IndexOf("</SPAN>");
                        }
                        else
                        {
                            start = text.IndexOf("BLOCK\">") + 7;
                            length = text.IndexOf("</SPAN>");
                        }
                        try
                        {
                            textAntes = textAntes.Substring(start, length - start);
                        }
                        catch (Exception)
                        {
                            textAntes = text;
                        }

                        textAntes = textAntes.Replace("\n", "").Replace("&amp;", "&");
                        this.cfdiMes = this.cfdiMes + "|" + textAntes;
                        switch (index)
                        {
                            case 1:
                                fila.Folio_Fiscal = textAntes;
                                break;
                            case 2:
                                fila.Rfc_Emisor = textAntes;
                                break;
                            case 3:
                                fila.Nombre_Emisor = textAntes;
                                break;
                            case 4:
                                fila.RFC_Receptor = textAntes;
                                break;
                            case 5:
                                fila.Nombre_Receptor = textAntes;
                                break;
                            case 6:
                                fila.Fecha_Emision = textAntes;
                                break;
                            case 7:
                                fila.Fecha_Certificacion = textAntes;
                                break;
                            case 8:
                                fila.Pac_Certifico = textAntes;
                                break;
                            case 9:
                                fila.Total = textAntes;
                                break;
                            case 10:
                                fila.Efecto_Comprobante = textAntes;
                                break;
                            case 11:
                                fila.Estado_Comprobante = textAntes;
                                break;
                            case 12:
                                fila.Fecha_Cancelacion = textAntes;
                                break;
                        }
                        // Same button lookup as ThreadIteraColumnasNuevo, including the difference
                        // between received and issued rows in how button images are consumed.
                        if (index == 11 && this.siDescarga)
                        {
                            string textUrl = "";
                            if (Recibidas)
                            {
                                if (textAntes.ToUpper().Contains("VIGENTE"))
                                {
                                    while (imgref.MoveNext())
                                    {
                                        textUrl = ((HtmlElement)imgref.Current).OuterHtml;
                                        if (textUrl.Contains("BtnDescarga") && textUrl.Contains("World-download.png"))
                                        {
                                            try
                                            {
                                                start = textUrl.IndexOf("RecuperaCfdi");
                                                length = textUrl.IndexOf("','Recuperacion");
                                                textUrl = textUrl.Substring(start, length - start);
                                                fila.UrlDescarga = "https://portalcfdi.facturaelectronica.sat.gob.mx/" + textUrl;
                                            }
                                            catch (Exception)
                                            {
                                                fila.UrlDescarga = null;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                while (imgref.MoveNext())
                                {
                                    textUrl = ((HtmlElement)imgref.Current).OuterHtml;
                                    if (textUrl.Contains("BtnDescarga") && textUrl.Contains("World-download.png"))
                                    {
                                        if (textAntes.ToUpper().Contains("VIGENTE"))
                                        {
                                            try
                                            {
                                                start = textUrl.IndexOf("RecuperaCfdi");
                                                length = textUrl.IndexOf("','Recuperacion");
                                                textUrl = textUrl.Substring(start, length - start);
                                                fila.UrlDescarga = "https://portalcfdi.facturaelectronica.sat.gob.mx/" + textUrl;
                                            }
                                            catch (Exception)
                                            {
                                                fila.UrlDescarga = null;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                this.progess = 9;
                // Closes the last row, which never reaches the noColumn check, under the same date
                // filter.
                if (fila.Folio_Fiscal != null)
                {
                    if (Recibidas)
                    {
                        DateTime fechaEmisionCFDI = DateTime.Parse(fila.Fecha_Emision);
                        if (fechaInicialCFDI.Date <= fechaEmisionCFDI.Date && fechaEmisionCFDI.Date <= fechaFinalCFDI.Date)
                        {
                            lista.Add(fila);
                        }
                    }
                    else
                    {
                        lista.Add(fila);
                    }
                }
                if (lista.Count > 0)
                {
                    this.cfdiMes += "\n";
                    this.respuesta = this.cfdiMes;
                    this.progess = 10;
                    this.comienzaDescargaMasiva();
                }
                else
                {
                    this.progess = 10;
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(ex, true);
                this.respuesta = "BrowserControlAuto.ThreadIteraColumnas()->" + ex.ToString() + "<->" + st.GetFrame(0).GetFileLineNumber() + "<-cfdiMes->" + this.cfdiMes + "<-";
                string[] mensajesLog =
						{
							"Exception a las " + DateTime.Now,
							"Message ---" + ex.Message,
							"HelpLink ---" + ex.HelpLink,
							"Source ---" + ex.Source,
							"StackTrace ---" + ex.StackTrace,
							"TargetSite ---" + ex.TargetSite,
							"Exception ---" +ex.ToString(),
							"GetFileLineNumber ---" +st.GetFrame(0).GetFileLineNumber()
						};
                File.WriteAllLines("BitacoraDescargaSAT.txt", mensajesLog);
                this.progess = 10;
                this.trabajando = false;
            }
        }

        /// <summary>
        /// Starts ThreadDownload, then keeps the UI responsive by calling Application.DoEvents in a
        /// loop until that thread clears trabajandoDescarga. After that, it reports count and
        /// sumaXML in a message box.
        /// </summary>
        private void comienzaDescargaMasiva()
        {
            try
            {
                // Must be set before Start. Otherwise the wait loop could see false left over from
                // the previous run and return before this run's download had even begun.
                this.trabajandoDescarga = true;
                this.descargaThread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadDownload));
                this.descargaThread.Start();
                while (this.trabajandoDescarga)
                {
                    Application.DoEvents();
                }
                MessageBox.Show(_browser.Parent, "Se descargaron " + this.count + " XML(s), ahora tiene en total " + this.sumaXML + ". Puede seguir Buscando y Descargando ó puede Cerrar Sesión para continuar.", "Finalizó la Descarga:");
            }
            catch (Exception ex)
            {
                this.respuesta = "BrowserControlAuto.comienzaDescargaMasiva()->" + ex.ToString();
                this.trabajando = false;
            }
        }
        /// <summary>
        /// Saves each row that has a URL into RECIBIDOS or EMITIDOS under pathBandeja. A row counts
        /// as saved once its file has a non-zero length within about five seconds. Progress moves
        /// in tenths over the run, and the finally block always sets progess to 10 and releases
        /// comienzaDescargaMasiva.
        /// </summary>
        private void ThreadDownload()
        {
            try
            {
                // Reset for each run, so the message after the run shows only this run's
                // downloads.
                this.count = 0;
                //Aquí comienza la descarga
                if (this.siDescarga)
                {
                    string separador = System.IO.Path.DirectorySeparatorChar.ToString();
                    System.IO.DirectoryInfo dir = null;
                    if (Recibidas)
                    {
                        // For example, a pathBandeja of C:\Bandeja gives C:\Bandeja\RECIBIDOS\.
                        // The trailing separator allows file names to be appended directly to
                        // FullName.
                        dir = new System.IO.DirectoryInfo(this.pathBandeja + separador + "RECIBIDOS" + separador);
                        if (!dir.Exists) dir.Create();
                    }
                    else
                    {
                        dir = new DirectoryInfo(pathBandeja + separador + "EMITIDOS" + separador);
                        if (!dir.Exists) dir.Create();
                    }

                    System.Collections.Generic.IEnumerator<AdminCFDI.DatosCfdiSat> ienum = this.lista.GetEnumerator();
                    bool showProgress = true;
                    if (soloUUIDs == null)
                    {
                        int sizeToDescarga = this.lista.Count;
                        // Rows per tenth of the bar. For example, 40 rows gives 4, so the bar
                        // advances about once every four saved files.
                        float progreso = sizeToDescarga / 10f;
                        // With fewer than 10 rows, progress is instead computed in proportion to
                        // the rows saved.
                        if (sizeToDescarga < 10)
                        {
                            showProgress = false;
                        }

                        while (ienum.MoveNext())
                        {
                            // Rows without a URL, because they are not current or extraction
                            // failed, are skipped and do not count toward progress.
                            if (ienum.Current.UrlDescarga != null)
                            {
                                System.Threading.Thread.Sleep(50);
                                if (Recibidas)
                                {
                                    // Received files are named receiver RFC, issuer RFC, then
                                    // folio. Issued files put the issuer RFC first.
                                    fileNameCurrent = dir.FullName + ienum.Current.RFC_Receptor + "_" + ienum.Current.Rfc_Emisor + "_" + ienum.Current.Folio_Fiscal + ".xml";
                                }
                                else
                                {
                                    fileNameCurrent = dir.FullName + ienum.Current.Rfc_Emisor + "_" + ienum.Current.RFC_Receptor + "_" + ienum.Current.Folio_Fiscal + ".xml";
                                }
                                this.contadorDescargas++;
                                FileInfo file = new System.IO.FileInfo(fileNameCurrent);
                                // An existing file is kept unless it is under 500 bytes, in which
                                // case it is downloaded again.
                                if (file.Exists)
                                {
                                    if (file.Length < 500)
                                    {
                                        file = WebBrowser.DownloadFile(ienum.Current.UrlDescarga, fileNameCurrent);
                                    }
                                }
                                else
                                {
                                    file = WebBrowser.DownloadFile(ienum.Current.UrlDescarga, fileNameCurrent);
                                }

                                Int32 conteo = 0;
                                bool descargado = true;
                                // Polls every 100 ms and gives up after 50 polls, about five
                                // seconds. Refresh is needed because FileInfo caches Length from
                                // its last read.
                                while (file.Length == 0)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    conteo++;
                                    if (conteo == 50)
                                    {
                                        descargado = false;
                                        break;
                                    }
                                    file.Refresh();
                                }
                                if (descargado)
                                {
                                    // An existing file that was kept also counts here, because its
                                    // length is already non-zero.
                                    this.sumaXML++;
                                    this.count++;
                                }
                                if (showProgress)
                                {
                                    // With progreso 2.5, count % 2.5 < 1 holds for count 1, 3, 5,
                                    // 6, 8, 10…, more than 10 steps, so the bar stops at 9 and
                                    // the end of the run sets 10.
                                    if (this.count % progreso < 1 && this.progess < 9)
                                    {
                                        this.progess++;
                                    }
                                }
                                else
                                {
                                    // For example, with 4 rows and 3 saved, the value is ceil(3 /
                                    // 4 × 10) = ceil(7.5) = 8.
                                    this.progess = (int)Math.Ceiling((double)this.count / (double)sizeToDescarga * 10);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Progress here is scaled by the number of requested UUIDs, not by how
                        // many rows match them. Existing files are always downloaded again in this
                        // path.
                        int sizeToDescarga = soloUUIDs.Length;
                        float progreso = sizeToDescarga / 10f;
                        if (sizeToDescarga < 10)
                        {
                            showProgress = false;
                        }

                        while (ienum.MoveNext())
                        {
                            bool descargar = false;
                            // Uses exact, case-sensitive string equality, so a UUID that differs
                            // only in letter case does not match.
                            for (int i = 0; i < soloUUIDs.Length; i++)
                            {
                                if (soloUUIDs[i].Equals(ienum.Current.Folio_Fiscal))
                                {
                                    descargar = true;
                                    break;
                                }
                            }
                            if (descargar)
                            {
                                if (ienum.Current.UrlDescarga != null)
                                {
                                    System.Threading.Thread.Sleep(50);
                                    if (Recibidas)
                                    {
                                        fileNameCurrent = dir.FullName + ienum.Current.RFC_Receptor + "_" + ienum.Current.Rfc_Emisor + "_" + ienum.Current.Folio_Fiscal + ".xml";
                                    }
                                    else
                                    {
                                        fileNameCurrent = dir.FullName + ienum.Current.Rfc_Emisor + "_" + ienum.Current.RFC_Receptor + "_" + ienum.Current.Folio_Fiscal + ".xml";
                                    }

                                    FileInfo file = WebBrowser.DownloadFile(ienum.Current.UrlDescarga, fileNameCurrent);

                                    Int32 conteo = 0;
                                    bool descargado = true;
                                    while (file.Length == 0)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        conteo++;
                                        if (conteo == 50)
                                        {
                                            descargado = false;
                                            break;
                                        }
                                        file.Refresh();
                                    }
                                    if (descargado)
                                    {
                                        this.sumaXML++;
                                        this.count++;
                                    }
                                    if (showProgress)
                                    {
                                        if (this.count % progreso < 1 && this.progess < 9)
                                        {
                                            this.progess++;
                                        }
                                    }
                                    else
                                    {
                                        this.progess = (int)Math.Ceiling((double)this.count / (double)sizeToDescarga * 10);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any error ends the whole run. The finally block still releases the waiting loop
                // in comienzaDescargaMasiva.
                this.respuesta = "BrowserControlAuto.ThreadDownload()->" + ex.ToString();
                this.trabajando = false;
            }
            finally
            {
                this.progess = 10;
                this.trabajandoDescarga = false;
            }
        }

        /// <summary>
        /// The text box is rewritten only when the URL differs by more than letter case.
        /// </summary>
        private void UpdateAddressBox()
        {
            string url = WebBrowser.Document.Url.ToString();
            if (!url.Equals(addressTextBox.Text, StringComparison.InvariantCultureIgnoreCase))
            {
                addressTextBox.Text = url;
            }
        }

        #region "Event handlers"
        /// <summary>
        /// Looks up the hosting MainForm and does nothing if the browser is not inside one. A
        /// request that is not an HTML dialog gets a browser from WindowManager.New(false), and its
        /// automation object is handed back, so the page opens in that browser.
        /// </summary>
        void _browser_StartNewWindow(object sender, BrowserExtendedNavigatingEventArgs e)
        {
            MainForm mainForm = GetMainFormFromControl(sender as Control);
            if (mainForm == null)
                return;

            // It seems that window is not opened by user initiated. 
            // Which means pop up windows may be created.
            bool cancel = (e.NavigationContext == UrlContext.None) // WB
                || ((e.NavigationContext & UrlContext.OverrideKey) == UrlContext.OverrideKey); // IE
            if (!cancel)
            {
                cancel = true;
            }
            if (cancel)
            {
                if(!((e.NavigationContext & UrlContext.HtmlDialog) == UrlContext.HtmlDialog))
                {
                    ExtendedWebBrowser newWindow = mainForm.WindowManager.New(false);
                    e.AutomationObject = newWindow.Application;
                }
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Keeps the address box in step after each navigation, such as a redirect to a different
        /// URL.
        /// </summary>
        private void _browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Just in case we are navigating to url that exists using different name
            UpdateAddressBox();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Main interface to work with.
        /// </summary>
        public ExtendedWebBrowser WebBrowser
        {
            get
            {
                return _browser;
            }
        }
        #endregion

        private void goButton_Click(object sender, EventArgs e)
        {
            Navigate();
        }

        private void Navigate()
        {
            // Navigate to url specified by user.
            WebBrowser.Navigate(addressTextBox.Text);
        }
        #region Controls

        /// <summary>
        /// Walks up the Parent chain until it finds a MainForm. It returns null when the chain ends
        /// without one or when control is null.
        /// </summary>
        private static MainForm GetMainFormFromControl(Control control)
        {
            while (control != null)
            {
                if (control is MainForm)
                    break;
                control = control.Parent;
            }
            return control as MainForm;
        }

        /// <summary>
        /// Enter in the address box navigates to the typed text. Marking the key handled stops
        /// further processing of that key.
        /// </summary>
        private void addressTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                Navigate();
            }
        }

        /// <summary>
        /// Runs when the polling loop ends. Cancellation and an error both set the same message and
        /// clear trabajando, and the progress form is closed in every case.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.respuesta = "El usuario ha cancelado la Consulta/Descarga del portal del SAT";
                this.trabajando = false;
            }
            else if (e.Error != null)
            {
                this.respuesta = "El usuario ha cancelado la Consulta/Descarga del portal del SAT";
                this.trabajando = false;
            }
            this.alert.Close();
        }

        /// <summary>
        /// Polls progess every 50 ms and reports it times ten whenever it changes. For example,
        /// progess 3 is shown as 30%. The loop ends when progess reaches 10 or when cancellation is
        /// requested.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int tmpProgress = this.progess;
            // ReportProgress works only because WorkerReportsProgress is enabled in
            // InitializeComponent.
            worker.ReportProgress(tmpProgress * 10);
            Thread.Sleep(50);
            while (tmpProgress != 10)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Here for the lengthy operation.
                    if (tmpProgress == this.progess) Thread.Sleep(50);
                    else
                    {
                        tmpProgress = this.progess;
                        worker.ReportProgress(tmpProgress * 10);
                        Thread.Sleep(50);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the label from tipoProgreso followed by the percentage, and moves the bar to the
        /// same value.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Changes the progressbar and percentage labels.
            alert.labelMessage.Text = this.tipoProgreso + e.ProgressPercentage.ToString() + "%";
            alert.progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. backgroundWorker1_DoWork sees it on its next
        /// poll and sets e.Cancel, and the completion handler then records the cancellation.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancels the work.
            if (this.fondoTrabajador1.WorkerSupportsCancellation)
            {
                this.fondoTrabajador1.CancelAsync();
                this.alert.Close();
            }
        }

        /// <summary>
        /// Starts a fresh progress display for a download run: it sets the label text, resets
        /// progess to 0, opens a new alert and restarts polling. RunWorkerAsync throws if the
        /// worker is still busy, so the previous polling run must have ended.
        /// </summary>
        public void inicializarBarra()
        {
            this.tipoProgreso = "Descargando CFDI´s encontrados ";
            progess = 0;
            this.alert = new frmProgress();
            this.alert.labelMessage.Text = this.tipoProgreso + "0%";
            this.alert.Text = "Descargando desde el portal SAT";
            this.alert.Canceled += new EventHandler<EventArgs>(this.buttonCancel_Click);
            alert.Show();
            this.fondoTrabajador1.RunWorkerAsync();
        }

        /// <summary>
        /// Fills in the login form and clicks its submit button. If an element is missing or the
        /// page is not the login page, the error goes to respuesta, trabajando is cleared, and the
        /// shared log form records it.
        /// </summary>
        public void LoginToolStripButtonClickHandler(object sender, EventArgs e)
        {
            try
            {
                HtmlDocument Document = _browser.Document;
                string strUsuario = usuario;
                if (usuario.Contains("&"))
                {
                    strUsuario = usuario.Replace("&", " ");
                }
                Document.GetElementById("Ecom_User_ID").SetAttribute("value", strUsuario);
                Document.GetElementById("Ecom_Password").SetAttribute("value", pass);
                Document.GetElementById("loginButton2").InvokeMember("click");

            }
            catch (Exception ex)
            {
                respuesta = "LoginToolStripButtonClickHandler->" + ex.ToString();
                trabajando = false;
                AllForms.m_frmLog.AppendToLog("LoginToolStripButtonClickHandler->" + ex.ToString());
            }
        }
        #endregion Controls

        /// <summary>
        /// Disposes the designer container when present, then lets the base class release the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the address bar and the browser host panel from the resources of the
        /// BrowserControl type. It also creates the progress worker with progress reporting and
        /// cancellation enabled and wires its three handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserControl));
            this.containerPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.goButton = new System.Windows.Forms.Button();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fondoTrabajador1
            // 
            this.fondoTrabajador1 = new System.ComponentModel.BackgroundWorker();
            this.fondoTrabajador1.WorkerReportsProgress = true;
            this.fondoTrabajador1.WorkerSupportsCancellation = true;
            this.fondoTrabajador1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.fondoTrabajador1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.fondoTrabajador1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // containerPanel
            // 
            resources.ApplyResources(this.containerPanel, "containerPanel");
            this.containerPanel.Name = "containerPanel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.goButton);
            this.panel2.Controls.Add(this.addressTextBox);
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // goButton
            // 
            resources.ApplyResources(this.goButton, "goButton");
            this.goButton.Name = "goButton";
            this.goButton.UseVisualStyleBackColor = false;
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            // 
            // addressTextBox
            // 
            resources.ApplyResources(this.addressTextBox, "addressTextBox");
            this.addressTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.addressTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.addressTextBox_KeyUp);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BrowserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.containerPanel);
            this.Controls.Add(this.panel2);
            this.Name = "BrowserControl";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
