using System.ServiceModel;
using System;
using System.Xml.Serialization;
using LibUtilidades.ExportacionMasiva;

namespace LibUtilidades{
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class RESPUESTA {
		
		private GENERAL gENERALField;
		
		private DOCUMENTO[] dOCUMENTOSField;
		
		private string versionC2kTareasField;
		
		private string versionJavaField;

        private RESPUESTADATA dATAField;

        /// <remarks/>
        public GENERAL GENERAL {
			get {
				return this.gENERALField;
			}
			set {
				this.gENERALField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("DOCUMENTO", IsNullable=false)]
		public DOCUMENTO[] DOCUMENTOS {
			get {
				return this.dOCUMENTOSField;
			}
			set {
				this.dOCUMENTOSField = value;
			}
		}

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RESPUESTADATA DATA
        {
            get
            {
                return this.dATAField;
            }
            set
            {
                this.dATAField = value;
            }
        }
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string versionC2kTareas {
			get {
				return this.versionC2kTareasField;
			}
			set {
				this.versionC2kTareasField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string versionJava {
			get {
				return this.versionJavaField;
			}
			set {
				this.versionJavaField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class GENERAL {
		
		private ERROR eRRORField;
		
		private string aLERTAField;
		
		/// <remarks/>
		public ERROR ERROR {
			get {
				return this.eRRORField;
			}
			set {
				this.eRRORField = value;
			}
		}
		
		/// <remarks/>
		public string ALERTA {
			get {
				return this.aLERTAField;
			}
			set {
				this.aLERTAField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class ERROR {
		
		private ERRORProceso procesoField;
		
		private int numeroField;
		
		private ERRORAyuda ayudaField;
		
		private string valueField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ERRORProceso proceso {
			get {
				return this.procesoField;
			}
			set {
				this.procesoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int numero {
			get {
				return this.numeroField;
			}
			set {
				this.numeroField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ERRORAyuda ayuda {
			get {
				return this.ayudaField;
			}
			set {
				this.ayudaField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]

	public class DOCUMENTO {

        public DOCUMENTO()
        {
            this.congelarField = false;
        }
		
		private DATOS dATOSField;
		
		private ERROR eRRORField;
		
		private string aLERTAField;
		
		private string referenciaField;
		
		private int numeroField;
		
		private bool congelarField;
		
		/// <remarks/>
		public DATOS DATOS {
			get {
				return this.dATOSField;
			}
			set {
				this.dATOSField = value;
			}
		}
		
		/// <remarks/>
		public ERROR ERROR {
			get {
				return this.eRRORField;
			}
			set {
				this.eRRORField = value;
			}
		}
		
		/// <remarks/>
		public string ALERTA {
			get {
				return this.aLERTAField;
			}
			set {
				this.aLERTAField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string referencia {
			get {
				return this.referenciaField;
			}
			set {
				this.referenciaField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int numero {
			get {
				return this.numeroField;
			}
			set {
				this.numeroField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool congelar {
			get {
				return this.congelarField;
			}
			set {
				this.congelarField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	public class DATOS {
		
		private DATOSUuid uuidField;
		
		private bool uuidFieldSpecified;
		
		private string nombreFinalField;
		
		private DATOSFechaTimbrado fechaTimbradoField;
		
		private bool fechaTimbradoFieldSpecified;
		
		private string cadenaCFDIField;
		
		private string cadenaPACField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public DATOSUuid uuid {
			get {
				return this.uuidField;
			}
			set {
				this.uuidField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool uuidSpecified {
			get {
				return this.uuidFieldSpecified;
			}
			set {
				this.uuidFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string nombreFinal {
			get {
				return this.nombreFinalField;
			}
			set {
				this.nombreFinalField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public DATOSFechaTimbrado fechaTimbrado {
			get {
				return this.fechaTimbradoField;
			}
			set {
				this.fechaTimbradoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool fechaTimbradoSpecified {
			get {
				return this.fechaTimbradoFieldSpecified;
			}
			set {
				this.fechaTimbradoFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string cadenaCFDI {
			get {
				return this.cadenaCFDIField;
			}
			set {
				this.cadenaCFDIField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string cadenaPAC {
			get {
				return this.cadenaPACField;
			}
			set {
				this.cadenaPACField = value;
			}
		}
	}

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class RESPUESTADATA {

        private string saldoField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Saldo {
            get {
                return this.saldoField;
            }
            set {
                this.saldoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class DOCUMENTOS
    {

        private DOCUMENTO[] dOCUMENTOField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DOCUMENTO")]
        public DOCUMENTO[] DOCUMENTO
        {
            get
            {
                return this.dOCUMENTOField;
            }
            set
            {
                this.dOCUMENTOField = value;
            }
        }
    }
}
