using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukAccount
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AccountSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Complex/")]
    public class Account : SoapHttpClientProtocol
    {
        public Account()
        {
            this.Url = Properties.Settings.Default.CommonFiles_Account_Account;
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/Verify", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Verify(string Username, string Password, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("Verify", new object[] { Username, Password, ResultText, Code });
            ResultText = (string)results[1];
            Code = (string)results[2];
            return (string)results[0];
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/GetBalance", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBalance(string Username, string Password, ref decimal AnyTimeBalance, ref decimal OffPeakBalance, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("GetBalance", new object[] { Username, Password, AnyTimeBalance, OffPeakBalance, ResultText, Code });
            AnyTimeBalance = (decimal)results[1];
            OffPeakBalance = (decimal)results[2];
            ResultText = (string)results[3];
            Code = (string)results[4];
            return (string)results[0];
        }
    }
}
