using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukMessage
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "MessageSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Complex/")]
    public class Message : SoapHttpClientProtocol
    {
        public Message()
        {
            this.Url = Properties.Settings.Default.CommonFiles_Message_Message;
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/Send", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Send(string Username, string Password, string[] MessageType, string[] DestinationType, string[] Destination, string Message, DateTime DateToSend, string GUID, string emailSubject, ref int MessagesSent, ref decimal AnyTimeBalance, ref decimal OffPeakBalance, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("Send", new object[] { Username, Password, MessageType, DestinationType, Destination, Message, DateToSend, GUID, emailSubject, MessagesSent, AnyTimeBalance, OffPeakBalance, ResultText, Code });
            MessagesSent = (int)results[1];
            AnyTimeBalance = (decimal)results[2];
            OffPeakBalance = (decimal)results[3];
            ResultText = (string)results[4];
            Code = (string)results[5];
            return (string)results[0];
        }
    }
}
