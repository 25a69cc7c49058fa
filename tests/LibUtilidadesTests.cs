/*
 * Tests that drive the LibUtilidades library against a test server whose files live under
 * Ayudas.CarpetaServidor. They cover XML serialization round trips, loading companies into the
 * ControllerEmpresas singleton, login, sending CFDI files, a failed connection, bulk import
 * through RecursiveFileSearch with the ManagerControlImport counters and the import log, and
 * rescans of a mailbox folder. The singleton is shared between tests, so each test calls reinicia
 * before loading companies, and SeleccionaNorte sets the selected company and the worker count
 * before any import. The server store under almacen/1 keeps files between runs, so tests name
 * every CFDI by a new GUID.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LibUtilidades;
using LibUtilidades.Core;
using LibUtilidades.ExportacionMasiva;
using LibUtilidades.LorneDorWsdl;
using LibUtilidades.ObjectsData;
using LibUtilidades.Serializacion;
using Xunit;

namespace DocumentosDigitalesDescargas.Tests
{
    public class LibUtilidadesTests
    {
        [Fact]
        public void SerializacionXML_respuestaDeIdaYVuelta()
        {
            // The response fills all four sections, and Value holds &, < and >, so every
            // serializer below must escape these characters and every reader must restore them.
            RESPUESTA respuesta = new RESPUESTA();
            respuesta.GENERAL = new GENERAL { ALERTA = "aviso" };
            respuesta.DATA = new RESPUESTADATA { Saldo = "5", Value = "Comercializadora & Cía <Norte>" };
            respuesta.DOCUMENTOS = new[] { new DOCUMENTO { referencia = "A1B2", numero = 3 } };
            // Writing to a file first gives the file-based reader its input.
            string archivo = Path.Combine(Ayudas.Temporal(), "respuesta.xml");
            SerializacionXML.XmlSerializar(respuesta, archivo);

            // The same object is read back through four serializer and reader pairs: the file, the
            // XmlSerializar11 string, XmlSerializar2 through ToString, and the bytes of
            // XmlSerializar1 as a stream. The loop requires all four to give equal fields.
            RESPUESTA[] leidas = {
                SerializacionXML.XmlDeserializar<RESPUESTA>(new FileInfo(archivo)),
                SerializacionXML.XmlDeserializarStringXml<RESPUESTA>(SerializacionXML.XmlSerializar11(respuesta)),
                SerializacionXML.XmlDeserializarStringXml<RESPUESTA>(SerializacionXML.XmlSerializar2(respuesta).ToString()),
                SerializacionXML.XmlDeserializar<RESPUESTA>(new MemoryStream(SerializacionXML.XmlSerializar1(respuesta).ToArray())) };
            foreach (RESPUESTA leida in leidas)
            {
                Assert.Equal("aviso", leida.GENERAL.ALERTA);
                Assert.Equal("Comercializadora & Cía <Norte>", leida.DATA.Value);
                Assert.Equal("5", leida.DATA.Saldo);
                Assert.Equal("A1B2", leida.DOCUMENTOS.Single().referencia);
                Assert.Equal(3, leida.DOCUMENTOS.Single().numero);
            }
        }

        [Fact]
        public void ControllerEmpresas_cargaLasEmpresasDelServidorBajoSusGrupos()
        {
            // reinicia clears companies left by earlier tests, so the list holds only what
            // conectaDocsDigs loads from the server.
            ControllerEmpresas.getSingleton().reinicia();
            ControllerEmpresas.getSingleton().conectaDocsDigs(Ayudas.Datos());
            DataEmpresas[] lista = ControllerEmpresas.getSingleton().obtenerArrayEmps();

            // The expected list comes from the server's empresas.txt. Blank lines are dropped,
            // lines are grouped by their fourth field, and each group is preceded by a header
            // "-|group". For example, "1|A|R1|G" and "2|B|R2|G" give "-|G", "1|A|R1|G",
            // "2|B|R2|G". GroupBy keeps groups in first-seen order and lines in file order.
            string[] esperado = File.ReadAllLines(Path.Combine(Ayudas.CarpetaServidor, "empresas.txt")).Where(l => l.Length > 0)
                .GroupBy(l => l.Split('|')[3]).SelectMany(g => new[] { "-|" + g.Key }.Concat(g)).ToArray();
            // Selectable rows are rebuilt in the file's field order. Non-selectable rows are group
            // headers, so their NombreEmpresa must carry the group name.
            Assert.Equal(esperado, lista.Select(e => e.Selectable
                ? e.IdEmpresa + "|" + e.NombreEmpresa + "|" + e.RfcEmpresa + "|" + e.GrupoEmpresa
                : "-|" + e.NombreEmpresa));
        }

        [Fact]
        public void validaUsuario_daElNombreYLasEmpresasOElError()
        {
            RespLogin correcto = new PrincipalLorneDor().validaUsuario(Ayudas.Datos(), "Clave2026", true, 7);
            Assert.Equal("", correcto.Error);
            Assert.Equal("Maria Lopez Hernandez", correcto.NombreUsuario);
            // The login's CadenaEmpresas string is parsed by generaEmpresas. The reset ensures
            // that ListaEmpresas holds exactly these four companies, in this order.
            ControllerEmpresas.getSingleton().reinicia();
            ControllerEmpresas.getSingleton().generaEmpresas(correcto.CadenaEmpresas);
            Assert.Equal(new[] { "CNO010101AB1", "SIM020202CD2", "DSU030303EF3", "TPE040404GH4" },
                ControllerEmpresas.getSingleton().ListaEmpresas.Select(e => e.RfcEmpresa));

            // With a wrong password, Error carries the server's message and NombreUsuario stays
            // null.
            RespLogin incorrecto = new PrincipalLorneDor().validaUsuario(Ayudas.Datos(), "otra", true, 7);
            Assert.Equal("Error: Usuario o contraseña incorrectos", incorrecto.Error);
            Assert.Null(incorrecto.NombreUsuario);
        }

        [Fact]
        public void enviaXMLyPDF_nuevoRepetidoYSinUuid()
        {
            PrincipalLorneDor cliente = new PrincipalLorneDor();
            // A fresh uppercase GUID makes the first send new even though the server store keeps
            // files from earlier runs.
            string uuid = Guid.NewGuid().ToString().ToUpper();
            byte[] cfdi = Encoding.UTF8.GetBytes(Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", uuid));

            // The server stores the XML as almacen/1/UUID.xml, where "1" is the last argument. The
            // reply echoes the UUID, and both the error and the saldo are empty.
            ObjResponse nuevo = cliente.enviaXMLyPDF(Ayudas.Datos(), cfdi, null, false, "1");
            Assert.Equal("", nuevo.getMsjError());
            Assert.Equal(uuid, nuevo.getData());
            Assert.Equal("", nuevo.getSaldo());
            Assert.True(File.Exists(Path.Combine(Ayudas.CarpetaServidor, "almacen", "1", uuid + ".xml")));

            // A second send of the same bytes is reported through getSaldo, not through the error
            // field.
            ObjResponse repetido = cliente.enviaXMLyPDF(Ayudas.Datos(), cfdi, null, false, "1");
            Assert.NotEqual("", repetido.getSaldo());

            ObjResponse sinUuid = cliente.enviaXMLyPDF(Ayudas.Datos(), Encoding.UTF8.GetBytes("<Comprobante Rfc=\"CNO010101AB1\"/>"), null, false, "1");
            Assert.Equal("El XML no es un CFDI timbrado: no tiene UUID", sinUuid.getMsjError());
        }

        [Fact]
        public void PrincipalLorneDor_sinServidorAvisaQueNoSeConecto()
        {
            // Nothing listens on the port from PuertoLibre, so the call must fail.
            // Assert.Throws<Exception> matches only the exact Exception type, so the failure must
            // be wrapped in a plain Exception carrying this prefix.
            Exception ex = Assert.Throws<Exception>(() => new PrincipalLorneDor().listaEmpresas(new DataControl("127.0.0.1", Ayudas.PuertoLibre().ToString())));
            Assert.StartsWith("Error al conectarse con el Servidor, detalle tecnico: ", ex.Message);
        }

        /// <summary>
        /// Import tests call this first so that RecursiveFileSearch works for the company with
        /// RfcNorte. First throws if the server list lacks that company.
        /// </summary>
        private static DataEmpresas SeleccionaNorte()
        {
            ControllerEmpresas.getSingleton().reinicia();
            ControllerEmpresas.getSingleton().conectaDocsDigs(Ayudas.Datos());
            DataEmpresas norte = ControllerEmpresas.getSingleton().ListaEmpresas.First(e => e.RfcEmpresa == Ayudas.RfcNorte);
            ControllerEmpresas.getSingleton().Selected = norte;
            // One worker: Debian's Mono crashes now and then when several LorneDor clients
            // generate their serializers at once (see the README).
            ControllerEmpresas.getSingleton().HilosMaximos = 1;
            return norte;
        }

        [Fact]
        public void ImportacionMasiva_enviaLosCfdiDeLaEmpresaYCopiaLosFallidosSoloConCopia()
        {
            SeleccionaNorte();
            string carpeta = Ayudas.Temporal();
            // nuevo is new and sits at the top level, enSubcarpeta sits two folders down, and
            // existente is sent before the import.
            string nuevo = Guid.NewGuid().ToString().ToUpper(), enSubcarpeta = Guid.NewGuid().ToString().ToUpper(), existente = Guid.NewGuid().ToString().ToUpper();
            Directory.CreateDirectory(Path.Combine(carpeta, "2026", "enero"));
            Directory.CreateDirectory(Path.Combine(carpeta, "Bitacora de Importacion"));
            File.WriteAllText(Path.Combine(carpeta, "nuevo.xml"), Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", nuevo));
            // The upper-case extension and the swapped issuer and receiver still make this file
            // one of the company's CFDI, and it is found in the nested folder.
            File.WriteAllText(Path.Combine(carpeta, "2026", "enero", "sub.XML"), Ayudas.Cfdi("XAXX010101000", Ayudas.RfcNorte, enSubcarpeta));
            File.WriteAllText(Path.Combine(carpeta, "existente.xml"), Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", existente));
            File.WriteAllText(Path.Combine(carpeta, "otra.xml"), Ayudas.Cfdi("DSU030303EF3", "XAXX010101000", Guid.NewGuid().ToString()));
            // The unclosed tag makes the server answer "El archivo no es un XML".
            File.WriteAllText(Path.Combine(carpeta, "roto.xml"), "<cfdi:Comprobante Rfc=\"CNO010101AB1\"");
            File.WriteAllBytes(Path.Combine(carpeta, nuevo.ToLower() + ".pdf"), Encoding.ASCII.GetBytes("%PDF-1.4 factura"));
            File.WriteAllText(Path.Combine(carpeta, "notas.txt"), "no se envia");
            File.WriteAllText(Path.Combine(carpeta, "Bitacora de Importacion", "anterior.xml"), Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", Guid.NewGuid().ToString()));
            // Sending existente here makes the import report it as already on the server.
            new PrincipalLorneDor().enviaXMLyPDF(Ayudas.Datos(), Encoding.UTF8.GetBytes(Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", existente)), null, false, "1");

            RecursiveFileSearch busqueda = new RecursiveFileSearch(new Form());
            busqueda.Datos = Ayudas.Datos();
            busqueda.Copia = true;
            string bitacora = Ayudas.Importa(busqueda, carpeta);

            // CountImportadas is 2 even though three files get success lines below.
            Assert.Equal(6, ManagerControlImport.getSingleton().CountEncontrado);
            Assert.Equal(2, ManagerControlImport.getSingleton().CountImportadas);
            Assert.Equal(1, ManagerControlImport.getSingleton().CountImportadasYaExistian);
            Assert.Contains("INFO - Importado con exito: " + Path.Combine(carpeta, "nuevo.xml") + " Servidor Respondio-> " + nuevo, bitacora);
            Assert.Contains("INFO - Importado con exito: " + Path.Combine(carpeta, "2026", "enero", "sub.XML"), bitacora);
            Assert.Contains("INFO - Importado con exito: " + Path.Combine(carpeta, nuevo.ToLower() + ".pdf"), bitacora);
            Assert.Contains("INFO - Ya existia en el Servidor: " + Path.Combine(carpeta, "existente.xml"), bitacora);
            Assert.Contains("INFO - No es un CFDI de esta Empresa: " + Path.Combine(carpeta, "otra.xml"), bitacora);
            Assert.Contains("INFO - Error al importar el archivo: " + Path.Combine(carpeta, "roto.xml") + " Servidor Respondio-> El archivo no es un XML", bitacora);
            Assert.DoesNotContain("anterior.xml", bitacora);
            string almacen = Path.Combine(Ayudas.CarpetaServidor, "almacen", "1");
            Assert.Equal("%PDF-1.4 factura", File.ReadAllText(Path.Combine(almacen, nuevo + ".pdf")));
            // The stored XML equals the source with every newline removed.
            Assert.Equal(Ayudas.Cfdi("XAXX010101000", Ayudas.RfcNorte, enSubcarpeta).Replace("\n", ""), File.ReadAllText(Path.Combine(almacen, enSubcarpeta + ".xml")));
            // With Copia set, a failed file is copied into the log folder, and the copy gains a
            // trailing newline.
            Assert.Equal(File.ReadAllText(Path.Combine(carpeta, "roto.xml")) + "\n", File.ReadAllText(Path.Combine(carpeta, "Bitacora de Importacion", "roto.xml")));
            // otra.xml belongs to another company, so it is skipped rather than failed and no copy
            // is made.
            Assert.False(File.Exists(Path.Combine(carpeta, "Bitacora de Importacion", "otra.xml")));

            // Without "Hacer una copia" the same failures leave no copy; the one worker reused from the
            // run above takes every file in turn.
            string otraCarpeta = Ayudas.Temporal();
            for (int i = 0; i < 12; i++)
                File.WriteAllText(Path.Combine(otraCarpeta, "roto" + i + ".xml"), "<cfdi:Comprobante Rfc=\"CNO010101AB1\"");
            string otraBitacora = null;
            // The second import runs on its own STA thread, the apartment Windows Forms expects.
            // Join with a 60-second limit turns a stalled single worker into a test failure, and
            // IsBackground keeps a stuck thread from holding the process open.
            Thread importacion = new Thread(() =>
            {
                // This reassigns the captured busqueda, so the first search object is no longer
                // used.
                busqueda = new RecursiveFileSearch(new Form());
                busqueda.Datos = Ayudas.Datos();
                busqueda.Copia = false;
                otraBitacora = Ayudas.Importa(busqueda, otraCarpeta);
            }) { IsBackground = true };
            importacion.SetApartmentState(ApartmentState.STA);
            importacion.Start();
            Assert.True(importacion.Join(TimeSpan.FromSeconds(60)), "La importacion con un solo hilo no termino");
            // All twelve files must be logged as failures and none copied, since Copia is false.
            for (int i = 0; i < 12; i++)
            {
                Assert.Contains("Error al importar el archivo: " + Path.Combine(otraCarpeta, "roto" + i + ".xml"), otraBitacora);
                Assert.False(File.Exists(Path.Combine(otraCarpeta, "Bitacora de Importacion", "roto" + i + ".xml")));
            }
        }

        [Fact]
        public void ImportarXMLs_alCerrarseAvisaASusSuscriptores()
        {
            ImportarXMLs importar = new ImportarXMLs();
            bool cerrando = false, cerrada = false;
            importar.FormClosing += (s, e) => cerrando = true;
            importar.FormClosed += (s, e) => cerrada = true;
            importar.Show();
            // Close on a form opened with Show raises FormClosing, then FormClosed, and disposes
            // the form.
            importar.Close();
            Assert.True(cerrando, "FormClosing");
            Assert.True(cerrada, "FormClosed");
            Assert.True(importar.IsDisposed);
        }

        [Fact]
        public void SincronizacionBuzon_enviaLosArchivosConUuidYRevisaSoloLosNuevos()
        {
            SeleccionaNorte();
            string carpeta = Ayudas.Temporal();
            string primero = Guid.NewGuid().ToString().ToUpper(), segundo = Guid.NewGuid().ToString().ToUpper(), tercero = Guid.NewGuid().ToString().ToUpper();
            File.WriteAllText(Path.Combine(carpeta, primero + ".xml"), Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", primero));
            File.WriteAllText(Path.Combine(carpeta, "factura.xml"), Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", Guid.NewGuid().ToString()));

            RecursiveFileSearch busqueda = new RecursiveFileSearch(new Form());
            busqueda.Datos = Ayudas.Datos();
            busqueda.Registra = false;
            // The log is opened here because iniciarEnPath is called directly instead of through
            // Ayudas.Importa, and CierraBitacora later reads the log back.
            ManagerBitacora.getSingleton().inicializa(Path.Combine(carpeta, "Bitacora de Importacion"), "BitImportacion");
            busqueda.iniciarEnPath(carpeta, false, Ayudas.RfcNorte);
            // EsperaHilos waits for the workers, so each rescan sees only files added after the
            // previous pass finished.
            Ayudas.EsperaHilos();
            File.WriteAllBytes(Path.Combine(carpeta, segundo + ".pdf"), Encoding.ASCII.GetBytes("%PDF-1.4 segundo"));
            busqueda.revisarDeNuevo();
            Ayudas.EsperaHilos();
            File.WriteAllText(Path.Combine(carpeta, tercero + ".xml"), Ayudas.Cfdi(Ayudas.RfcNorte, "XAXX010101000", tercero));
            busqueda.revisarDeNuevo();
            Ayudas.EsperaHilos();
            string bitacora = Ayudas.CierraBitacora();

            // There are four files found in total: primero, factura, segundo and tercero, each
            // counted once across the three passes.
            Assert.Equal(4, ManagerControlImport.getSingleton().CountEncontrado);
            Assert.Contains("Error al importar el archivo: " + Path.Combine(carpeta, "factura.xml") + " Servidor Respondio-> El XML que se intenta enviar no tiene como nombre el UUID, no se podra enviar.", bitacora);
            // Each UUID appears on exactly one log line, so a rescan does not resend files that
            // were already handled.
            foreach (string uuid in new[] { primero, segundo, tercero })
                Assert.Single(bitacora.Split('\n'), l => l.Contains(uuid));
            string buzon = Path.Combine(Ayudas.CarpetaServidor, "almacen", "1", "buzon");
            // The mailbox copy equals the source lines joined with no separator.
            Assert.Equal(File.ReadAllLines(Path.Combine(carpeta, primero + ".xml")).Aggregate((a, b) => a + b), File.ReadAllText(Path.Combine(buzon, primero + ".xml")));
            Assert.Equal("%PDF-1.4 segundo", File.ReadAllText(Path.Combine(buzon, segundo + ".pdf")));
            Assert.True(File.Exists(Path.Combine(buzon, tercero + ".xml")));
        }
    }
}
