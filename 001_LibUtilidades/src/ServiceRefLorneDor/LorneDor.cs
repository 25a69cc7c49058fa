namespace LibUtilidades.ServiceRefLorneDor {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://wsdl", ConfigurationName="ServiceRefLorneDor.LorneDor")]
    public interface LorneDor {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LibUtilidades.ServiceRefLorneDor.mainResponse main(LibUtilidades.ServiceRefLorneDor.mainRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="polizaCFDReturn")]
        LibUtilidades.ServiceRefLorneDor.polizaCFDResponse polizaCFD(LibUtilidades.ServiceRefLorneDor.polizaCFDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="seleccionaCFDsReturn")]
        string seleccionaCFDs(string usuario, string idEmpresa, string sistema);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="consultaCFDsReturn")]
        LibUtilidades.ServiceRefLorneDor.consultaCFDsResponse consultaCFDs(LibUtilidades.ServiceRefLorneDor.consultaCFDsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pideYCargaCFDsReturn")]
        LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsResponse pideYCargaCFDs(LibUtilidades.ServiceRefLorneDor.pideYCargaCFDsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="pdfCFDReturn")]
        string pdfCFD(string UUID, string idEmpresa);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="actualizaCtasReturn")]
        LibUtilidades.ServiceRefLorneDor.actualizaCtasResponse actualizaCtas(LibUtilidades.ServiceRefLorneDor.actualizaCtasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="borrarPolizaCFDReturn")]
        LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDResponse borrarPolizaCFD(LibUtilidades.ServiceRefLorneDor.borrarPolizaCFDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="listaEmpresasReturn")]
        string listaEmpresas();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="cargaCFDReturn")]
        LibUtilidades.ServiceRefLorneDor.cargaCFDResponse cargaCFD(LibUtilidades.ServiceRefLorneDor.cargaCFDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="buscaCFDIReturn")]
        string buscaCFDI(string usuario, string pass, string idEmpresa, string sUUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sincronizaBuzonTributarioReturn")]
        LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioResponse sincronizaBuzonTributario(LibUtilidades.ServiceRefLorneDor.sincronizaBuzonTributarioRequest request);
    }
}
