/*
 * Tests for the program's settings and its company picker. ManejoIni writes DDW.ini into the
 * folder given by XDG_CONFIG_HOME, reads it back into a DataControl, and falls back to defaults
 * for missing keys. CatalogoEmpresas renders companies as a group tree, both with and without
 * header rows, and exposes the chosen company through EmpSel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentosDigitalesDescargas.ArchivoIni;
using LibUtilidades.Core;
using LibUtilidades.ObjectsData;
using Xunit;

namespace DocumentosDigitalesDescargas.Tests
{
    public class ProgramaTests
    {
        [Fact]
        public void DDWini_seEscribeYSeLeeDeVuelta()
        {
            // ApplicationData is $XDG_CONFIG_HOME under Mono, so DDW.ini lands in a temporary folder.
            string carpeta = Ayudas.Temporal();
            // The variable is set before ManejoIni is built, so existeIni checks the new, empty
            // folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", carpeta);
            ManejoIni manejoIni = new ManejoIni();
            Assert.False(manejoIni.existeIni());

            // UtlizarDLL and VelocidadDescarga are passed as the strings "true" and "25" and read
            // back as a bool and an int.
            manejoIni.crearIni(new DataControl("127.0.0.1", "8085", "/srv/cfdi", "true", "25"));
            Assert.True(manejoIni.existeIni());
            DataControl leido = manejoIni.leerIni();
            Assert.Equal("127.0.0.1", leido.Host);
            Assert.Equal("8085", leido.Puerto);
            Assert.Equal("/srv/cfdi", leido.PathDescarga);
            Assert.True(leido.UtlizarDLL);
            Assert.Equal(25, leido.VelocidadDescarga);

            // The hand-written file has three keys only. A missing UtlizarDLL reads as false, and
            // a missing VelocidadDescarga becomes 10.
            File.WriteAllText(Path.Combine(carpeta, "DDW.ini"), "Host=servidor\nPuerto=9090\nPathDescarga=C:\\CFDI\n");
            leido = new ManejoIni().leerIni();
            Assert.Equal("servidor", leido.Host);
            Assert.False(leido.UtlizarDLL);
            Assert.Equal(10, leido.VelocidadDescarga);
        }

        [Fact]
        public void CatalogoEmpresas_muestraLosGruposYEntregaLaEmpresaElegida()
        {
            ControllerEmpresas.getSingleton().reinicia();
            ControllerEmpresas.getSingleton().conectaDocsDigs(Ayudas.Datos());
            CatalogoEmpresas catalogo = new CatalogoEmpresas();
            catalogo.ListaEmp = ControllerEmpresas.getSingleton().obtenerArrayEmps();
            catalogo.renderizaLista();

            // Group names form the root nodes and company names form the children, in list order.
            TreeView arbol = catalogo.Controls.OfType<TreeView>().Single();
            Assert.Equal(new[] {
                    "Grupo Norte: Comercializadora del Norte SA de CV, Servicios Industriales de Monterrey SA de CV",
                    "Grupo Sur: Distribuidora del Sureste SA de CV, Transportes Peninsulares SA de CV" },
                arbol.Nodes.Cast<TreeNode>().Select(n => n.Text + ": " + String.Join(", ", n.Nodes.Cast<TreeNode>().Select(h => h.Text))));

            // A list without group header rows keeps every company under its group.
            CatalogoEmpresas sinEncabezados = new CatalogoEmpresas();
            sinEncabezados.ListaEmp = ControllerEmpresas.getSingleton().ListaEmpresas.ToArray();
            sinEncabezados.renderizaLista();
            Assert.Equal(new[] { 2, 2 }, sinEncabezados.Controls.OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));

            // Choosing shows a message box; a timer closes it as a user would.
            Timer cierraMensaje = new Timer { Interval = 100 };
            cierraMensaje.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != catalogo).ToList()) f.Close(); };
            cierraMensaje.Start();
            catalogo.Show();
            // Picking a company node sets EmpSel to that company. Here it is the first company of
            // the second group, with id "3". Picking a group root clears EmpSel to null.
            arbol.SelectedNode = arbol.Nodes[1].Nodes[0];
            Assert.Equal("3", catalogo.EmpSel.IdEmpresa);
            arbol.SelectedNode = arbol.Nodes[0];
            Assert.Null(catalogo.EmpSel);
            // The timer is stopped before the form closes so that its Tick does not run again.
            cierraMensaje.Stop();
            catalogo.Close();
        }
    }
}
