/*
 * Holds the result of validaUsuario. The one-argument constructor carries an error message; the
 * two-argument one carries a user name and the company list string and leaves Error empty, so an
 * empty Error means success.
 */
namespace LibUtilidades.LorneDorWsdl
{
    using System;

    public class RespLogin
    {
        /// <summary>
        /// Stays null after an error result, while the other two fields start as empty strings.
        /// </summary>
        private String nombreUsuario;
        private String error = "";
        private String cadenaEmpresas = "";
        public RespLogin(String mensaje)
        {
            error = mensaje;
        }
        public RespLogin(String value, String saldo)
        {
            this.nombreUsuario = value;
            this.cadenaEmpresas = saldo;
        }
        public String Error
        {
            get { return error; }
            set { this.error = value; }
        }
        public String NombreUsuario
        {
            get { return nombreUsuario; }
            set { this.nombreUsuario = value; }
        }
        public String CadenaEmpresas
        {
            get { return cadenaEmpresas; }
            set { this.cadenaEmpresas = value; }
        }
    }
}
