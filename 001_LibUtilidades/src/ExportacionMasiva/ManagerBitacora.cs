/*
 * Gives the program one shared entry point to a Bitacora object: inicializa opens it at a folder
 * and file name, escribeLog routes each message to the error or info writer, and finaliza closes
 * it.
 */
using System;

namespace LibUtilidades.ExportacionMasiva
{
    public class ManagerBitacora
    {


        private static volatile ManagerBitacora instancia = null;
        private volatile Bitacora bitacora = new Bitacora();

        private ManagerBitacora()
        {
        }

        public static ManagerBitacora getSingleton()
        {
            if (instancia == null)
            {
                instancia = new ManagerBitacora();
            }
            return instancia;
        }

        public void inicializa(String path, String nombreFile)
        {
            bitacora.iniciaBitacora(path, nombreFile);
        }

        /// <summary>
        /// Synchronized takes a lock on this instance for each call, so messages from several
        /// threads are written one at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void escribeLog(String datos, bool error)
        {
        
                if (error)
                    bitacora.escribeERROR(datos);
                else
                    bitacora.escribeINFO(datos);
        }

        public string obtenerPathLog()
        {
            return bitacora.Path;
        }

        public string obtenerPathFileLog()
        {
            return bitacora.PathFileLog;
        }

        public void finaliza() {
            bitacora.cerrarBitacora();
        }
    }
}
