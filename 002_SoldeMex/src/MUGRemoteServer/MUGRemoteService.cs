// Stand-in for the missing web-reference proxy of the MUGRemoteServer back end (MUGRemoteService.asmx), written in
// the generated style of 001_FPS/src/FPS/FPS.cs with only what the app uses: the constructor, Url and Timeout (from
// SoapHttpClientProtocol) and HandleRequest. Namespace http://tempuri.org/, document/literal, wrapped; the server it
// talks to here is stubs/Servers.
#pragma warning disable 1591

namespace SoldeMex.MUGRemoteServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MUGRemoteServiceSoap", Namespace="http://tempuri.org/")]
    public partial class MUGRemoteService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public MUGRemoteService() {
            this.Url = "http://rapid-server.example/MUGRemoteServer/MUGRemoteService.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HandleRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int HandleRequest(int iVersion, string sClass, string sMethod, ref object[] oParams, ref string sError) {
            object[] results = this.Invoke("HandleRequest", new object[] {
                        iVersion,
                        sClass,
                        sMethod,
                        oParams,
                        sError});
            oParams = ((object[])(results[1]));
            sError = ((string)(results[2]));
            return ((int)(results[0]));
        }
    }
}

#pragma warning restore 1591
