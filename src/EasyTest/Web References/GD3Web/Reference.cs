//------------------------------------------------------------------------------
// The client of the GD3 metadata SOAP service, as a web reference with a dynamic URL puts it:
// the service address is the application setting EasyTest_GD3Web_GD3.
//------------------------------------------------------------------------------

namespace EasyTest.GD3Web {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [WebServiceBindingAttribute(Name="GD3Soap", Namespace="http://gd3.example/")]
    public partial class GD3 : SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        public GD3() {
            this.Url = global::EasyTest.Properties.Settings.Default.EasyTest_GD3Web_GD3;
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        /// <summary>
        /// The number of lookups the login in AuthHeaderValue has left. A wrong login or a used up
        /// limit comes back as a SoapException with the service's message.
        /// </summary>
        [SoapHeaderAttribute("AuthHeaderValue")]
        [SoapDocumentMethodAttribute("http://gd3.example/GetNumberOfLookupsRemaining", RequestNamespace="http://gd3.example/", ResponseNamespace="http://gd3.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int GetNumberOfLookupsRemaining() {
            object[] results = this.Invoke("GetNumberOfLookupsRemaining", new object[0]);
            return ((int)(results[0]));
        }
    }
    
    [XmlTypeAttribute(Namespace="http://gd3.example/")]
    [XmlRootAttribute(Namespace="http://gd3.example/", IsNullable=false)]
    public partial class AuthHeader : SoapHeader {
        
        public string Username;
        
        public string Password;
        
        public string ProductCode;
    }
}
