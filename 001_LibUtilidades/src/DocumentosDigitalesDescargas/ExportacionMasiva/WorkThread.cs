/*
 * Runs one WorkXmlToWsdl job on a background thread, configured from the properties set on this
 * wrapper before run. run copies the path, name, data, flags and company RFC into a fresh worker,
 * waits for any thread started by an earlier run to end, then starts the new one. RequestStop and
 * Destroy forward a stop request to the current worker, and Destroy also blocks until its thread
 * exits. Properties must be set before run, because changes made later do not reach a worker that
 * has already started.
 */
using System;
using System.Threading;
using LibUtilidades.ObjectsData;
using LibUtilidades.ExportacionMasiva;

namespace DocumentosDigitalesDescargas.ExportacionMasiva
{
    public class WorkThread
    {
        public void run()
        {
            workerObject = new WorkXmlToWsdl();
            workerObject.PathFile = pathFile;
            workerObject.Name = name;
            workerObject.Datos = datos;
            workerObject.Elimina = elimina;
            workerObject.Registra = registra;
            workerObject.RfcEmpresa = rfcEmpresa;
            workerObject.Copia = copia;
            // Joining the previous thread here makes a second run block its caller until the
            // earlier job ends, so this wrapper never has two of its workers running at once.
            if (workerThread != null)
            {
                workerThread.Join();
            }
            workerThread = new Thread(workerObject.DoWork);
            workerThread.Start();
        }

        public void RequestStop()
        {
            workerObject.RequestStop();
        }

        public void Destroy()
        {
            workerObject.RequestStop();
            // Wait for the thread to exit
            if (workerThread != null) workerThread.Join();
        }

        /// <summary>
        /// Reports the worker's own Trabajando flag, not the state of the Thread object.
        /// </summary>
        public Boolean isAlive()
        {
            return workerObject.Trabajando;
        }

        public String PathFile
        {
            get { return pathFile; }
            set { pathFile = value; }
        }
        private String pathFile = "";

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        private String name = "";

        public DataControl Datos
        {
            get { return datos; }
            set { datos = value; }
        }
        private DataControl datos = null;

        public Boolean Elimina
        {
            get { return elimina; }
            set { elimina = value; }
        }
        private Boolean elimina = false;

        public Boolean Registra
        {
            get { return registra; }
            set { registra = value; }
        }
        private Boolean registra = true;

        public String RfcEmpresa
        {
            get { return rfcEmpresa; }
            set { rfcEmpresa = value; }
        }
        private String rfcEmpresa;

        public Boolean Copia
        {
            get { return copia; }
            set { copia = value; }
        }
        private Boolean copia = true;

        private Thread workerThread = null;
        private WorkXmlToWsdl workerObject = null;
    }
}
