using System;

namespace LibAdminCfdi.AdminCFDI
{
    /// <summary>
    /// One result row of the portal's query. UrlDescarga stays null for rows that have no
    /// download button.
    /// </summary>
    public class DatosCfdiSat
    {
        public String Folio_Fiscal { get; set; }
        public String Rfc_Emisor { get; set; }
        public String Nombre_Emisor { get; set; }
        public String RFC_Receptor { get; set; }
        public String Nombre_Receptor { get; set; }
        public String Fecha_Emision { get; set; }
        public String Fecha_Certificacion { get; set; }
        public String Pac_Certifico { get; set; }
        public String Total { get; set; }
        public String Efecto_Comprobante { get; set; }
        public String Estado_Comprobante { get; set; }
        public String Fecha_Cancelacion { get; set; }
        public String UrlDescarga { get; set; }
    }
}
