using System;
using System.Runtime.CompilerServices;

namespace LibUtilidades.ExportacionMasiva {
    /// <summary>
    /// Shared counters for one import run, updated from several worker threads.
    /// </summary>
    public class ManagerControlImport {
        /*
         * Clase para administrar el control del proceso de exportacion masiva
         * */

        //inices para controlar el metodo critico en hilos
        private long countEncontrado = 0; //Cuenta total de registros encontrados en los archivos
        private long countProcesado = 0; //Cuenta total de registros leidos en los archivos
        private long countImportadas = 0; //Cuenta total de registros importadas
        private long countImportadasYaExistian = 0; //Cuenta total de registros omitidas porque ya existen en el directorio
        private volatile int progreso = 0; //porgreso 1 de 100%
        private volatile bool detener = false; //bandera para detener el proceso
        private static volatile ManagerControlImport instancia = null;

        /*
         * Constructor privado
         * */
        private ManagerControlImport() { }

        /*
         * Metodo para obtener una instancia de esta clase
         * */
        public static ManagerControlImport getSingleton() {
            if (instancia == null) {
                instancia = new ManagerControlImport();
            }
            return instancia;
        }

        /*
         * Procedimiento sincronizado para sumar la cuenta total de registros encontrados
         * */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void sumaCountEncontrado() {
            countEncontrado++;
        }

        /*
         * Procedimiento sincronizado para sumar la cuenta total de registro en proceso
         * */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void sumaCountProcesado() {
            countProcesado++;
            // Rounded up, so the bar moves as soon as any record is done. For example, 3 processed
            // of 7 found gives 42.86, shown as 43.
            progreso = (int)Math.Ceiling(Convert.ToDouble(countProcesado) / Convert.ToDouble(countEncontrado) * 100);
        }

        /*
         * Procedimiento sincronizado para sumar la cuenta total de registros importados
         * */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void sumaCountImportadas() {
            countImportadas++;
        }

        /*
         * Procedimiento sincronizado para sumar la cuenta total de registros no importadas
         * */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void sumaCountImportadasYaExistian() {
            countImportadasYaExistian++;
        }

        //Consultores y Modificadores
        /*
         * Metodo get para CountImportadas
         * */
        public long CountImportadas {
            get { return countImportadas; }
            set { countImportadas = value; }
        }

        /*
         * Metodo get para CountImportadasYaExistian
         * */
        public long CountImportadasYaExistian {
            get { return countImportadasYaExistian; }
            set { countImportadasYaExistian = value; }
        }

        /*
         * Metodo get para CountEncontrado
         * */
        public long CountEncontrado {
            get { return countEncontrado; }
            set { countEncontrado = value; }
        }

        /*
         * Metodo get para CountProcesado
         * */
        public long CountProcesado {
            get { return countProcesado; }
            set { countProcesado = value; }
        }

        /*
         * Metodo get para Progreso
         * */
        public int Progreso {
            get { return progreso; }
            set { progreso = value; }
        }

        /*
         * Metodo get para Detener
         * */
        public bool Detener {
            get { return detener; }
            set { detener = value; }
        }

    }
}
