namespace LibUtilidades {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
        public enum ERRORAyuda {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.eltenix.com.mx/guiaayuda?numero=34")]
        httpwwweltenixcommxguiaayudanumero34,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://www.eltenix.com.mx/guiaayuda?numero=36")]
        httpwwweltenixcommxguiaayudanumero36,
    }
}
