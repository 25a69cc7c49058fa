using System;
using System.Windows.Forms;
using LibUtilidades.Core;
using LibUtilidades.ExportacionMasiva;
using LibUtilidades.ObjectsData;
using DocumentosDigitalesDescargas.ArchivoIni;

namespace DocumentosDigitalesDescargas
{
    static class Program
    {
        /// <summary>
        /// HOST PUERTO CARPETA are saved into DDW.ini; with no arguments DDW.ini is read. The
        /// companies then come from the server, one is chosen in the catalogue, and the import
        /// dialog sends that company's XMLs.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            ManejoIni manejoIni = new ManejoIni();
            if (args.Length == 3)
            {
                // Under Mono the application-data folder ($XDG_CONFIG_HOME, ~/.config) may not exist yet.
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                manejoIni.crearIni(new DataControl(args[0], args[1], args[2], "false", "10"));
            }
            else if (!manejoIni.existeIni())
            {
                MessageBox.Show("No existe el archivo de configuracion DDW.ini, inicie el programa con los argumentos: HOST PUERTO CARPETA", "Configuracion:");
                return;
            }
            DataControl datos = manejoIni.leerIni();

            ControllerEmpresas controller = ControllerEmpresas.getSingleton();
            try
            {
                controller.conectaDocsDigs(datos);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error:");
                return;
            }

            CatalogoEmpresas catalogo = new CatalogoEmpresas();
            catalogo.ListaEmp = controller.obtenerArrayEmps();
            catalogo.renderizaLista();
            catalogo.ShowDialog();
            if (catalogo.EmpSel == null)
                return;

            controller.Selected = catalogo.EmpSel;
            ImportarXMLs importar = new ImportarXMLs();
            importar.Datos = datos;
            importar.RfcEmpresa = catalogo.EmpSel.RfcEmpresa;
            Application.Run(importar);
        }
    }
}
