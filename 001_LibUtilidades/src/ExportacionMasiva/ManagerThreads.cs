/*
 * Runs file tasks on a bounded pool of reused WorkThread objects held by one shared instance.
 * ejecutaTarea is synchronized, so callers run one at a time. While the pool is below the limit
 * read from ControllerEmpresas, it adds and starts a new worker. Otherwise it blocks, scanning
 * workers round-robin until one is no longer alive, and restarts that worker with the new task.
 * terminoTodos lets a caller check whether every worker has finished.
 */
using DocumentosDigitalesDescargas.ExportacionMasiva;
using LibUtilidades.Core;
using LibUtilidades.ObjectsData;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading;

namespace LibUtilidades.ExportacionMasiva {
    public class ManagerThreads {

        private static volatile ManagerThreads instancia = null;
        private static int maxHilos = 10;
        private List<WorkThread> listaHilos = new List<WorkThread>();
        private int hiloActual = 0;

        private ManagerThreads() { }

        public static ManagerThreads getSingleton() {
            if (instancia == null) {
                instancia = new ManagerThreads();
            }
            return instancia;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ejecutaTarea(String pathFile, DataControl datos, bool elimina, bool registra, String rfcEmpresa, bool copia) {
            maxHilos =  ControllerEmpresas.getSingleton().HilosMaximos;
            if (listaHilos.LongCount() < maxHilos) {
                // The stop flag is checked only here; once the pool is full, a task is still
                // handed to a free worker.
                if (!ManagerControlImport.getSingleton().Detener) {
                    WorkThread wt = new WorkThread();
                    wt.PathFile = pathFile;
                    wt.Datos = datos;
                    wt.Elimina = elimina;
                    wt.Registra = registra;
                    wt.RfcEmpresa = rfcEmpresa;
                    wt.Copia = copia;
                    wt.Name = "Hilo " + (listaHilos.LongCount() + 1);
                    listaHilos.Add(wt);
                    wt.run();
                }
            } else {
                bool buscando = true;
                while (buscando) {
                    int indice = -1;
                    foreach (WorkThread workThread in listaHilos) {
                        indice++;
                        // hiloActual is the worker the scan checks next. With maxHilos 3 and
                        // hiloActual 2, index 2 is checked and hiloActual becomes 3. On the next
                        // pass it is reset to 0 and index 0 is checked.
                        if (hiloActual >= maxHilos) {
                            hiloActual = 0;
                        }
                        if (hiloActual == indice) {
                            hiloActual++;
                            if (!workThread.isAlive()) {
                                // A reused worker gets this task's settings, as a new one does.
                                workThread.PathFile = pathFile;
                                workThread.Datos = datos;
                                workThread.Elimina = elimina;
                                workThread.Registra = registra;
                                workThread.RfcEmpresa = rfcEmpresa;
                                workThread.Copia = copia;
                                workThread.run();
                                buscando = false;
                                break;
                            }
                        }
                    }
                    // A pass found no idle worker, so the scan waits 10 ms before trying again,
                    // still holding the lock.
                    if(buscando) Thread.Sleep(10);
                }
            }           
        }

        /// <summary>
        /// Returns true when no worker is alive, including when none was ever created.
        /// </summary>
        public bool terminoTodos() {
            foreach (WorkThread workThread in listaHilos) {
                if (workThread.isAlive()) {
                    return false;
                }
            }
            return true;
        }
    }
}
