namespace LibUtilidades.ServiceRefLorneDor {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LorneDorClient : System.ServiceModel.ClientBase<LibUtilidades.ServiceRefLorneDor.LorneDor>, LibUtilidades.ServiceRefLorneDor.LorneDor {
        
        public LorneDorClient() {
        }
        
        public LorneDorClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LorneDorClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LorneDorClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LorneDorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.mainResponse LibUtilidades.ServiceRefLorneDor.LorneDor.main(LibUtilidades.ServiceRefLorneDor.mainRequest request) {
            return base.Channel.main(request);
        }
        
        public void main(string[] args) {
            LibUtilidades.ServiceRefLorneDor.mainRequest inValue = new LibUtilidades.ServiceRefLorneDor.mainRequest();
            inValue.args = args;
            LibUtilidades.ServiceRefLorneDor.mainResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).main(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.polizaCFDResponse LibUtilidades.ServiceRefLorneDor.LorneDor.polizaCFD(LibUtilidades.ServiceRefLorneDor.polizaCFDRequest request) {
            return base.Channel.polizaCFD(request);
        }
        
        public string polizaCFD(string[] UUID, string sPoliza, string idEmpresa) {
            LibUtilidades.ServiceRefLorneDor.polizaCFDRequest inValue = new LibUtilidades.ServiceRefLorneDor.polizaCFDRequest();
            inValue.UUID = UUID;
            inValue.sPoliza = sPoliza;
            inValue.idEmpresa = idEmpresa;
            LibUtilidades.ServiceRefLorneDor.polizaCFDResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).polizaCFD(inValue);
            return retVal.polizaCFDReturn;
        }
        
        public string seleccionaCFDs(string usuario, string idEmpresa, string sistema) {
            return base.Channel.seleccionaCFDs(usuario, idEmpresa, sistema);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.consultaCFDsResponse LibUtilidades.ServiceRefLorneDor.LorneDor.consultaCFDs(LibUtilidades.ServiceRefLorneDor.consultaCFDsRequest request) {
            return base.Channel.consultaCFDs(request);
        }
        
        public string consultaCFDs(string[] UUID, string idEmpresa) {
            LibUtilidades.ServiceRefLorneDor.consultaCFDsRequest inValue = new LibUtilidades.ServiceRefLorneDor.consultaCFDsRequest();
            inValue.UUID = UUID;
            inValue.idEmpresa = idEmpresa;
            LibUtilidades.ServiceRefLorneDor.consultaCFDsResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).consultaCFDs(inValue);
            return retVal.consultaCFDsReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsResponse LibUtilidades.ServiceRefLorneDor.LorneDor.pideYCargaCFDs(LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsRequest request) {
            return base.Channel.pideYCargaCFDs(request);
        }
        
        public string pideYCargaCFDs(byte[] xml, byte[] pdf, bool bValida, string idEmpresa) {
            LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsRequest inValue = new LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsRequest();
            inValue.xml = xml;
            inValue.pdf = pdf;
            inValue.bValida = bValida;
            inValue.idEmpresa = idEmpresa;
            LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).pideYCargaCFDs(inValue);
            return retVal.pideYCargaCFDsReturn;
        }
        
        public string pdfCFD(string UUID, string idEmpresa) {
            return base.Channel.pdfCFD(UUID, idEmpresa);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.actualizaCtasResponse LibUtilidades.ServiceRefLorneDor.LorneDor.actualizaCtas(LibUtilidades.ServiceRefLorneDor.actualizaCtasRequest request) {
            return base.Channel.actualizaCtas(request);
        }
        
        public string actualizaCtas(string[] nombre, string[] cuenta, string idEmpresa) {
            LibUtilidades.ServiceRefLorneDor.actualizaCtasRequest inValue = new LibUtilidades.ServiceRefLorneDor.actualizaCtasRequest();
            inValue.nombre = nombre;
            inValue.cuenta = cuenta;
            inValue.idEmpresa = idEmpresa;
            LibUtilidades.ServiceRefLorneDor.actualizaCtasResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).actualizaCtas(inValue);
            return retVal.actualizaCtasReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDResponse LibUtilidades.ServiceRefLorneDor.LorneDor.borrarPolizaCFD(LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDRequest request) {
            return base.Channel.borrarPolizaCFD(request);
        }
        
        public string borrarPolizaCFD(string[] UUID, string sPoliza, string idEmpresa) {
            LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDRequest inValue = new LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDRequest();
            inValue.UUID = UUID;
            inValue.sPoliza = sPoliza;
            inValue.idEmpresa = idEmpresa;
            LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).borrarPolizaCFD(inValue);
            return retVal.borrarPolizaCFDReturn;
        }
        
        public string listaEmpresas() {
            return base.Channel.listaEmpresas();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.cargaCFDResponse LibUtilidades.ServiceRefLorneDor.LorneDor.cargaCFD(LibUtilidades.ServiceRefLorneDor.cargaCFDRequest request) {
            return base.Channel.cargaCFD(request);
        }
        
        public string cargaCFD(byte[] xml, byte[] pdf, bool bValida, string idEmpresa) {
            LibUtilidades.ServiceRefLorneDor.cargaCFDRequest inValue = new LibUtilidades.ServiceRefLorneDor.cargaCFDRequest();
            inValue.xml = xml;
            inValue.pdf = pdf;
            inValue.bValida = bValida;
            inValue.idEmpresa = idEmpresa;
            LibUtilidades.ServiceRefLorneDor.cargaCFDResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).cargaCFD(inValue);
            return retVal.cargaCFDReturn;
        }
        
        public string buscaCFDI(string usuario, string pass, string idEmpresa, string sUUID) {
            return base.Channel.buscaCFDI(usuario, pass, idEmpresa, sUUID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioResponse LibUtilidades.ServiceRefLorneDor.LorneDor.sincronizaBuzonTributario(LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioRequest request) {
            return base.Channel.sincronizaBuzonTributario(request);
        }
        
        public string sincronizaBuzonTributario(string usuario, bool emitidoRecibido, string strDatos, byte[] dFile, string idEmpresa, string dExt3, string dExt4) {
            LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioRequest inValue = new LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioRequest();
            inValue.usuario = usuario;
            inValue.emitidoRecibido = emitidoRecibido;
            inValue.strDatos = strDatos;
            inValue.dFile = dFile;
            inValue.idEmpresa = idEmpresa;
            inValue.dExt3 = dExt3;
            inValue.dExt4 = dExt4;
            LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioResponse retVal = ((LibUtilidades.ServiceRefLorneDor.LorneDor)(this)).sincronizaBuzonTributario(inValue);
            return retVal.sincronizaBuzonTributarioReturn;
        }
    }
}
