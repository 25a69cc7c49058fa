using System;
using System.Windows.Forms;

namespace LibAdminCfdi
{
    /// <summary>
    /// The browser window of this library, which BrowserControl also knows as MainForm: a
    /// BrowserControl fills it, and its WindowManager opens the windows that pages ask for.
    /// </summary>
    public class frmMain : Form
    {
        private BrowserControl browserControl;
        private WindowManager windowManager = new WindowManager();
        public bool openSession = false;

        public frmMain()
        {
            browserControl = new BrowserControl();
            browserControl.Dock = DockStyle.Fill;
            Controls.Add(browserControl);
            ClientSize = new System.Drawing.Size(800, 600);
            Text = "Portal del SAT";
        }

        public WindowManager WindowManager
        {
            get { return windowManager; }
        }

        public void maxWindow()
        {
            WindowState = FormWindowState.Maximized;
        }

        public void descargaEspecificaValravia(string url, string nombrefile)
        {
            browserControl.WebBrowser.DownloadFile(url, nombrefile);
        }
    }

    public class WindowManager
    {
        /// <summary>
        /// Opens a window holding a new browser, shown only when show is set, and returns that
        /// browser.
        /// </summary>
        public ExtendedWebBrowser New(bool show)
        {
            Form ventana = new Form();
            ExtendedWebBrowser navegador = new ExtendedWebBrowser();
            navegador.Dock = DockStyle.Fill;
            ventana.Controls.Add(navegador);
            if (show)
                ventana.Show();
            return navegador;
        }
    }
}
