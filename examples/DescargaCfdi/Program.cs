using System;
using System.IO;
using DocumentosDigitalesDescargas.NavegadorDescarga;

namespace DescargaCfdi
{
    /// <summary>
    /// Example of LibAdminCfdi: DescargaCfdi URL ARCHIVO opens the browser window through
    /// RenderWebBrowser and saves the URL into the file.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Uso: DescargaCfdi URL ARCHIVO");
                return;
            }
            RenderWebBrowser renderWebBrowser = new RenderWebBrowser();
            renderWebBrowser.descargaEsta(args[0], args[1]);
            FileInfo archivo = new FileInfo(args[1]);
            Console.WriteLine("Guardado en " + archivo.FullName + " (" + archivo.Length + " bytes)");
        }
    }
}
