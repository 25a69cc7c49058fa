/*
 * Holds the settings handed to PrincipalLorneDor.listaEmpresas and to each ManagerThreads task:
 * host, port, download folder, user, a DLL flag, a download speed that defaults to 10 and a
 * company string that defaults to empty.
 */
using System;

namespace LibUtilidades.ObjectsData
{
    public class DataControl
    {
        private String host;
        private String puerto;
        private String pathDescarga;
        private String usuario;
        private String nombreUsuario;
        private bool utlizarDLL;
        private int velocidadDescarga = 10;
        private String cadenaEmpresas = "";

        public DataControl()
        {

        }
        /// <summary>
        /// utlizarDLL becomes true only for "true" in any letter case, and a null value throws. A
        /// speed that does not parse, such as "abc", is ignored and leaves the default 10; "25"
        /// gives 25.
        /// </summary>
        public DataControl(String host, String puerto, String pathDescarga, String utlizarDLL, String velocidadDescarga)
        {
            Host = host;
            Puerto = puerto;
            PathDescarga = pathDescarga;
            UtlizarDLL = utlizarDLL.ToLower().Equals("true") ? true : false;
            try
            {
                VelocidadDescarga = int.Parse(velocidadDescarga);
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Sets only host and port; every other field keeps its default.
        /// </summary>
        public DataControl(String host, String puerto)
        {
            this.host = host;
            this.puerto = puerto;
        }

        public String Host
        {
            get { return host; }
            set { host = value; }
        }
        public String Puerto
        {
            get { return puerto; }
            set { puerto = value; }
        }

        public String PathDescarga
        {
            get { return pathDescarga; }
            set { pathDescarga = value; }
        }

        public String Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }
        public String NombreUsuario
        {
            get { return nombreUsuario; }
            set { nombreUsuario = value; }
        }

        public bool UtlizarDLL
        {
            get { return utlizarDLL; }
            set { utlizarDLL = value; }
        }

        public int VelocidadDescarga
        {
            get { return velocidadDescarga; }
            set { velocidadDescarga = value; }
        }
        public String CadenaEmpresas
        {
            get { return cadenaEmpresas; }
            set { cadenaEmpresas = value; }
        }
    }
}
