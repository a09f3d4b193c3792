using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukFixedMessage
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "FixedMessageSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Complex/")]
    public class FixedMessage : SoapHttpClientProtocol
    {
        public FixedMessage()
        {
            this.Url = Properties.Settings.Default.CommonFiles_FixedMessage_FixedMessage;
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/List", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string List(string Username, string Password, ref string[][] FixedMessages, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("List", new object[] { Username, Password, FixedMessages, ResultText, Code });
            FixedMessages = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/Add", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Add(string Username, string Password, string[] Message, ref string ResultText, ref string ID)
        {
            object[] results = this.Invoke("Add", new object[] { Username, Password, Message, ResultText, ID });
            ResultText = (string)results[1];
            ID = (string)results[2];
            return (string)results[0];
        }
    }
}
