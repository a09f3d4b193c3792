using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace CommonFiles.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    public sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public Settings()
        {
        }

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string username
        {
            get { return (string)this["username"]; }
            set { this["username"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string password
        {
            get { return (string)this["password"]; }
            set { this["password"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool rememberme
        {
            get { return (bool)this["rememberme"]; }
            set { this["rememberme"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string project
        {
            get { return (string)this["project"]; }
            set { this["project"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("\\TestODBC\\bin\\Debug\\config.tallano")]
        public string configpath
        {
            get { return (string)this["configpath"]; }
            set { this["configpath"] = value; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Complex/Message.asmx")]
        public string CommonFiles_Message_Message
        {
            get { return (string)this["CommonFiles_Message_Message"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/Contact.asmx")]
        public string CommonFiles_Contact_Contact
        {
            get { return (string)this["CommonFiles_Contact_Contact"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Complex/FixedMessage.asmx")]
        public string CommonFiles_FixedMessage_FixedMessage
        {
            get { return (string)this["CommonFiles_FixedMessage_FixedMessage"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Complex/AddressBook/Group.asmx")]
        public string CommonFiles_Group_Group
        {
            get { return (string)this["CommonFiles_Group_Group"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Complex/Report.asmx")]
        public string CommonFiles_Report_Report
        {
            get { return (string)this["CommonFiles_Report_Report"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Simple/Report.asmx")]
        public string CommonFiles_SimpleReport_Report
        {
            get { return (string)this["CommonFiles_SimpleReport_Report"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public string SSLOnEveryRequest
        {
            get { return (string)this["SSLOnEveryRequest"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool Debug
        {
            get { return (bool)this["Debug"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool Log
        {
            get { return (bool)this["Log"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://www.jalnelia.com/WebServices/2.0/Complex/Account.asmx")]
        public string CommonFiles_Account_Account
        {
            get { return (string)this["CommonFiles_Account_Account"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("UK")]
        public string platform
        {
            get { return (string)this["platform"]; }
        }
    }
}
