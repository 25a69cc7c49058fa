/*
 * Finds every .xml and .pdf file under a folder tree and hands each path, with the stored
 * DataControl, flags and RFC, to ManagerThreads, while a progress form follows the shared
 * ManagerControlImport state. iniciarEnPath resets the shared counters and both lists, walks the
 * tree and dispatches with a new progress form; revisarDeNuevo keeps the earlier paths, walks
 * again and dispatches only files not seen before. A BackgroundWorker polls
 * ManagerControlImport.Progreso to update the form, and a cancel or a worker error sets
 * ManagerControlImport.Detener, which the dispatch loop checks before each file.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using LibUtilidades.ObjectsData;
using LibUtilidades.Core;

namespace LibUtilidades.ExportacionMasiva
{

    public class RecursiveFileSearch
    {
        private static StringCollection log = new StringCollection();
        private DataControl datos = null;
        private String rfcEmpresa;
        private bool elimina = false;
        private bool registra = true;
        private bool copia = true;
        public BackgroundWorker fondoTrabajador1;
        private String tipoProgreso = "Subiendo 0 archivos encontrados ";
        private frmProgresoUpload alert = null;
        private String pathInicial;
        /// <summary>
        /// Paths found by the latest walk, in the order they were met; these are the ones
        /// dispatched.
        /// </summary>
        private System.Collections.Generic.List<String> listaXML = new System.Collections.Generic.List<String>();
        /// <summary>
        /// Paths from earlier walks; once it holds anything, a walk adds only paths not in it.
        /// </summary>
        private System.Collections.Generic.List<String> listaXmlAnterior = new System.Collections.Generic.List<String>();
        /// <summary>
        /// One-shot flag that lets the walk enter its starting folder even when that folder is
        /// named "Bitacora de Importacion"; the first WalkDirectoryTree call clears it.
        /// </summary>
        private bool unaVez = false;
        private Form padre = null;

        public RecursiveFileSearch(Form papa)
        {
            padre = papa;
            unaVez = false;
        }

        /// <summary>
        /// Counters are reset before the walk because WalkDirectoryTree increments CountEncontrado
        /// and inicializarBarra shows it; Detener is cleared so an earlier cancel does not stop
        /// this run. Datos, Registra and Copia are not set here, so they must be set through their
        /// properties first.
        /// </summary>
        public void iniciarEnPath(String path, bool elimina, String rfcEmpresa)
        {
            pathInicial = path;
            this.Elimina = elimina;
            this.RfcEmpresa = rfcEmpresa;
            listaXML.Clear();
            listaXmlAnterior.Clear();
            ManagerControlImport.getSingleton().CountEncontrado = 0;
            ManagerControlImport.getSingleton().CountProcesado = 0;
            ManagerControlImport.getSingleton().CountImportadas = 0;
            ManagerControlImport.getSingleton().CountImportadasYaExistian = 0;

            ManagerControlImport.getSingleton().Progreso = 0;
            ManagerControlImport.getSingleton().Detener = false;

            DirectoryInfo startingDirectory = new DirectoryInfo(pathInicial);

            if (startingDirectory.Name.Equals("Bitacora de Importacion"))
            {
                unaVez = true;
            }

            this.WalkDirectoryTree(startingDirectory);
            ejecuta_y_Espera(true);
        }


        /// <summary>
        /// Counters are not reset, so CountEncontrado grows by the files new to this walk. For
        /// example, if the first walk found a.xml and b.pdf and c.xml was added later, this call
        /// moves a and b into listaXmlAnterior and dispatches only c. No new progress form is
        /// opened.
        /// </summary>
        public void revisarDeNuevo()
        {
           Console.WriteLine(" 1 listaXmlAnterior.Count->"+ listaXmlAnterior.Count);
            listaXmlAnterior.AddRange(listaXML);
            Console.WriteLine(" 2 listaXmlAnterior.Count->" + listaXmlAnterior.Count);
            listaXML.Clear();
            DirectoryInfo startingDirectory = new DirectoryInfo(pathInicial);
            if (startingDirectory.Name.Equals("Bitacora de Importacion")) {
                unaVez = true;
            }
            this.WalkDirectoryTree(startingDirectory);
            ejecuta_y_Espera(false);
        }
        /// <summary>
        /// Depth-first: a folder's own files are listed before its subfolders are entered. Access
        /// and not-found errors are logged and leave files null, which also skips that folder's
        /// subfolders; other errors, and any from GetDirectories, reach the caller.
        /// </summary>
        private void WalkDirectoryTree(DirectoryInfo root)
        {
            System.IO.FileInfo[] files = null;
            System.IO.DirectoryInfo[] subDirs = null;
            // First, process all the files directly under this folder 
            try
            {
                // Without the flag, a folder named "Bitacora de Importacion" is skipped with its
                // whole subtree; with it, the first call passes and clears it, so nested folders
                // of that name are still skipped.
                if (!unaVez)
                {
                    if (root.Name.Equals("Bitacora de Importacion"))
                    {
                        return;
                    }
                }
                else {
                    unaVez = false;
                }
                files = root.GetFiles("*.*");
            }
            catch (UnauthorizedAccessException e) {
                ManagerBitacora.getSingleton().escribeLog("Error al buscar en la carpeta: "+ root.Name + " detalle: "+e.Message, true);
            }
            catch (System.IO.DirectoryNotFoundException e) {
                ManagerBitacora.getSingleton().escribeLog("Error al buscar en la carpeta: " + root.Name + " detalle: " + e.Message, true);
            }

            if (files != null)
            {
                foreach (System.IO.FileInfo fi in files)
                {
                    String nombreFile = fi.FullName.Trim();
                    // The extension test ignores case, so "a.Xml" and "b.PDF" match; other file
                    // types are left out.
                    if (nombreFile.ToUpper().EndsWith(".XML") || nombreFile.ToUpper().EndsWith(".PDF"))
                    {
                        if (listaXmlAnterior.Count == 0)
                        {
                            listaXML.Add(nombreFile);
                            ManagerControlImport.getSingleton().sumaCountEncontrado();
                        }
                        else {
                            Console.WriteLine(" listaXmlAnterior.Contains("+ nombreFile +")");
                            // List.Contains compares whole paths with case-sensitive ordinal
                            // equality, scanning the list for each file.
                            if (!listaXmlAnterior.Contains(nombreFile)) {
                                listaXML.Add(nombreFile);
                                ManagerControlImport.getSingleton().sumaCountEncontrado();
                            }
                        }
                    }
                }

                // Now find all the subdirectories under this directory.
                subDirs = root.GetDirectories();

                foreach (System.IO.DirectoryInfo dirInfo in subDirs)
                {
                    // Resursive call for each subdirectory.
                    WalkDirectoryTree(dirInfo);
                }
            }
        }

        /// <summary>
        /// With an empty list nothing is shown or dispatched. The count is read once before the
        /// loop. Application.DoEvents lets this thread handle pending window messages, so a cancel
        /// on the progress form and the worker's completion event can set Detener between files;
        /// files already handed to ManagerThreads are not recalled.
        /// </summary>
        public void ejecuta_y_Espera(bool iniciaBarra)
        {
            if (listaXML.Count() > 0)
            {
                if(iniciaBarra)
                inicializarBarra();
                int tamArrayFile = listaXML.Count;
                for (int i = 0; i < tamArrayFile; i++)
                {
                    String nombreFile = listaXML[i];
                    Console.WriteLine("------------------------------nombreFile["+i+"]->"+ nombreFile);
                    Application.DoEvents();
                    if (ManagerControlImport.getSingleton().Detener)
                        break;
                    ManagerThreads.getSingleton().ejecutaTarea(nombreFile, datos, this.elimina, this.registra, rfcEmpresa, this.copia);
                }
            }
        }

        #region "Barra de progreso"
        /// <summary>
        /// A new worker and form are made on each call, replacing the earlier references;
        /// Show(padre) opens the form modeless and owned by padre, so the dispatch loop keeps
        /// running.
        /// </summary>
        public void inicializarBarra()
        {
            fondoTrabajador1 = new BackgroundWorker();
            fondoTrabajador1.WorkerReportsProgress = true;
            fondoTrabajador1.WorkerSupportsCancellation = true;
            fondoTrabajador1.DoWork +=
                    new DoWorkEventHandler(backgroundWorker1_DoWork);
            fondoTrabajador1.ProgressChanged +=
                new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            // The RunWorkerCompleted event is raised when
            // the worker thread completes.
            fondoTrabajador1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            alert = new frmProgresoUpload();
            // The count of this run is written into the text each time the bar is opened.
            tipoProgreso = "Subiendo " + ManagerControlImport.getSingleton().CountEncontrado + " archivos encontrados ";
            alert.labelMessage.Text =  tipoProgreso + "0%";

            //Attach a method to the Canceled event of the ProgressForm
            //This method will signal the worker thread to abort processing
            alert.Canceled += new EventHandler<EventArgs>(buttonCancel_Click);
            alert.TopMost = true;
            alert.Show(padre);
            fondoTrabajador1.RunWorkerAsync();
        }

        /// <summary>
        /// Polls ManagerControlImport.Progreso every 200 ms and reports only changes, ending when
        /// the value read is exactly 100 or a cancel is requested. If Progreso goes 0, 37, 100, it
        /// reports 0, 37 and 100, then returns.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int percent = 0;
            int porcentajeReal = ManagerControlImport.getSingleton().Progreso;

            percent = 0;
            worker.ReportProgress(percent);
            Thread.Sleep(50);
            while (percent != 100)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                porcentajeReal = ManagerControlImport.getSingleton().Progreso;
                if (percent == porcentajeReal)
                    Thread.Sleep(200);//no hay cambio asi que no se actualiza ni se reporta.
                else
                {
                    percent = porcentajeReal;
                    worker.ReportProgress(percent);
                    Thread.Sleep(200);
                }
            }
        }
        /// <summary>
        /// Runs on the thread that started the worker. The label shows the raw percentage while the
        /// bar shows any value above 100 as 99. On failure the details overwrite
        /// BitacoraModuloDescargas.txt in the user's application data folder and a message box
        /// points to it.
        /// </summary>
        private  void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The progress percentage is a property of e
            try
            {
                alert.labelMessage.Text = tipoProgreso + e.ProgressPercentage.ToString() + "%";
                alert.progressBar.Value = (e.ProgressPercentage > 100) ? 99 : e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                String pathLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BitacoraModuloDescargas.txt");
                // GetFileLineNumber gives 0 when no debug symbols are available.
                StackTrace st = new StackTrace(ex, true);
                string[] lines = { "Exception a las " + DateTime.Now,
                                             "Message ---" + ex.Message,
                                             "HelpLink ---" + ex.HelpLink,
                                             "Source ---" + ex.Source,
                                             "StackTrace ---" + ex.StackTrace,
                                             "TargetSite ---" + ex.TargetSite,
                                             "Exception ---" + ex.ToString(),
                                             "GetFileLineNumber ---" + st.GetFrame(0).GetFileLineNumber() };
                File.WriteAllLines(pathLog, lines);
                MessageBox.Show(ex.Message + " Mas informacion en el Log: " + pathLog, "Error durante la ejecucion:");
            }
        }
        /// <summary>
        /// CancelAsync only asks; the worker stops at its next check of CancellationPending, and
        /// RunWorkerCompleted then sets Detener. The form is closed at once without waiting for
        /// that.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (fondoTrabajador1.WorkerSupportsCancellation)
            {
                //Cancel the asynchronous operation.
                fondoTrabajador1.CancelAsync();
                alert.Close();
                alert.Dispose();
                fondoTrabajador1.Dispose();
            }
        }
        /// <summary>
        /// A normal finish at 100 leaves Detener false; a cancel or an error in DoWork sets it so
        /// the dispatch loop stops.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                ManagerControlImport.getSingleton().Detener = true;
            }
            else if (e.Error != null)
            {
                ManagerControlImport.getSingleton().Detener = true;
            }
            alert.Close();
            alert.Dispose();
            fondoTrabajador1.Dispose();
        }
        #endregion

        #region "metodo para mover los archivos"
        /// <summary>
        /// Moves only the files directly in pathOrigen, not its subfolders, by copying each over
        /// any file of the same name in pathDestino and then deleting the source. The destination
        /// is created even when the origin does not exist.
        /// </summary>
        public void mueveArchivos(String pathOrigen, String pathDestino)
        {
            if (!Directory.Exists(pathDestino))
            {
                Directory.CreateDirectory(pathDestino);
            }
            if (Directory.Exists(pathOrigen))
            {
                string[] files = Directory.GetFiles(pathOrigen);
                foreach (string str in files)
                {
                    string fileName = Path.GetFileName(str);
                    string destFile = Path.Combine(pathDestino, fileName);
                    File.Copy(str, destFile, true);
                    File.Delete(str);
                }
            }
        }
        #endregion
        /// <summary>
        /// Passed unchanged to every task in ejecuta_y_Espera; null until set.
        /// </summary>
        public DataControl Datos
        {
            get { return datos; }
            set { datos = value; }
        }
        public bool Elimina
        {
            get { return elimina; }
            set { elimina = value; }
        }
        /// <summary>
        /// Registra and Copia default to true and are passed to every task.
        /// </summary>
        public bool Registra
        {
            get { return registra; }
            set { registra = value; }
        }
        public String RfcEmpresa
        {
            get { return rfcEmpresa; }
            set { rfcEmpresa = value; }
        }
        public bool Copia
        {
            get { return copia; }
            set { copia = value; }
        }
    }
}
