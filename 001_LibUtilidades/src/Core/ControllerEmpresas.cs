/*
 * Keeps one shared list of companies built from a single delimited string, along with the selected
 * company and a HilosMaximos value that defaults to 10. conectaDocsDigs gets that string from a
 * PrincipalLorneDor object and passes it to generaEmpresas, which Base64-decodes each record and
 * appends a DataEmpresas to the list. obtenerArrayEmps then turns the list into a display array in
 * which each run of companies sharing a group is preceded by a non-selectable header entry.
 * Callers reach the object through getSingleton, and reinicia swaps in an empty instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LibUtilidades.ObjectsData;
using LibUtilidades.LorneDorWsdl;

namespace LibUtilidades.Core
{
    public class ControllerEmpresas
    {
        private static volatile ControllerEmpresas instancia = null;
        private List<DataEmpresas> listaEmpresas = new List<DataEmpresas>();
        private DataEmpresas selected = null;
        private int hilosMaximos = 10;

        private ControllerEmpresas()
        {
        }

        public static ControllerEmpresas getSingleton()
        {
            if (instancia == null)
            {
                instancia = new ControllerEmpresas();
            }
            return instancia;
        }
        /// <summary>
        /// Only the static reference changes: this object, and any reference a caller already
        /// holds, keep their list and selection, and only later getSingleton calls return the new,
        /// empty instance.
        /// </summary>
        public void reinicia() {
            instancia = new ControllerEmpresas();
        }

        /// <summary>
        /// Results are appended to whatever the list already holds, so calling this twice on the
        /// same instance lists each company twice.
        /// </summary>
        public void conectaDocsDigs(DataControl datos)
        {
            PrincipalLorneDor client = new PrincipalLorneDor();
            string empresasEncriptadas = client.listaEmpresas(datos);
            generaEmpresas(empresasEncriptadas);
        }

        /// <summary>
        /// Expected input is records split by '|', each "id;name RFC-group", with name and
        /// "RFC-group" Base64 encoded and separated by a space. Input without ';' adds nothing; a
        /// record without a space or ';' throws. Entries are appended, never cleared.
        /// </summary>
        public void generaEmpresas(String cadena)
        {
            if (cadena.Contains(";"))
            {
                if (cadena.Contains("|"))
                {
                    String[] temp = cadena.Split('|');
                    foreach (String item in temp)
                    {
                        // Pieces without ';', such as the empty text after a trailing '|', are
                        // skipped.
                        if (item.Contains(";"))
                        {
                            String[] registro = item.Split(';');
                            // Fields after a second ';' are ignored; the bytes decoded below are
                            // read with Encoding.Default, so the text depends on the platform's
                            // default encoding.
                            String[] datosBase64 = registro[1].Split(' ');
                            String nombreEmpresa = Encoding.Default.GetString(Convert.FromBase64String(datosBase64[0]));
                            String rfcYGrupo = Encoding.Default.GetString(Convert.FromBase64String(datosBase64[1]));
                            // If the decoded text has no '-', rfc[0] is the whole text and the
                            // Replace finds nothing, so the RFC and the group are both that text.
                            String[] rfc = rfcYGrupo.Split('-');
                            // Example: decoded "ABC123-Grupo" gives RFC "ABC123" and group
                            // "Grupo".
                            listaEmpresas.Add(new DataEmpresas(registro[0], nombreEmpresa, rfc[0], rfcYGrupo.Replace(rfc[0] + "-", "")));
                        }

                    }
                }
                else
                {
                    String[] registro = cadena.Split(';');
                    String[] datosBase64 = registro[1].Split(' ');
                    String nombreEmpresa = Encoding.Default.GetString(Convert.FromBase64String(datosBase64[0]));
                    String rfcYGrupo = Encoding.Default.GetString(Convert.FromBase64String(datosBase64[1]));
                    String[] rfc = rfcYGrupo.Split('-');
                    listaEmpresas.Add(new DataEmpresas(registro[0], nombreEmpresa, rfc[0], rfcYGrupo.Replace(rfc[0] + "-", "")));
                }
            }
        }

        /// <summary>
        /// Counts changes of group between consecutive entries, not distinct groups, and sizes the
        /// array as entries plus changes. For groups A, A, B, A that is 4 + 3 = 7: header A, two
        /// entries, header B, one entry, header A, one entry. A header takes the group name as its
        /// name and the RFC of the first entry of its run. Leading entries whose group is empty get
        /// no header, since grupoActual starts empty in both passes.
        /// </summary>
        public DataEmpresas[] obtenerArrayEmps()
        {
            int cont = 0;
            int contGrupos = 0;
            String grupoActual = "";
            foreach (DataEmpresas empresa in listaEmpresas)
            {
                if (!grupoActual.Equals(empresa.GrupoEmpresa)) {
                    grupoActual = empresa.GrupoEmpresa;
                    contGrupos++;
                }
            }
            DataEmpresas[] array = new DataEmpresas[listaEmpresas.Count+ contGrupos];
            grupoActual = "";
            foreach (DataEmpresas empresa in listaEmpresas)
            {
                if (!grupoActual.Equals(empresa.GrupoEmpresa))
                {
                    grupoActual = empresa.GrupoEmpresa;
                    DataEmpresas encabezado = new DataEmpresas();
                    encabezado.NombreEmpresa = empresa.GrupoEmpresa;
                    encabezado.RfcEmpresa = empresa.RfcEmpresa;
                    encabezado.Selectable = false;
                    array[cont] = encabezado;
                    cont++;
                }
                array[cont] = empresa;
                cont++;
            }
            return array;
        }
        public DataEmpresas Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        public List<DataEmpresas> ListaEmpresas
        {
            get { return listaEmpresas; }
            set { listaEmpresas = value; }
        }

        public int HilosMaximos
        {
            get { return hilosMaximos; }
            set { hilosMaximos = value; }
        }
    }
}
