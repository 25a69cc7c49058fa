using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LibAdminCfdi
{
    /// <summary>
    /// WebBrowser that also raises the engine's DownloadComplete and NewWindow3 events, gives its
    /// automation object and optical zoom, and saves a URL into a file with the page's cookies.
    /// The events and commands exist only where the engine does; DownloadFile works everywhere.
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        private AxHost.ConnectionPointCookie cookie;

        public event EventHandler DownloadComplete;
        public event EventHandler<BrowserExtendedNavigatingEventArgs> StartNewWindow;

        protected override void CreateSink()
        {
            base.CreateSink();
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new EventosNavegador(this), typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        /// <summary>
        /// The browser's automation object, handed to a page that asks for a new window.
        /// </summary>
        public object Application
        {
            get { return ActiveXInstance.GetType().InvokeMember("Application", BindingFlags.GetProperty, null, ActiveXInstance, null); }
        }

        /// <summary>
        /// Optical zoom of the page: ExecWB with OLECMDID_OPTICAL_ZOOM (63) and
        /// OLECMDEXECOPT_DONTPROMPTUSER (2).
        /// </summary>
        public void Zoom(int percent)
        {
            ActiveXInstance.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, ActiveXInstance, new object[] { 63, 2, percent, null });
        }

        /// <summary>
        /// Download threads call this, so the cookies are read on the control's own thread.
        /// </summary>
        public FileInfo DownloadFile(string url, string destinationFullPathWithName)
        {
            string cookies = (string)Invoke(new Func<string>(leeCookies));
            using (WebClient cliente = new WebClient())
            {
                if (!String.IsNullOrEmpty(cookies))
                    cliente.Headers.Add(HttpRequestHeader.Cookie, cookies);
                cliente.DownloadFile(url, destinationFullPathWithName);
            }
            return new FileInfo(destinationFullPathWithName);
        }

        private string leeCookies()
        {
            return Document == null ? null : Document.Cookie;
        }

        internal void OnDownloadComplete()
        {
            if (DownloadComplete != null) DownloadComplete(this, EventArgs.Empty);
        }

        internal void OnStartNewWindow(BrowserExtendedNavigatingEventArgs e)
        {
            if (StartNewWindow != null) StartNewWindow(this, e);
        }
    }

    /// <summary>
    /// A page's request for a new window: an AutomationObject set by the handler becomes the new
    /// window's browser, and Cancel refuses the window.
    /// </summary>
    public class BrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        public BrowserExtendedNavigatingEventArgs(UrlContext navigationContext)
        {
            NavigationContext = navigationContext;
        }

        public UrlContext NavigationContext { get; private set; }
        public object AutomationObject { get; set; }
    }

    /// <summary>
    /// The browser's new-window flags (NWMF_*).
    /// </summary>
    [Flags]
    public enum UrlContext
    {
        None = 0x0,
        UserInited = 0x2,
        UserFirstInited = 0x4,
        OverrideKey = 0x8,
        HtmlDialog = 0x20
    }

    /// <summary>
    /// The two events of the browser's DWebBrowserEvents2 that this library listens to.
    /// </summary>
    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DWebBrowserEvents2
    {
        [DispId(104)]
        void DownloadComplete();

        [DispId(273)]
        void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool Cancel, [In] uint dwFlags, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrlContext, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class EventosNavegador : DWebBrowserEvents2
    {
        private ExtendedWebBrowser navegador;

        public EventosNavegador(ExtendedWebBrowser navegador)
        {
            this.navegador = navegador;
        }

        public void DownloadComplete()
        {
            navegador.OnDownloadComplete();
        }

        public void NewWindow3(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
            BrowserExtendedNavigatingEventArgs e = new BrowserExtendedNavigatingEventArgs((UrlContext)dwFlags);
            navegador.OnStartNewWindow(e);
            if (e.AutomationObject != null)
                ppDisp = e.AutomationObject;
            Cancel = e.Cancel;
        }
    }
}
