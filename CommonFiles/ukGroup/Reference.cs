using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukGroup
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "GroupSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/")]
    public class Group : SoapHttpClientProtocol
    {
        public Group()
        {
            this.Url = Properties.Settings.Default.CommonFiles_Group_Group;
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/List", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string List(string Username, string Password, ref string[][] GroupList, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("List", new object[] { Username, Password, GroupList, ResultText, Code });
            GroupList = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/ListContact", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ListContact(string Username, string Password, string[] GroupName, ref string[][] ContactList, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("ListContact", new object[] { Username, Password, GroupName, ContactList, ResultText, Code });
            ContactList = (string[][])results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }
    }
}
