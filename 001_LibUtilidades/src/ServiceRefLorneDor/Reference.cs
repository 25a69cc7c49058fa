namespace LibUtilidades.ServiceRefLorneDor {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    /// <summary>
    /// Parámetros utilizados en el método main
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="main", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class mainRequest {
        /// <summary>
        /// Elemento args en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("args")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string[] args;
        
        public mainRequest() {
        }
        
        public mainRequest(string[] args) {
            this.args = args;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor NULL, procedente del método main
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="mainResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class mainResponse {
        
        public mainResponse() {
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método polizaCFD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="polizaCFD", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class polizaCFDRequest {
        /// <summary>
        /// Elemento UUID en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UUID")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string[] UUID;
        
        /// <summary>
        /// Elemento sPoliza en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public string sPoliza;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=2)]
        public string idEmpresa;
        
        public polizaCFDRequest() {
        }
        
        public polizaCFDRequest(string[] UUID, string sPoliza, string idEmpresa) {
            this.UUID = UUID;
            this.sPoliza = sPoliza;
            this.idEmpresa = idEmpresa;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método polizaCFD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="polizaCFDResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class polizaCFDResponse {
        
        /// <summary>
        /// Elemento polizaCFDReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string polizaCFDReturn;
        
        public polizaCFDResponse() {
        }
        
        public polizaCFDResponse(string polizaCFDReturn) {
            this.polizaCFDReturn = polizaCFDReturn;
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método consultaCFDs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="consultaCFDs", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class consultaCFDsRequest {
        /// <summary>
        /// Elemento UUID en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UUID")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string[] UUID;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public string idEmpresa;
        
        public consultaCFDsRequest() {
        }
        
        public consultaCFDsRequest(string[] UUID, string idEmpresa) {
            this.UUID = UUID;
            this.idEmpresa = idEmpresa;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método consultaCFDs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="consultaCFDsResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class consultaCFDsResponse {
        
        /// <summary>
        /// Elemento consultaCFDsReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string consultaCFDsReturn;
        
        public consultaCFDsResponse() {
        }
        
        public consultaCFDsResponse(string consultaCFDsReturn) {
            this.consultaCFDsReturn = consultaCFDsReturn;
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método pideYCargaCFDs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="pideYCargaCFDs", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class pideYCargaCFDsRequest {
        /// <summary>
        /// Elemento xml en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public byte[] xml;
        
        /// <summary>
        /// Elemento pdf en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public byte[] pdf;
        
        /// <summary>
        /// Elemento bValida en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=2)]
        public bool bValida;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=3)]
        public string idEmpresa;
        
        public pideYCargaCFDsRequest() {
        }
        
        public pideYCargaCFDsRequest(byte[] xml, byte[] pdf, bool bValida, string idEmpresa) {
            this.xml = xml;
            this.pdf = pdf;
            this.bValida = bValida;
            this.idEmpresa = idEmpresa;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método pideYCargaCFDs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="pideYCargaCFDsResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class pideYCargaCFDsResponse {
        
        /// <summary>
        /// Elemento pideYCargaCFDsReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string pideYCargaCFDsReturn;
        
        public pideYCargaCFDsResponse() {
        }
        
        public pideYCargaCFDsResponse(string pideYCargaCFDsReturn) {
            this.pideYCargaCFDsReturn = pideYCargaCFDsReturn;
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método actualizaCtas
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="actualizaCtas", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class actualizaCtasRequest {
        /// <summary>
        /// Elemento nombre en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("nombre")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string[] nombre;
        
        /// <summary>
        /// Elemento cuenta en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cuenta")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public string[] cuenta;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=2)]
        public string idEmpresa;
        
        public actualizaCtasRequest() {
        }
        
        public actualizaCtasRequest(string[] nombre, string[] cuenta, string idEmpresa) {
            this.nombre = nombre;
            this.cuenta = cuenta;
            this.idEmpresa = idEmpresa;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método actualizaCtas
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="actualizaCtasResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class actualizaCtasResponse {
        
        /// <summary>
        /// Elemento actualizaCtasReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string actualizaCtasReturn;
        
        public actualizaCtasResponse() {
        }
        
        public actualizaCtasResponse(string actualizaCtasReturn) {
            this.actualizaCtasReturn = actualizaCtasReturn;
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método borrarPolizaCFD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="borrarPolizaCFD", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class borrarPolizaCFDRequest {
        /// <summary>
        /// Elemento UUID en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UUID")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string[] UUID;
        
        /// <summary>
        /// Elemento sPoliza en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public string sPoliza;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=2)]
        public string idEmpresa;
        
        public borrarPolizaCFDRequest() {
        }
        
        public borrarPolizaCFDRequest(string[] UUID, string sPoliza, string idEmpresa) {
            this.UUID = UUID;
            this.sPoliza = sPoliza;
            this.idEmpresa = idEmpresa;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método borrarPolizaCFD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="borrarPolizaCFDResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class borrarPolizaCFDResponse {
        
        /// <summary>
        /// Elemento borrarPolizaCFDReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string borrarPolizaCFDReturn;
        
        public borrarPolizaCFDResponse() {
        }
        
        public borrarPolizaCFDResponse(string borrarPolizaCFDReturn) {
            this.borrarPolizaCFDReturn = borrarPolizaCFDReturn;
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método cargaCFD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cargaCFD", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class cargaCFDRequest {
        /// <summary>
        /// Elemento xml en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public byte[] xml;
        
        /// <summary>
        /// Elemento pdf en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public byte[] pdf;
        
        /// <summary>
        /// Elemento bValida en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=2)]
        public bool bValida;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=3)]
        public string idEmpresa;
        
        public cargaCFDRequest() {
        }
        
        public cargaCFDRequest(byte[] xml, byte[] pdf, bool bValida, string idEmpresa) {
            this.xml = xml;
            this.pdf = pdf;
            this.bValida = bValida;
            this.idEmpresa = idEmpresa;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método cargaCFD
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cargaCFDResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class cargaCFDResponse {
        
        /// <summary>
        /// Elemento cargaCFDReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string cargaCFDReturn;
        
        public cargaCFDResponse() {
        }
        
        public cargaCFDResponse(string cargaCFDReturn) {
            this.cargaCFDReturn = cargaCFDReturn;
        }
    }
    
    /// <summary>
    /// Parámetros utilizados en el método sincronizaBuzonTributario
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sincronizaBuzonTributario", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class sincronizaBuzonTributarioRequest {
        /// <summary>
        /// Elemento usuario en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string usuario;
        
        /// <summary>
        /// Elemento emitidoRecibido en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=1)]
        public bool emitidoRecibido;
        
        /// <summary>
        /// Elemento strDatos en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=2)]
        public string strDatos;
        
        /// <summary>
        /// Elemento dFile en el espacio de nombres http://wsdl
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=3)]
        public byte[] dFile;
        
        /// <summary>
        /// Elemento idEmpresa en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=4)]
        public string idEmpresa;
        
        /// <summary>
        /// Elemento dExt3 en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=5)]
        public string dExt3;
        
        /// <summary>
        /// Elemento dExt4 en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=6)]
        public string dExt4;
        
        public sincronizaBuzonTributarioRequest() {
        }
        
        public sincronizaBuzonTributarioRequest(string usuario, bool emitidoRecibido, string strDatos, byte[] dFile, string idEmpresa, string dExt3, string dExt4) {
            this.usuario = usuario;
            this.emitidoRecibido = emitidoRecibido;
            this.strDatos = strDatos;
            this.dFile = dFile;
            this.idEmpresa = idEmpresa;
            this.dExt3 = dExt3;
            this.dExt4 = dExt4;
        }
    }
    
    /// <summary>
    /// Cuerpo de mensaje, con valor String, procedente del método sincronizaBuzonTributario
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sincronizaBuzonTributarioResponse", WrapperNamespace="http://wsdl", IsWrapped=true)]
    public partial class sincronizaBuzonTributarioResponse {
        
        /// <summary>
        /// Elemento sincronizaBuzonTributarioReturn en el espacio de nombres http://wsdl
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl", Order=0)]
        public string sincronizaBuzonTributarioReturn;
        
        public sincronizaBuzonTributarioResponse() {
        }
        
        public sincronizaBuzonTributarioResponse(string sincronizaBuzonTributarioReturn) {
            this.sincronizaBuzonTributarioReturn = sincronizaBuzonTributarioReturn;
        }
    }
}
