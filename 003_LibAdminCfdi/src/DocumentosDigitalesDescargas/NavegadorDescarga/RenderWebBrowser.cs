/*
 * Opens a maximized main form when constructed and forwards download requests for a URL and file
 * name to that form.
 */
using System;
using System.Windows.Forms;


namespace DocumentosDigitalesDescargas.NavegadorDescarga
{
    public class RenderWebBrowser
    {
        LibAdminCfdi.frmMain ventana = null;

        public RenderWebBrowser()
        {
            ejecutaTarea();           
        }      
        public void ejecutaTarea()
        {
            try
            {
                ventana = new LibAdminCfdi.frmMain();
                ventana.Show();
                ventana.maxWindow();
                ventana.openSession = true;
            }
            catch (Exception e)
            {
                // Failures are only written to the console, so the constructor still returns.
                Console.WriteLine("Error en RenderWebBrowser->" + e.Message);
            }
        }
        public void descargaEsta(string url, string nombrefile)
        {
            // Uses the form opened by ejecutaTarea.
            ventana.descargaEspecificaValravia(url, nombrefile);
        }
    }
}
