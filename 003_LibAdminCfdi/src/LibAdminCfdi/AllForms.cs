using System;
using System.Windows.Forms;

namespace LibAdminCfdi
{
    /// <summary>
    /// Windows shared by the library's controls.
    /// </summary>
    public static class AllForms
    {
        public static frmLog m_frmLog = new frmLog();
    }

    /// <summary>
    /// Log window: each AppendToLog adds the text as a new line.
    /// </summary>
    public class frmLog : Form
    {
        private TextBox txtLog = new TextBox();

        public frmLog()
        {
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.Dock = DockStyle.Fill;
            Controls.Add(txtLog);
            Text = "Bitacora";
        }

        public void AppendToLog(string texto)
        {
            txtLog.AppendText(texto + Environment.NewLine);
        }
    }
}
