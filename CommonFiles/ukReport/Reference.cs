using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukReport
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ReportSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Complex/")]
    public class Report : SoapHttpClientProtocol
    {
        public Report()
        {
            this.Url = Properties.Settings.Default.CommonFiles_Report_Report;
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/Standard", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Standard(string Username, string Password, int ReportType, ref string[][] ReportData, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("Standard", new object[] { Username, Password, ReportType, ReportData, ResultText, Code });
            ReportData = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/ByDate", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ByDate(int ReportType, string Username, string Password, DateTime StartDate, DateTime EndDate, ref string[][] ReportData, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("ByDate", new object[] { ReportType, Username, Password, StartDate, EndDate, ReportData, ResultText, Code });
            ReportData = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/ByReference", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ByReference(string Username, string Password, string Reference, ref string[][] ReportData, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("ByReference", new object[] { Username, Password, Reference, ReportData, ResultText, Code });
            ReportData = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }
    }
}
