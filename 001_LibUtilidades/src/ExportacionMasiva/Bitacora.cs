/*
 * Writes a timestamped text log. iniciaBitacora builds a file name from the given prefix and the
 * current time, creates the folder if it is missing, and opens an appending StreamWriter.
 * escribeINFO and escribeERROR share that writer, and cerrarBitacora closes it. Every failure is
 * caught and printed to the console instead of being thrown.
 */
using System;
using System.IO;

namespace LibUtilidades.ExportacionMasiva {
    public class Bitacora {
        private String path;
        private String nombreFile;
        private String pathFileLog;

        private StreamWriter sw = null;

        public Bitacora() {
            
        }

        public void iniciaBitacora(String path, String nombreFile) {
            try {
                Path = path;
                // Date and time parts are not zero-padded, and the time parts are joined with no
                // separator, so hour 9, minute 7, second 3 give "973".
                NombreFile = nombreFile + "_" + DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year + "_" + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + ".txt";
                if (!Directory.Exists(Path))Directory.CreateDirectory(Path);
                pathFileLog = Path + System.IO.Path.DirectorySeparatorChar + NombreFile;
                // The writer opens in append mode, so starting twice within the same second adds
                // to the same file.
                sw = new StreamWriter(pathFileLog, true);

            } catch (Exception e) {
                Console.WriteLine("Bitacora.iniciaBitacora()->" + e.Message);
            }


        }

        public void escribeINFO(String cadena) {
            try {
                // The added newline plus the one WriteLine writes leaves a blank line after each
                // entry. Flush sends each entry to the file at once.
                cadena = DateTime.Now + " INFO - " + cadena + System.Environment.NewLine;
                sw.WriteLine(cadena);
                sw.Flush();
            } catch (Exception e) {
                Console.WriteLine("Bitacora.escribe()->" + e.Message);
            }
        }

        public void escribeERROR(String cadena) {
            try {
                cadena = DateTime.Now + " ERROR - " + cadena + System.Environment.NewLine;
                sw.WriteLine(cadena);
                sw.Flush();
            } catch (Exception e) {
                Console.WriteLine("Bitacora.escribe()->" + e.Message);
            }
        }

        public void cerrarBitacora() {
            try {
                sw.Close();
            } catch (Exception e) {
                Console.WriteLine("Bitacora.cerrarBitacora()->" + e.Message);
            }
        }

        public String Path {
            get { return path; }
            set { path = value; }
        }
        public String NombreFile {
            get { return nombreFile; }
            set { nombreFile = value; }
        }
        public String PathFileLog {
            get { return pathFileLog; }
            set { pathFileLog = value; }
        }
    }
}
