using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukContact
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ContactSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/")]
    public class Contact : SoapHttpClientProtocol
    {
        public Contact()
        {
            this.Url = Properties.Settings.Default.CommonFiles_Contact_Contact;
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/List", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string List(string Username, string Password, ref string[][] ContactList, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("List", new object[] { Username, Password, ContactList, ResultText, Code });
            ContactList = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }
    }
}
