/*
 * Dialog that lets the user pick a folder and import the XML files found beneath it. Examinar
 * fills the text box from a folder browser. Aceptar checks the path, hides the form, opens an
 * import log in a subfolder and starts a RecursiveFileSearch with the shared DataControl, the copy
 * flag and the company RFC. It then polls ManagerThreads every 100 ms until all threads finish,
 * writes and shows a summary built from the ManagerControlImport counters, opens the log file and
 * ends the log session. Cancelar and Escape dispose the folder browser and close the form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using LibUtilidades.ExportacionMasiva;
using LibUtilidades.ObjectsData;
using System.Diagnostics;
using System.Threading;

namespace LibUtilidades.ExportacionMasiva
{
    public partial class ImportarXMLs : Form
    {
        /// <summary>
        /// Handed unchanged to RecursiveFileSearch on Aceptar; it stays null if the caller never
        /// sets Datos.
        /// </summary>
        private DataControl datos = null;

        public DataControl Datos
        {
            get { return datos; }
            set { datos = value; }
        }

        private FolderBrowserDialog folderBrowserDialog;

        public ImportarXMLs()
        {
            InitializeComponent();
            folderBrowserDialog = new FolderBrowserDialog();
            // Rooting the browser at MyComputer lets the user start from any drive.
            folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
        }

        private void btnExaminar_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.ShowNewFolderButton = false;
            DialogResult dr = folderBrowserDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                txtPathSeleccionado.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.Dispose();
            base.Dispose();
            this.Close();
        }

        /// <summary>
        /// Disposes the folder browser on every way of closing, including the window's close box.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            folderBrowserDialog.Dispose();
            base.OnFormClosing(e);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // An empty box and a path that does not exist each get their own message; only an
            // existing directory starts the import.
            if (txtPathSeleccionado.Text.Length != 0)
            {
                if(Directory.Exists(txtPathSeleccionado.Text))
                {
                    // The form stays hidden while this handler blocks in the polling loop below,
                    // and is shown again once every thread has finished.
                    this.Hide();

                    DateTime inicio = DateTime.Now;
                    // The log lives under the selected folder; for example C:\XML gives a log
                    // folder C:\XML\Bitacora de Importacion, with BitImportacion as the log's base
                    // name.
                    ManagerBitacora.getSingleton().inicializa(txtPathSeleccionado.Text + Path.DirectorySeparatorChar + "Bitacora de Importacion", "BitImportacion");

                    RecursiveFileSearch recursiveFileSearch = new RecursiveFileSearch(this);
                    recursiveFileSearch.Datos = datos;
                    recursiveFileSearch.Copia = chkCopia.Checked;
                    recursiveFileSearch.iniciarEnPath(txtPathSeleccionado.Text, false, rfcEmpresa);
                    // Polls on the UI thread, so the form handles no messages until ManagerThreads
                    // reports that all threads have ended.
                    while (!ManagerThreads.getSingleton().terminoTodos())
                    {
                        Thread.Sleep(100);
                    }
                    this.Show();
                    String sPathBitacora = ManagerBitacora.getSingleton().obtenerPathFileLog();
                    DateTime fin = DateTime.Now;
                    // Only Hours, Minutes and Seconds are printed: a run of 1 h 5 min 3 s shows as
                    // 1 hora(s) con 5 minuto(s) con 3 segundo(s).
                    TimeSpan nTiempoTotal = fin - inicio;
                    // The three counts come from the ManagerControlImport singleton: files found,
                    // newly imported, and already present.
                    ManagerBitacora.getSingleton().escribeLog("Finalizo la importacion, se encontraron " + ManagerControlImport.getSingleton().CountEncontrado + " XML´s de los cuales " +
                        ManagerControlImport.getSingleton().CountImportadas + " fueron Importados Nuevos y " + ManagerControlImport.getSingleton().CountImportadasYaExistian + 
                        " ya existian. Esto en un tiempo total de " + nTiempoTotal.Hours + " hora(s) con " + nTiempoTotal.Minutes + " minuto(s) con " + nTiempoTotal.Seconds + " segundo(s).", false);
                    System.Windows.Forms.MessageBox.Show("Por favor revise la bitacora de importacion que se encuentra en: " + sPathBitacora + "  , RESUMEN: Se encontraron " + ManagerControlImport.getSingleton().CountEncontrado + " XML´s de los cuales " +
                        ManagerControlImport.getSingleton().CountImportadas + " fueron Importados Nuevos y " + ManagerControlImport.getSingleton().CountImportadasYaExistian +
                        " ya existian. Esto en un tiempo total de " + nTiempoTotal.Hours + " hora(s) con " + nTiempoTotal.Minutes + " minuto(s) con " + nTiempoTotal.Seconds + " segundo(s).", "Finalizo:");
                    // Opens the log file with the program Windows associates with it, before
                    // finaliza() ends the log session, which it also does when opening fails.
                    try
                    {
                        Process.Start(sPathBitacora);
                    }
                    finally
                    {
                        ManagerBitacora.getSingleton().finaliza();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No existe la Ruta Indicada");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Indique un path de busqueda de XML´s");
            }
        }

        /// <summary>
        /// Escape with no modifier keys closes the form like Cancelar and reports the key as
        /// handled; every other key goes to the default handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape && Control.ModifierKeys == 0)
            {
                folderBrowserDialog.Dispose();
                base.Dispose();
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Passed as is to the search on Aceptar, so it must be set before the user presses that
        /// button.
        /// </summary>
        public String RfcEmpresa
        {
            get { return rfcEmpresa; }
            set { rfcEmpresa = value; }
        }
        private String rfcEmpresa;
    }
}
