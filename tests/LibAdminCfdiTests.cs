/*
 * Tests of LibAdminCfdi's download code, with the portal replaced by files that Ayudas.Publica
 * serves on loopback. They cover a single download through RenderWebBrowser. They cover bulk
 * downloads of received and emitted rows into the RECIBIDOS and EMITIDOS folders of pathBandeja,
 * where rows with no URL and rows left out of soloUUIDs are skipped. They check the error text
 * when there is no results page, and how construyeIniRespuesta turns the pipe-separated rows in
 * respuesta into INI text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DocumentosDigitalesDescargas.NavegadorDescarga;
using LibAdminCfdi;
using LibAdminCfdi.AdminCFDI;
using Xunit;

namespace DocumentosDigitalesDescargas.Tests
{
    public class LibAdminCfdiTests
    {
        [Fact]
        public void RenderWebBrowser_descargaEsta_guardaElArchivoServido()
        {
            // A new GUID makes each run's content different, so an old file left at the
            // destination cannot pass the check.
            byte[] contenido = Encoding.UTF8.GetBytes(Ayudas.Cfdi("EMI010101AAA", "REC010101BBB", Guid.NewGuid().ToString()));
            string destino = Path.Combine(Ayudas.Temporal(), "descargado.xml");
            new RenderWebBrowser().descargaEsta(Ayudas.Publica("/descarga/uno.xml", contenido), destino);
            // Compares bytes, so the download must save the served content unchanged.
            Assert.Equal(contenido, File.ReadAllBytes(destino));
        }

        /// <summary>
        /// Builds a portal row with fixed RFCs. With conUrl, a CFDI for that UUID is published at
        /// "/RecuperaCfdi/" + uuid and becomes UrlDescarga. Without it, UrlDescarga stays null,
        /// like a row that has no download button.
        /// </summary>
        private static DatosCfdiSat Fila(string uuid, bool conUrl)
        {
            return new DatosCfdiSat { Folio_Fiscal = uuid, Rfc_Emisor = "EMI010101AAA", RFC_Receptor = "REC010101BBB", Estado_Comprobante = "Vigente",
                UrlDescarga = conUrl ? Ayudas.Publica("/RecuperaCfdi/" + uuid, Encoding.UTF8.GetBytes(Ayudas.Cfdi("EMI010101AAA", "REC010101BBB", uuid))) : null };
        }

        [Fact]
        public void comienzaDescargaMasiva_recibidasPorLaVentanaDeRenderWebBrowser()
        {
            BrowserControl control = new BrowserControl();
            control.pathBandeja = Ayudas.Temporal();
            control.renderWebBrowser = new RenderWebBrowser();
            control.Lista = new List<DatosCfdiSat> { Fila("UUID-R1", true), Fila("UUID-R2", false), Fila("UUID-R3", true) };
            // Each test waits until fondoTrabajador1 is idle before inicializarBarra, and waits
            // again after starting the work.
            Assert.True(Ayudas.Espera(() => !control.fondoTrabajador1.IsBusy));
            control.inicializarBarra();
            control.comienzaDescargaMasiva();
            // The progress window closes when the download ends, though a row had nothing to download.
            Assert.True(Ayudas.Espera(() => !control.fondoTrabajador1.IsBusy));

            Assert.Equal("", control.respuesta);
            // Received files are named receptor RFC, emitter RFC, then UUID, as in
            // "REC010101BBB_EMI010101AAA_UUID-R1.xml". UUID-R2 has no URL, so it gives no file.
            Assert.Equal(new[] { "REC010101BBB_EMI010101AAA_UUID-R1.xml", "REC010101BBB_EMI010101AAA_UUID-R3.xml" },
                Array.ConvertAll(Directory.GetFiles(Path.Combine(control.pathBandeja, "RECIBIDOS")), Path.GetFileName));
            Assert.Equal(Ayudas.Cfdi("EMI010101AAA", "REC010101BBB", "UUID-R3"), File.ReadAllText(Path.Combine(control.pathBandeja, "RECIBIDOS", "REC010101BBB_EMI010101AAA_UUID-R3.xml")));
            // Two files were saved from three rows, so the row without a URL is not counted.
            Assert.Equal(2, control.sumaXML);
        }

        [Fact]
        public void comienzaDescargaMasiva_emitidasSoloLasListadasPorSuPropioNavegador()
        {
            BrowserControl control = new BrowserControl();
            control.pathBandeja = Ayudas.Temporal();
            // No Espera follows comienzaDescargaMasiva here, so with these settings the download
            // must be finished when the call returns.
            control.usarUltilitiesLib = false;
            control.Recibidas = false;
            // Both rows have URLs, but only the UUID listed in soloUUIDs is downloaded.
            control.soloUUIDs = new[] { "UUID-E2" };
            control.Lista = new List<DatosCfdiSat> { Fila("UUID-E1", true), Fila("UUID-E2", true) };
            control.comienzaDescargaMasiva();

            // Emitted files put the emitter RFC first: "EMI010101AAA_REC010101BBB_UUID-E2.xml".
            Assert.Equal(new[] { "EMI010101AAA_REC010101BBB_UUID-E2.xml" },
                Array.ConvertAll(Directory.GetFiles(Path.Combine(control.pathBandeja, "EMITIDOS")), Path.GetFileName));
            Assert.Equal(1, control.sumaXML);
        }

        [Fact]
        public void DescargarTodo_sinPaginaDeResultadosAvisaYCierraLaBarra()
        {
            BrowserControlAuto auto = new BrowserControlAuto();
            Assert.True(Ayudas.Espera(() => !auto.fondoTrabajador1.IsBusy));
            auto.inicializarBarra();
            auto.DescargarTodoToolStripButtonClickHandler(13);
            // With no results page loaded, respuesta must begin with the class and method name;
            // the next wait checks that the worker still ends.
            Assert.StartsWith("BrowserControlAuto.ThreadIteraColumnas()->", auto.respuesta);
            Assert.True(Ayudas.Espera(() => !auto.fondoTrabajador1.IsBusy));

            // The same check on BrowserControl, whose message carries its own class name.
            BrowserControl control = new BrowserControl();
            Assert.True(Ayudas.Espera(() => !control.fondoTrabajador1.IsBusy));
            control.inicializarBarra();
            control.DescargarTodoToolStripButtonClickHandler(13);
            Assert.StartsWith("BrowserControl.ThreadIteraColumnas()->", control.respuesta);
            Assert.True(Ayudas.Espera(() => !control.fondoTrabajador1.IsBusy));
        }

        [Fact]
        public void construyeIniRespuesta_recibidasEmitidasYResultado()
        {
            BrowserControl control = new BrowserControl();
            // Each row starts with an empty field, then UUID, emitter RFC and name, receptor RFC
            // and name, issue and certification dates, PAC, total, effect, an "x", status, another
            // "x" and the cancellation date. Neither "x" appears in the output, and the empty last
            // field of U1 gives an empty Fecha_Cancelacion.
            control.respuesta = "|U1|EMI1|Emisor Uno|REC1|Receptor Uno|2026-01-05|2026-01-06|PAC1|116.00|Ingreso|x|Vigente|x|\n" +
                "|U2|EMI2|Emisor Dos|REC2|Receptor Dos|2026-02-05|2026-02-06|PAC2|58.00|Egreso|x|Cancelado|x|2026-03-01\n";
            Assert.Equal("[CONECTASAT]\nTotalCFDIs=2\n" +
                "[CFDI1]\nUUID=U1\nRFC_Emisor=EMI1\nNombre_Emisor=Emisor Uno\nRFC_Receptor=REC1\nNombre_Receptor=Receptor Uno\nFecha_Emision=2026-01-05\nFecha_Certificacion=2026-01-06\nPAC_Certifico=PAC1\nTotal=116.00\nEfecto_Comprobante=Ingreso\nEstado_Comprobante=Vigente\nFecha_Cancelacion=\n" +
                "[CFDI2]\nUUID=U2\nRFC_Emisor=EMI2\nNombre_Emisor=Emisor Dos\nRFC_Receptor=REC2\nNombre_Receptor=Receptor Dos\nFecha_Emision=2026-02-05\nFecha_Certificacion=2026-02-06\nPAC_Certifico=PAC2\nTotal=58.00\nEfecto_Comprobante=Egreso\nEstado_Comprobante=Cancelado\nFecha_Cancelacion=2026-03-01\n",
                control.construyeIniRespuesta());

            // For emitted rows, an empty cancellation date is written as "N/A" instead of left
            // empty.
            control.Recibidas = false;
            control.respuesta = "|U3|EMI3|Emisor Tres|REC3|Receptor Tres|2026-04-05|2026-04-06|PAC3|10.00|Ingreso|x|Vigente|x||\n";
            Assert.Equal("[CONECTASAT]\nTotalCFDIs=1\n" +
                "[CFDI1]\nUUID=U3\nRFC_Emisor=EMI3\nNombre_Emisor=Emisor Tres\nRFC_Receptor=REC3\nNombre_Receptor=Receptor Tres\nFecha_Emision=2026-04-05\nFecha_Certificacion=2026-04-06\nPAC_Certifico=PAC3\nTotal=10.00\nEfecto_Comprobante=Ingreso\nEstado_Comprobante=Vigente\nFecha_Cancelacion=N/A\n",
                control.construyeIniRespuesta());

            // Text that holds no pipe rows gives TotalCFDIs=0 and is copied into a Resultado line.
            control.respuesta = "El usuario ha cancelado la Consulta/Descarga del portal del SAT";
            Assert.Equal("[CONECTASAT]\nTotalCFDIs=0\nResultado=El usuario ha cancelado la Consulta/Descarga del portal del SAT\n", control.construyeIniRespuesta());
        }
    }
}
