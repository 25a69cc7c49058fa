/*
 * Holds one company's id, name, RFC and group, plus a Selectable flag that starts true. ToString
 * returns only the name, so anything that shows the object as text shows the company name.
 */
using System;

namespace LibUtilidades.ObjectsData {
    public class DataEmpresas {
        private String nombreEmpresa;
        private String rfcEmpresa;
        private String grupoEmpresa;
        private String idEmpresa;
        private bool selectable = true;

        public bool Selectable {
            get { return selectable; }
            set { selectable = value; }
        }

        public DataEmpresas() { }

        /// <summary>
        /// Fills all four text fields; Selectable keeps its default of true.
        /// </summary>
        public DataEmpresas(String idEmpresa, String nombreEmpresa, String rfcEmpresa, String grupoEmpresa) {
            this.IdEmpresa = idEmpresa;
            this.NombreEmpresa = nombreEmpresa;
            this.rfcEmpresa = rfcEmpresa;
            this.grupoEmpresa = grupoEmpresa;
        }

        public String GrupoEmpresa {
            get { return grupoEmpresa; }
            set { grupoEmpresa = value; }
        }

        public String RfcEmpresa {
            get { return rfcEmpresa; }
            set { rfcEmpresa = value; }
        }

        public String NombreEmpresa {
            get { return nombreEmpresa; }
            set { nombreEmpresa = value; }
        }

        public String IdEmpresa {
            get { return idEmpresa; }
            set { idEmpresa = value; }
        }

        /// <summary>
        /// Returns null when no name was set.
        /// </summary>
        public override string ToString() {
            return nombreEmpresa;
        }
    }
}
