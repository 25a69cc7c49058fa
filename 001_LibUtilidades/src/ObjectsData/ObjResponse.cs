/*
 * Carries a service reply as text: either data or an error message, plus an optional balance, all
 * defaulting to empty strings.
 */
using System;

namespace LibUtilidades.ObjectsData {
    public class ObjResponse {
        private String data = "";
        private String msjError = "";
        /*
        * En esta variable se almacena la información recibida del servicio 
        * desde el que se usa esta clase
        * */

        private String saldo = "";

        /// <summary>
        /// The error flag decides whether valor goes to msjError or to data. The other field keeps
        /// its empty string, and saldo stays empty.
        /// </summary>
        public ObjResponse(String valor,bool error) {
            if (error) {
                this.msjError = valor;
            } else {
                this.data = valor;
            }
        }

        /// <summary>
        /// Splits valor the same way as the two-argument constructor, and also stores saldo.
        /// </summary>
        public ObjResponse(String valor, bool error, String saldo) {
            if (error) {
                this.msjError = valor;
            } else {
                this.data = valor;
            }
            this.saldo = saldo;
        }

        public String getData() {
            return this.data;
        }

        public void setData(String data) {
            this.data = data;
        }

        public String getMsjError() {
            return this.msjError;
        }

        public void setMsjError(String msjError) {
            this.msjError = msjError;
        }

        public String getSaldo() {
            return this.saldo;
        }

        public void setSaldo(String saldo) {
            this.saldo = saldo;
        }

    }
}
