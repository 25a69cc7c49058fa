/*
 * Holds a reply: a DOCUMENTO array in Solicitud, null until it is set, and an Error string that
 * starts empty rather than null.
 */
using System;

namespace LibUtilidades.ObjectsData
{
    public class DataRespWsdlBuzon
    {
        private DOCUMENTO[] solicitud;
        public DOCUMENTO[] Solicitud
        {
            get { return solicitud; }
            set { solicitud = value; }
        }

        public String Error
        {
            get { return error; }
            set { error = value; }
        }
        private String error = "";

        public DataRespWsdlBuzon() { }
    }
}
