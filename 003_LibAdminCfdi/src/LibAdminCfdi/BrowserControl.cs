/*
 * Automates an embedded web browser through a tax portal's invoice query, turns the result table
 * into DatosCfdiSat rows, saves each row's XML to disk and formats the results as INI text.
 * Browser events drive navigation: the root page leads to the received or issued query page, the
 * query page gets its date-range option clicked, and the login page gets the credentials filled
 * in. DescargarTodoToolStripButtonClickHandler scrapes the page into lista, listaAll and the
 * running text cfdiMes. comienzaDescargaMasiva then runs ThreadDownload over lista, and
 * construyeIniRespuesta reads respuesta. The shared fields progess, trabajando and respuesta
 * report state, and a BackgroundWorker polls progess to move a progress window.
 */
#define TRACE


using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Drawing;

using System.Collections.Generic;

using System.Windows.Forms;
using LibUtilidades.ObjectsData;
using System.Collections;

using DocumentosDigitalesDescargas.NavegadorDescarga;
using DatosCfdiSat = LibAdminCfdi.AdminCFDI.DatosCfdiSat;
using frmProgress = LibUtilidades.frmProgresoUpload;
using MainForm = LibAdminCfdi.frmMain;

namespace LibAdminCfdi
{
    /// <summary>
    /// A user control that holds the browser, its address bar and all scraping, download and
    /// progress state. Callers set the public fields (credentials, Recibidas, siDescarga,
    /// pathBandeja and so on) before they drive it.
    /// </summary>
    public class BrowserControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button goButton;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The embedded browser, exposed through WebBrowser. All of its navigation events are wired
        /// in the constructor.
        /// </summary>
        private ExtendedWebBrowser _browser = null;

        /// <summary>
        /// Runs backgroundWorker1_DoWork, which polls progess until it reaches 10. The constructor
        /// starts it, and inicializarBarra starts it again for each download.
        /// </summary>
        public System.ComponentModel.BackgroundWorker fondoTrabajador1;
        /// <summary>
        /// The progress window fed by the worker. It is replaced in inicializarBarra and closed on
        /// completion or cancel.
        /// </summary>
        public frmProgress alert;
        public string idEmpresa;
        public string rfcEmpresa;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.HtmlElement comboBoxMes = null;
        private System.Windows.Forms.HtmlElement comboBoxAnno = null;
        private System.Windows.Forms.HtmlElement comboBoxDia = null;
        private System.Windows.Forms.HtmlElement comboBoxHoraIni = null;
        private System.Windows.Forms.HtmlElement comboBoxHoraFin = null;
        private System.Windows.Forms.HtmlElement comboBoxMinuFin = null;
        private System.Windows.Forms.HtmlElement comboBoxSeguFin = null;
        private bool diaConsultaDifVacio = false;

        /// <summary>
        /// The row width used by the scrape. A word-break cell whose running index reaches this
        /// value closes the current row.
        /// </summary>
        private int noColumn = 0;
        /// <summary>
        /// Accumulates one line per newly kept row. Each field is written with a leading '|' and
        /// each row ends with '\n'. The scrape does not reset it, so lines pile up across searches.
        /// </summary>
        public string cfdiMes = "";

        /// <summary>
        /// True while ThreadDownload runs. comienzaDescargaMasiva keeps pumping messages until
        /// ThreadDownload's finally block clears it.
        /// </summary>
        private bool trabajandoDescarga = true;
        /// <summary>
        /// Counts XML files confirmed non-empty and is never reset here. count is set back to 0 at
        /// the start of each ThreadDownload.
        /// </summary>
        public int sumaXML=0;
        public int count = 0;
        private Thread descargaThread;

        public HtmlElement btnEnviar = null;
        public bool porHora = false;
        public bool showWindow = true;

        /// <summary>
        /// openSession becomes true on the portal root page and false on the logout page.
        /// trabajando is cleared on logout, errors and cancellation.
        /// </summary>
        public bool openSession = false;
        public bool inicializando = true;
        public bool trabajando = true;
        /// <summary>
        /// Holds either the scraped text (it then starts with '|') or an error or cancellation
        /// message. construyeIniRespuesta tells the two apart by that first character.
        /// </summary>
        public string respuesta = "";
        public string usuario = "";
        public string pass = "";

        /// <summary>
        /// Selects received (true) or issued (false) mode. It decides the query page, the output
        /// subfolder, the field order in file names and the Fecha_Cancelacion value in the INI
        /// output.
        /// </summary>
        public bool Recibidas = true;
        public string estadoComprobante = "";
        public string diaConsulta = "";
        /// <summary>
        /// When false, the scrape looks up no download links and ThreadDownload downloads nothing.
        /// </summary>
        public bool siDescarga = true;
        /// <summary>
        /// When non-null, ThreadDownload only downloads rows whose Folio_Fiscal exactly equals one
        /// of these strings.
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
        private string fileNameCurrent = "";

        /// <summary>
        /// lista holds the rows added by the latest scrape. listaAll keeps every row ever added and
        /// is what duplicates are checked against, by Folio_Fiscal.
        /// </summary>
        private List<AdminCFDI.DatosCfdiSat> lista = null;
        private List<AdminCFDI.DatosCfdiSat> listaAll = new List<AdminCFDI.DatosCfdiSat>();

        public int contadorDescargas = 0;
        /// <summary>
        /// Progress in tenths. The worker reports it times ten as a percentage, and the value 10
        /// ends the worker's loop.
        /// </summary>
        public int progess = 10;
        public string tipoProgreso = "Conectando con Repositorio Fiscal:";
        public int versionProgreso = 0;
        /// <summary>
        /// Root folder for downloads. Files go into its RECIBIDOS or EMITIDOS subfolder, which is
        /// created if missing.
        /// </summary>
        public string pathBandeja = "";
        public int countCancelados = 0;
        public string fechaInicial = "01/10/2014";
        public string fechaFinal = "31/10/2014";

        public DataControl datos = null;
        public RenderWebBrowser renderWebBrowser = null;
        /// <summary>
        /// Chooses the download path in localDownloadFile: renderWebBrowser.descargaEsta when true,
        /// ExtendedWebBrowser.DownloadFile when false.
        /// </summary>
        public bool usarUltilitiesLib = true;

        /// <summary>
        /// Builds the layout, creates and hooks up the browser, then starts the worker and shows
        /// the progress window. progess starts at 10, so the worker reports 100% and ends at once.
        /// That completion closes alert unless a caller has set progess lower first.
        /// </summary>
        public BrowserControl()
        {
            InitializeComponent();

            _browser = new ExtendedWebBrowser();
            _browser.Dock = DockStyle.Fill;
            _browser.DownloadComplete += new EventHandler(_browser_DownloadComplete);
            _browser.Navigated += new WebBrowserNavigatedEventHandler(_browser_Navigated);
            _browser.StartNewWindow += new EventHandler<BrowserExtendedNavigatingEventArgs>(_browser_StartNewWindow);
            _browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(_browser_DocumentCompleted);
            containerPanel.Controls.Add(_browser);
            
            fondoTrabajador1.RunWorkerAsync();

            alert = new frmProgress();
            alert.Canceled += new EventHandler<EventArgs>(buttonCancel_Click);
            alert.Show();

            // Makes the magenta pixels of the go button's image transparent.
            Bitmap myBitmap = (Bitmap)goButton.Image;
            myBitmap.MakeTransparent(Color.Magenta);
        }

        /// <summary>
        /// Attaches Window_Error to the window of each finished document, then syncs the address
        /// box.
        /// </summary>
        private void _browser_DownloadComplete(object sender, EventArgs e)
        {
            if (WebBrowser.Document != null)
            {
                WebBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
                UpdateAddressBox();
            }
        }

        /// <summary>
        /// Marking the error handled keeps page script errors from being shown.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e) {
            e.Handled = true;
        }

        /// <summary>
        /// A page-by-page state machine keyed on the exact URL string. Any extra query string or
        /// fragment falls through to the default branch. Every loaded page is zoomed to 70% and has
        /// script errors suppressed.
        /// </summary>
        private void _browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string url = WebBrowser.Url.ToString();
            WebBrowser.Zoom(70);
            WebBrowser.ScriptErrorsSuppressed = true;

            switch (url)
            {   
                // The root page means login succeeded. The browser moves straight on to the
                // received or issued query page, chosen by Recibidas.
                case "https://portalcfdi.facturaelectronica.sat.gob.mx/":
                    openSession = true;
                    if (Recibidas)
                        WebBrowser.Navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaReceptor.aspx");
                    else
                        WebBrowser.Navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaEmisor.aspx");
                    break;

                // Clicks the date-range option so the search is made by dates. The issued and
                // received query pages are handled the same way.
                case "https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaEmisor.aspx":
                    WebBrowser.Document.GetElementById("ctl00_MainContent_RdoFechas").InvokeMember("click");
                    break;

                case "https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaReceptor.aspx":
                    WebBrowser.Document.GetElementById("ctl00_MainContent_RdoFechas").InvokeMember("click");
                    break;

                // The logout page ends the session and tells callers to stop waiting.
                case "https://cfdiau.sat.gob.mx/nidp/lofc.jsp":
                    openSession = false;
                    trabajando = false;
                    break;

                default:

                    // The login page, matched by prefix, gets the user and password fields filled
                    // in but is not submitted here. An '&' in the user name becomes a space, so
                    // "A&B" is entered as "A B".
                    if (url.StartsWith("https://cfdiau.sat.gob.mx/nidp/wsfed/ep?id=SATUPCFDiCon"))
                    {
                        HtmlDocument document = WebBrowser.Document;
                        string usuarioFactor = usuario;
                        if (usuario.Contains("&"))
                            usuarioFactor = usuario.Replace("&", " ");

                        Console.Out.WriteLine(usuarioFactor);
                        document.GetElementById("Ecom_User_ID").SetAttribute("value", usuarioFactor);
                        document.GetElementById("Ecom_Password").SetAttribute("value", pass);
                    }
                    break;
            }
            UpdateAddressBox();
        }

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
            this.fondoTrabajador1 = new System.ComponentModel.BackgroundWorker();
            //
            // fondoTrabajador1
            //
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

            InitCOMLibrary();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitCOMLibrary()
        {
        }

        /// <summary>
        /// Stores the row width, then scrapes the current page. Any exception leaves the error text
        /// in respuesta and clears trabajando.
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
                respuesta = "BrowserControl.DescargarTodoToolStripButtonClickHandler(noColumn)->" + ex.ToString();
                trabajando = false;
            }
        }

        /// <summary>
        /// Scrapes the results grid of the loaded page on the calling thread. It empties lista and
        /// countCancelados first but keeps cfdiMes. At the end progess is 2 when new rows were
        /// found and 10 otherwise.
        /// </summary>
        private void ThreadIteraColumnasNuevo()
        {
            try
            {
                progess = 1;
                int index = 0;
                HtmlDocument document = _browser.Document;
                // Two independent enumerators: cells are walked one by one, while spans are only
                // advanced when a download link is needed.
                HtmlElementCollection htmlColViews = document.GetElementsByTagName("td");
                HtmlElementCollection htmlSpans = document.GetElementsByTagName("span");

                System.Collections.IEnumerator ienum = htmlColViews.GetEnumerator();
                System.Collections.IEnumerator spanRef = htmlSpans.GetEnumerator();

                index = 0;
                // The row being filled. Its fields are set by column position, and a new instance
                // is created each time a row closes.
                DatosCfdiSat datosFila = new DatosCfdiSat();
                lista = new List<DatosCfdiSat>();
                countCancelados = 0;
                int lenMini = 0;
                int lenMaxi = 0;
                string html = "";
                string datoNeto = "";
                string lineaLineal = "";
                bool isNewCfdisAded = false;
                // Becomes true once any row closes. It tells "every row was a duplicate" apart
                // from "nothing was searched" when no new rows are left.
                bool oneTimeData = false;

                while (ienum.MoveNext())
                {
                    HtmlElement htmlElement = (System.Windows.Forms.HtmlElement)ienum.Current;
                    try
                    {
                        // If reading the HTML of a cell throws, a note is added to cfdiMes and the
                        // scan stops, keeping the rows already closed.
                        html = htmlElement.OuterHtml;
                    }
                    catch (Exception) // Por si llega a demasiados Datos
                    {
                        cfdiMes += "Demaciados Datos\n";
                        break;
                    }

                    // A cell is counted only if its HTML holds a word-break style, which is how
                    // result cells differ from layout cells. index counts columns within the
                    // current row.
                    if (html.ToUpper().Contains("WORD-BREAK"))
                    {
                        datoNeto = html;
                        // With noColumn 15, cells at index 1 to 14 fill a row. The next word-break
                        // cell reaches 15, closes that row and becomes index 1 of the following
                        // row.
                        index++;
                        // When index reaches noColumn, the row collected so far is finished. It is
                        // stored only if its Folio_Fiscal is not already in listaAll, so repeated
                        // searches never add a duplicate. index is then reset to 1 because this
                        // cell already belongs to the next row.
                        if (index == noColumn)
                        {
                            if (Recibidas)
                            {
                                if (listaAll.Find(c => c.Folio_Fiscal.Equals(datosFila.Folio_Fiscal)) == null)
                                {
                                    lista.Add(datosFila);
                                    // A row whose state text lacks "VIGENTE" is counted in
                                    // countCancelados.
                                    if (!datosFila.Estado_Comprobante.ToUpper().Contains("VIGENTE")) countCancelados++;
                                    listaAll.Add(datosFila);
                                    isNewCfdisAded = true;
                                }
                            }
                            else
                            {
                                if (listaAll.Find(c => c.Folio_Fiscal.Equals(datosFila.Folio_Fiscal)) == null)
                                {
                                    // Issued rows get one extra '|' at the end of their line
                                    // before the newline.
                                    lineaLineal += "|";
                                    lista.Add(datosFila);
                                    if (!datosFila.Estado_Comprobante.ToUpper().Contains("VIGENTE")) countCancelados++;
                                    listaAll.Add(datosFila);
                                    isNewCfdisAded = true;
                                }
                            }
                            oneTimeData = true;
                            datosFila = new DatosCfdiSat();

                            // cfdiMes gains a line only for rows that were also added to lista, so
                            // both hold the same new rows.
                            if (isNewCfdisAded)
                                cfdiMes = cfdiMes + lineaLineal + "\n";
                            lineaLineal = "";
                            index = 1;
                            isNewCfdisAded = false;
                        }
                        // The value is the text between the block marker and the first "</SPAN>".
                        // Offsets are found in an upper-cased copy and cut from the original, so
                        // case is kept. The +8 and +7 skip the marker with and without the
                        // semicolon.
                        string dataCut = datoNeto.ToUpper();
                        lenMini = 0;
                        lenMaxi = 0;
                        if (dataCut.Contains("BLOCK;\">"))
                        {
                            lenMini = dataCut.IndexOf("BLOCK;\">") + 8;
                            lenMaxi = dataCut.IndexOf("</SPAN>");
                        }
                        else
                        {
                            lenMini = dataCut.IndexOf("BLOCK\">") + 7;
                            lenMaxi = dataCut.IndexOf("</SPAN>");
                        }
                        try
                        {
                            // When this throws, for example because no "</SPAN>" makes lenMaxi -1,
                            // the whole upper-cased HTML of the cell is used as the value.
                            datoNeto = datoNeto.Substring(lenMini, lenMaxi - lenMini);
                        }
                        catch (Exception)
                        {
                            datoNeto = dataCut;
                        }

                        // Pipes and newlines are stripped because cfdiMes uses '|' between fields
                        // and '\n' between rows. A literal one inside a value would shift every
                        // later field. "&amp;" is decoded so names keep their real ampersand.
                        datoNeto = datoNeto.Replace("\n", "").Replace("&amp;", "&").Replace("|", "");

                        lineaLineal = lineaLineal + "|" + datoNeto;
                        // Maps column positions to fields. Positions 11 and 13 are read into
                        // cfdiMes but not stored on the row.
                        switch (index)
                        {
                            case 1:
                                datosFila.Folio_Fiscal = datoNeto;
                                break;
                            case 2:
                                datosFila.Rfc_Emisor = datoNeto;
                                break;
                            case 3:
                                datosFila.Nombre_Emisor = datoNeto;
                                break;
                            case 4:
                                datosFila.RFC_Receptor = datoNeto;
                                break;
                            case 5:
                                datosFila.Nombre_Receptor = datoNeto;
                                break;
                            case 6:
                                datosFila.Fecha_Emision = datoNeto;
                                break;
                            case 7:
                                datosFila.Fecha_Certificacion = datoNeto;
                                break;
                            case 8:
                                datosFila.Pac_Certifico = datoNeto;
                                break;
                            case 9:
                                datosFila.Total = datoNeto;
                                break;
                            case 10:
                                datosFila.Efecto_Comprobante = datoNeto;
                                break;
                            case 11: break;
                            case 12:
                                datosFila.Estado_Comprobante = datoNeto;
                                break;
                            case 13: break;
                            case 14:
                                datosFila.Fecha_Cancelacion = datoNeto;
                                break;
                        }

                        // Position 12 is the state column. Only once the state is known can the
                        // row's download link be picked.
                        if (index == 12)
                        {
                            if (siDescarga)
                            {
                                string buscaUrl = "";
                                if (Recibidas)
                                {
                                    if (datoNeto.ToUpper().Contains("VIGENTE"))
                                    {
                                        // spanRef is a single enumerator over all spans, shared
                                        // across rows and never reset. Each valid row therefore
                                        // takes the next download button in document order.
                                        // Received rows that are not valid do not advance it.
                                        while (spanRef.MoveNext())
                                        {
                                            HtmlElement htmlSpan = (System.Windows.Forms.HtmlElement)spanRef.Current;
                                            buscaUrl = htmlSpan.OuterHtml;
                                            if (buscaUrl.Contains("BtnDescarga") && buscaUrl.Contains("AccionCfdi"))
                                            {
                                                try
                                                {
                                                    // The link is the part of the span's HTML from
                                                    // "RecuperaCfdi" up to "','Recuperacion", added
                                                    // after the portal root. If either marker is
                                                    // missing, Substring throws, UrlDescarga stays null
                                                    // and ThreadDownload skips the row.
                                                    lenMini = buscaUrl.IndexOf("RecuperaCfdi");
                                                    lenMaxi = buscaUrl.IndexOf("','Recuperacion");
                                                    buscaUrl = buscaUrl.Substring(lenMini, lenMaxi - lenMini);
                                                    datosFila.UrlDescarga = "https://portalcfdi.facturaelectronica.sat.gob.mx/" + buscaUrl;
                                                }
                                                catch (Exception) { datosFila.UrlDescarga = null; }
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Unlike received mode, every issued row uses up the next
                                    // download span whatever its state. Only rows marked valid get
                                    // the URL.
                                    while (spanRef.MoveNext())
                                    {
                                        HtmlElement htmlSpan = (System.Windows.Forms.HtmlElement)spanRef.Current;
                                        buscaUrl = htmlSpan.OuterHtml;
                                        if (buscaUrl.Contains("BtnDescarga") && buscaUrl.Contains("AccionCfdi"))
                                        {
                                            if (datoNeto.ToUpper().Contains("VIGENTE"))
                                            {
                                                try
                                                {
                                                    lenMini = buscaUrl.IndexOf("RecuperaCfdi");
                                                    lenMaxi = buscaUrl.IndexOf("','Recuperacion");
                                                    buscaUrl = buscaUrl.Substring(lenMini, lenMaxi - lenMini);
                                                    datosFila.UrlDescarga = "https://portalcfdi.facturaelectronica.sat.gob.mx/" + buscaUrl;
                                                }
                                                catch (Exception) { datosFila.UrlDescarga = null; }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The last row never reaches the noColumn check in the loop, so it is closed here,
                // provided its first cell set Folio_Fiscal.
                isNewCfdisAded = false;
                if (datosFila.Folio_Fiscal != null)
                {
                    if (Recibidas)
                    {
                        if (listaAll.Find(c => c.Folio_Fiscal.Equals(datosFila.Folio_Fiscal)) == null)
                        {
                            listaAll.Add(datosFila);
                            lista.Add(datosFila);
                            if (!datosFila.Estado_Comprobante.ToUpper().Contains("VIGENTE")) countCancelados++;
                            isNewCfdisAded = true;
                        }
                    }
                    else 
                    {
                        if (listaAll.Find(c => c.Folio_Fiscal.Equals(datosFila.Folio_Fiscal)) == null)
                        {
                            listaAll.Add(datosFila);
                            lista.Add(datosFila);
                            if (!datosFila.Estado_Comprobante.ToUpper().Contains("VIGENTE")) countCancelados++;
                            isNewCfdisAded = true;
                        }
                    }
                }
                // respuesta gets all of cfdiMes, including lines from earlier searches. With no
                // new rows, progess goes to 10 so the progress worker ends, and the user is told
                // why.
                if (lista.Count > 0)
                {
                    if (isNewCfdisAded)
                        cfdiMes = cfdiMes + lineaLineal + "\n";
                    respuesta = cfdiMes;
                    progess = 2;
                }
                else
                {
                    progess = 10;
                    Thread.Sleep(500);
                    if (oneTimeData)
                        MessageBox.Show(_browser.Parent, "Los CFDI´s que tiene esta búsqueda ya los tiene en su lista. Puede seguir buscando más y oprimir \"Descargar y Sincronizar\" o puede Cerrar Sesión para continuar.", "Finalizó:");
                    else
                        MessageBox.Show(_browser.Parent, "Primero debe indicar la fecha de búsqueda, después oprimir \"Buscar CFDI\" y cuando encuentre resultados ya puede oprimir este boton \"Descargar y Sincronizar\".", "Mensaje:");
                }
            }
            catch (Exception _ex)
            {
                // Records the exception and the file line of its top stack frame in respuesta. It
                // writes the same details to a log file in the current directory, replacing its
                // old contents, then ends progress and work.
                StackTrace _st = new StackTrace(_ex, true);
                respuesta = "BrowserControl.ThreadIteraColumnas()->" + _ex.ToString()
                    + "<->" + _st.GetFrame(0).GetFileLineNumber()
                    + "<-cfdiMes->" + cfdiMes + "<-";


                string[] mensajesLog = { "Exception a las " + DateTime.Now, "Message ---" + _ex.Message, "HelpLink ---" + _ex.HelpLink, "Source ---" + _ex.Source, "StackTrace ---" + _ex.StackTrace, "TargetSite ---" + _ex.TargetSite, "Exception ---" + _ex.ToString(), "GetFileLineNumber ---" + _st.GetFrame(0).GetFileLineNumber() };
                File.WriteAllLines("BitacoraDescargaSAT.txt", mensajesLog);

                progess = 10;
                trabajando = false;
            }
        }

        /// <summary>
        /// Clicks the element with id "seleccionador", waits two seconds on the calling thread,
        /// then clicks the element with id "ctl00$MainContent$BtnDescargar".
        /// </summary>
        public void activaZip() {
            WebBrowser.Document.GetElementById("seleccionador").InvokeMember("click");
            System.Threading.Thread.Sleep(2000);
            WebBrowser.Document.GetElementById("ctl00$MainContent$BtnDescargar").InvokeMember("click");

        }

        /// <summary>
        /// Opens the portal's bulk-download query page.
        /// </summary>
        public void redireccionDescarga()
        {
            WebBrowser.Navigate("https://portalcfdi.facturaelectronica.sat.gob.mx/ConsultaDescargaMasiva.aspx");
        }

        public void DescargaZipNew() {
            Console.Out.WriteLine("vamos bien");
        }

        /// <summary>
        /// Runs ThreadDownload on its own thread and blocks the caller in a DoEvents loop. The UI
        /// and browser events keep running until ThreadDownload's finally clears
        /// trabajandoDescarga.
        /// </summary>
        public void comienzaDescargaMasiva()
        {
            try
            {
                trabajandoDescarga = true;
                descargaThread = new Thread(new ThreadStart(ThreadDownload));
                descargaThread.Start();

                while (trabajandoDescarga){
                    Application.DoEvents();
                }
            }
            catch(Exception ex){
                respuesta = "BrowserControl.comienzaDescargaMasiva()->"+ex.ToString();
                trabajando = false;
            }
}

        /// <summary>
        /// Saves the XML of the rows in lista into the mode's folder. File names are
        /// receiver_issuer_UUID.xml for received rows and issuer_receiver_UUID.xml for issued rows.
        /// Rows with a null UrlDescarga are skipped.
        /// </summary>
        private void ThreadDownload()
        {
            try
            {
                count = 0;

                if (siDescarga)
                {

                    string barra = System.IO.Path.DirectorySeparatorChar.ToString();
                    DirectoryInfo dir = null;
                    if (Recibidas)
                    {
                        dir = new DirectoryInfo(pathBandeja + barra + "RECIBIDOS" + barra);
                        if (!dir.Exists)
                            dir.Create();
                    }
                    else
                    {
                        dir = new DirectoryInfo(pathBandeja + barra + "EMITIDOS" + barra);
                        if (!dir.Exists)
                            dir.Create();
                    }

                    IEnumerator<DatosCfdiSat> ienum = lista.GetEnumerator();
                    bool haveProgress = true;
                    // Without a UUID filter every row is considered. With one, only matching rows
                    // are, and the batch size comes from the filter's length.
                    if (soloUUIDs == null)
                    {

                        int sizeToDescarga = lista.Count;
                        // dcarga is one tenth of the batch. With 25 items it is 2.5, and progess
                        // rises each time count % 2.5 < 1, up to 9; the end of the run sets 10.
                        // Batches under 10 instead set progess to ceil(count/size*10); for
                        // example, 3 of 7 gives 5.
                        float dcarga = sizeToDescarga / 10f;

                        if (sizeToDescarga < 10)
                        {
                            haveProgress = false;
                        }

                        while (ienum.MoveNext())
                        {
                            if (ienum.Current.UrlDescarga != null)
                            {
                                System.Threading.Thread.Sleep(50);
                                if (Recibidas)
                                    fileNameCurrent = dir.FullName + ienum.Current.RFC_Receptor + "_" + ienum.Current.Rfc_Emisor + "_" + ienum.Current.Folio_Fiscal + ".xml";
                                else
                                    fileNameCurrent = dir.FullName + ienum.Current.Rfc_Emisor + "_" + ienum.Current.RFC_Receptor + "_" + ienum.Current.Folio_Fiscal + ".xml";


                                // Counts attempts, including files already on disk, whereas count
                                // only counts confirmed files.
                                contadorDescargas++;

                                FileInfo fileInfo = new FileInfo(fileNameCurrent);
                                // An existing file of 500 bytes or more is kept as it is. A
                                // smaller file or a missing one is fetched again.
                                if (fileInfo.Exists)
                                {
                                    if (fileInfo.Length < 500)
                                    {
                                        fileInfo = localDownloadFile(ienum.Current.UrlDescarga, fileNameCurrent);
                                    }
                                }
                                else
                                {
                                    fileInfo = localDownloadFile(ienum.Current.UrlDescarga, fileNameCurrent);
                                }

                                // Built again from the path so the checks below see the disk as it
                                // is now, not what the download call returned.
                                fileInfo = new FileInfo(fileNameCurrent);
                                int conteo = 0;
                                bool exiteArchivo = true;
                                // The file is polled for up to 30 × 100 ms to appear, then up to
                                // 50 × 100 ms to become non-empty. Only a non-empty file counts
                                // toward sumaXML and count; one that never appears is skipped.
                                while (!fileInfo.Exists)
                                {
                                    Thread.Sleep(100);
                                    Console.WriteLine("el archivo->" + fileNameCurrent + "<-NO Existia cuando Pregunte");                                    
                                    conteo++;
                                    if (conteo == 30)
                                    {
                                        exiteArchivo = false;
                                        break;
                                    }
                                    fileInfo = new FileInfo(fileNameCurrent);
                                }

                                conteo = 0;
                                while (exiteArchivo && fileInfo.Length == 0)
                                {
                                    Thread.Sleep(100);
                                    conteo++;
                                    if (conteo == 50)
                                    {
                                        exiteArchivo = false;
                                        break;
                                    }
                                    fileInfo.Refresh();
                                }
                                if (exiteArchivo)
                                {
                                    this.sumaXML++;
                                    count++;
                                }

                                if (haveProgress)
                                {
                                    if (count % dcarga < 1 && progess < 9)
                                    {
                                        progess++;
                                    }
                                }
                                else
                                {
                                    progess = (int) Math.Ceiling(((double)count / (double)sizeToDescarga)*10d);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Example: three UUIDs give a size of 3, which is under 10, so progess
                        // becomes ceil(count/3*10): 4, then 7, then 10. Filtered rows are always
                        // fetched again, even if the file exists.
                        int sizeToDescarga = soloUUIDs.Length;
                        float dcarga = sizeToDescarga / 10f;

                        if (sizeToDescarga < 10)
                        {
                            haveProgress = false;
                        }

                        while (ienum.MoveNext())
                        {
                            bool descargar = false;
                            int j;
                            // An exact, case-sensitive match against each filter entry, done once
                            // for every row.
                            for (j = 0; j < soloUUIDs.Length; j++)
                            {
                                if (soloUUIDs[j].Equals(ienum.Current.Folio_Fiscal))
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
                                        fileNameCurrent = dir.FullName + ienum.Current.RFC_Receptor + "_" + ienum.Current.Rfc_Emisor + "_" + ienum.Current.Folio_Fiscal + ".xml";
                                    else
                                        fileNameCurrent = dir.FullName + ienum.Current.Rfc_Emisor + "_" + ienum.Current.RFC_Receptor + "_" + ienum.Current.Folio_Fiscal + ".xml";

                                    FileInfo fileInfo = localDownloadFile(ienum.Current.UrlDescarga, fileNameCurrent);
                                    int conteo = 0;
                                    bool exiteArchivo = true;
                                    while (!fileInfo.Exists)
                                    {
                                        Thread.Sleep(100);
                                        conteo++;
                                        if (conteo == 30)
                                        {
                                            exiteArchivo = false;
                                            break;
                                        }
                                        fileInfo = new FileInfo(fileNameCurrent);
                                    }

                                    conteo = 0;
                                    while (exiteArchivo && fileInfo.Length == 0)
                                    {
                                        Thread.Sleep(100);
                                        conteo++;
                                        if (conteo == 50)
                                        {
                                            exiteArchivo = false;
                                            break;
                                        }
                                        fileInfo.Refresh();
                                    }
                                    if (exiteArchivo)
                                    {
                                        this.sumaXML++;
                                        count++;
                                    }

                                    if (haveProgress)
                                    {
                                        if (count % dcarga < 1 && progess < 9)
                                        {
                                            progess++;
                                        }
                                    }
                                    else
                                    {
                                        progess = (int)Math.Ceiling(((double)count / (double)sizeToDescarga)*10d);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex){
                // An exception ends the loop early and is left in respuesta. The finally block
                // still sets progess to 10 and clears trabajandoDescarga, so neither waiting loop
                // hangs.
                respuesta = "BrowserControl.ThreadDownload()->" + ex.ToString();
            }
            finally
            {
                progess = 10;
                trabajandoDescarga = false;
            }
        }

        /// <summary>
        /// Downloads url to the given path by the path usarUltilitiesLib selects. The FileInfo
        /// returned describes the file at the moment of return, which is why callers poll it
        /// afterwards.
        /// </summary>
        public FileInfo localDownloadFile(string url, string destinationFullPathWithName) {
            if (usarUltilitiesLib) {
                renderWebBrowser.descargaEsta(url, destinationFullPathWithName);
                return new FileInfo(destinationFullPathWithName);
            }
            else
            {
                return WebBrowser.DownloadFile(url, destinationFullPathWithName);
            }
        }

        /// <summary>
        /// Puts the current document's URL into the address box. The text is only written when it
        /// differs, ignoring case.
        /// </summary>
        private void UpdateAddressBox()
        {
            string _url = WebBrowser.Document.Url.ToString();
            if (!_url.Equals(addressTextBox.Text, System.StringComparison.InvariantCultureIgnoreCase))
            {
              addressTextBox.Text = _url;
            }
        }

        /// <summary>
        /// Decides how a request for a new window is handled. Without a host MainForm in the parent
        /// chain the method returns and leaves the request as it is. A context of None opens a new
        /// tab; for any other context the switch on the constant 0 also sets openInNewTab.
        /// </summary>
        private void _browser_StartNewWindow(object sender,  BrowserExtendedNavigatingEventArgs e)
        {
            MainForm mainForm = GetMainFormFromControl(sender as Control);

            if (mainForm == null)
              return;

            bool openInNewTab     = e.NavigationContext == UrlContext.None;
            bool ctrlPressed      = (e.NavigationContext & UrlContext.OverrideKey) == UrlContext.OverrideKey; 
            if (!openInNewTab)
            {
              switch(0)
              {
                case 0: openInNewTab = true; break;
                case 1:
                  if (WebBrowser.EncryptionLevel != WebBrowserEncryptionLevel.Insecure)
                    openInNewTab = true;
                  else if ((e.NavigationContext & UrlContext.UserFirstInited) == UrlContext.UserFirstInited && (e.NavigationContext & UrlContext.UserInited) == UrlContext.UserInited)
                    openInNewTab = true;
                  break;
                case 2: if ((e.NavigationContext & UrlContext.UserFirstInited) == UrlContext.UserFirstInited && (e.NavigationContext & UrlContext.UserInited) == UrlContext.UserInited) openInNewTab = true; break;
              }

              if (ctrlPressed)
                openInNewTab = true;
            }            

            if (openInNewTab)
            {
              // HTML dialogs are neither redirected nor cancelled. Other pages load in a hidden
              // window from the main form's manager, whose Application object is handed back as
              // the target of the new window.
              bool isDialog = (e.NavigationContext & UrlContext.HtmlDialog) == UrlContext.HtmlDialog;
              if (!isDialog)
              {
                ExtendedWebBrowser browser = mainForm.WindowManager.New(false /* do not show this window */);
                e.AutomationObject = browser.Application;
              }
            }
            else
              e.Cancel = true; // forbid
        }

        private void _browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            UpdateAddressBox();
        }

        public ExtendedWebBrowser WebBrowser
        {
            get
            {
                return _browser;
            }
        }

        private void goButton_Click(object sender, System.EventArgs e)
        {
            Navigate();
        }

        private void Navigate()
        {
            WebBrowser.Navigate(addressTextBox.Text);
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first MainForm, or null when the top is
        /// reached without one.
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
        /// Enter in the address box navigates to its text, and the key is marked handled.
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
        /// Cancellation and errors both set the cancellation message and clear trabajando. alert is
        /// closed in every case, including normal completion.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                respuesta = "El usuario ha cancelado la Consulta/Descarga del portal del SAT";
                trabajando = false;
            }
            else if (e.Error != null)
            {
                respuesta = "El usuario ha cancelado la Consulta/Descarga del portal del SAT";
                trabajando = false;
            }
            alert.Close();
        }

        /// <summary>
        /// Polls progess every 50 ms and reports each new value times ten, so progess 3 shows as
        /// 30%. It exits when progess reaches 10 or a cancellation is pending.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            int anteriorProgress = progess;
            worker.ReportProgress(anteriorProgress * 10);
            System.Threading.Thread.Sleep(50);

            while (anteriorProgress != 10)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (anteriorProgress != progess)
                {
                    anteriorProgress = progess;
                    worker.ReportProgress(anteriorProgress * 10);
                    System.Threading.Thread.Sleep(50);
                }
                else
                    System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs on the UI thread. progess from 0 to 10 gives 0 to 100, which the bar accepts.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            alert.labelMessage.Text = tipoProgreso + e.ProgressPercentage.ToString() + "%";
            alert.progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Asks the worker to stop, which DoWork notices on its next poll, and closes the window at
        /// once.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (fondoTrabajador1.WorkerSupportsCancellation)
            {
                // Cancel the asynchronous operation.
                fondoTrabajador1.CancelAsync();
                alert.Close();
            }
        }

        /// <summary>
        /// Prepares a fresh progress window at 0% and restarts the worker for a download run. The
        /// previous run must have ended, since RunWorkerAsync throws while the worker is busy.
        /// </summary>
        public void inicializarBarra()
        {
            tipoProgreso = "Descargando CFDI´s encontrados ";
            progess = 0;
            alert = new frmProgress();
            alert.labelMessage.Text = tipoProgreso + "0%";
            alert.Text = "Descargando desde el portal SAT";
            alert.Canceled +=new EventHandler<EventArgs>(buttonCancel_Click);
            alert.Show();
            fondoTrabajador1.RunWorkerAsync();
        }

        /// <summary>
        /// Builds INI text: a [CONECTASAT] header, TotalCFDIs, then one [CFDIn] section per line of
        /// respuesta. Split on '|' leaves an empty item 0, so the UUID is item 1 and items 11 and
        /// 13 are skipped, as in the scrape. Example: "|A|B\n|C|D\n" loses its final newline and
        /// gives TotalCFDIs=2.
        /// </summary>
        public String construyeIniRespuesta()
        {
            Queue queIni = new Queue();
            try {
                queIni.Enqueue("[CONECTASAT]");

                if (respuesta.StartsWith("|"))
                {
                    if (respuesta.EndsWith("\n"))
                    {
                        respuesta = respuesta.Substring(0, respuesta.Length - 1);
                    }
                    string[] CFDIsEncontrados = respuesta.Split(new Char[] { '\n' });
                    queIni.Enqueue("TotalCFDIs=" + CFDIsEncontrados.Length);

                    string[] datosCFDI;
                    string lineaCFDI;
                    int i;
                    // Issued rows always get Fecha_Cancelacion=N/A. Received rows read it from
                    // item 14.
                    if (!Recibidas)
                    {
                        for (i = 0; i < CFDIsEncontrados.Length; i++)
                        {
                            queIni.Enqueue("[CFDI" + (i + 1) + "]");                              

                            lineaCFDI = CFDIsEncontrados[i];
                            datosCFDI = lineaCFDI.Split(new Char[] { '|' });
                            queIni.Enqueue("UUID=" + datosCFDI[1]);
                            queIni.Enqueue("RFC_Emisor=" + datosCFDI[2]);
                            queIni.Enqueue("Nombre_Emisor=" + datosCFDI[3]);
                            queIni.Enqueue("RFC_Receptor=" + datosCFDI[4]);
                            queIni.Enqueue("Nombre_Receptor=" + datosCFDI[5]);
                            queIni.Enqueue("Fecha_Emision=" + datosCFDI[6]);
                            queIni.Enqueue("Fecha_Certificacion=" + datosCFDI[7]);
                            queIni.Enqueue("PAC_Certifico=" + datosCFDI[8]);
                            queIni.Enqueue("Total=" + datosCFDI[9]);
                            queIni.Enqueue("Efecto_Comprobante=" + datosCFDI[10]);
                            queIni.Enqueue("Estado_Comprobante=" + datosCFDI[12]);

                            queIni.Enqueue("Fecha_Cancelacion=N/A");
                        }
                    }
                    else
                    {
                        for (i = 0; i < CFDIsEncontrados.Length; i++)
                        {
                            queIni.Enqueue("[CFDI" + (i + 1) + "]");

                            lineaCFDI = CFDIsEncontrados[i];
                            datosCFDI = lineaCFDI.Split(new Char[] { '|' });
                            queIni.Enqueue("UUID=" + datosCFDI[1]);
                            queIni.Enqueue("RFC_Emisor=" + datosCFDI[2]);
                            queIni.Enqueue("Nombre_Emisor=" + datosCFDI[3]);
                            queIni.Enqueue("RFC_Receptor=" + datosCFDI[4]);
                            queIni.Enqueue("Nombre_Receptor=" + datosCFDI[5]);
                            queIni.Enqueue("Fecha_Emision=" + datosCFDI[6]);
                            queIni.Enqueue("Fecha_Certificacion=" + datosCFDI[7]);
                            queIni.Enqueue("PAC_Certifico=" + datosCFDI[8]);
                            queIni.Enqueue("Total=" + datosCFDI[9]);
                            queIni.Enqueue("Efecto_Comprobante=" + datosCFDI[10]);
                            queIni.Enqueue("Estado_Comprobante=" + datosCFDI[12]);
                            queIni.Enqueue("Fecha_Cancelacion=" + datosCFDI[14]);
                        }
                    }
                }
                else
                {
                    // When respuesta is not scraped data, it is passed through as Resultado with a
                    // total of 0.
                    queIni.Enqueue("TotalCFDIs=0");
                    queIni.Enqueue("Resultado=" + respuesta);
                }
                return obtenerStringINI(queIni);
                }catch(Exception ex) {
                    throw ex;
                }
            }

        /// <summary>
        /// Joins the queued lines in order, ending each one, including the last, with '\n'.
        /// </summary>
        private String obtenerStringINI(Queue queIni)
        {
            String iniString = String.Empty;
            foreach (String line in queIni)
            {
                iniString += (line + "\n");
            }
            return iniString;
        }

        /// <summary>
        /// Exposes the latest scrape. Replacing it changes what ThreadDownload downloads.
        /// </summary>
        internal List<AdminCFDI.DatosCfdiSat> Lista
        {
            get
            {
                return lista;
            }
            set
            {
                lista = value;
            }
        }

        /// <summary>
        /// Exposes the set used to filter duplicates. Replacing it changes which rows count as new
        /// in the next scrape.
        /// </summary>
        internal List<AdminCFDI.DatosCfdiSat> ListaAll
        {
            get
            {
                return listaAll;
            }
            set
            {
                listaAll = value;
            }
        }
    }
}
