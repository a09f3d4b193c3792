using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CommonFiles.ukSimpleReport
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ReportSoap", Namespace = "http://www.jalnelia.com/WebServices/2.0/Simple/")]
    public class Report : SoapHttpClientProtocol
    {
        private SendOrPostCallback StandardOperationCompleted;
        private SendOrPostCallback ByReferenceOperationCompleted;
        private SendOrPostCallback ByDateOperationCompleted;
        private SendOrPostCallback ManualOperationCompleted;
        private SendOrPostCallback PagedOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public Report()
        {
            this.Url = Properties.Settings.Default.CommonFiles_SimpleReport_Report;
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get { return base.Url; }
            set
            {
                if (this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly && !this.IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get { return base.UseDefaultCredentials; }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event StandardCompletedEventHandler StandardCompleted;
        public event ByReferenceCompletedEventHandler ByReferenceCompleted;
        public event ByDateCompletedEventHandler ByDateCompleted;
        public event ManualCompletedEventHandler ManualCompleted;
        public event PagedCompletedEventHandler PagedCompleted;

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Simple/Standard", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Standard(string Username, string Password, int ReportType, ref string ReportCSV, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("Standard", new object[] { Username, Password, ReportType, ReportCSV, ResultText, Code });
            ReportCSV = (string)results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        public void StandardAsync(string Username, string Password, int ReportType, string ReportCSV, string ResultText, string Code)
        {
            this.StandardAsync(Username, Password, ReportType, ReportCSV, ResultText, Code, null);
        }

        public void StandardAsync(string Username, string Password, int ReportType, string ReportCSV, string ResultText, string Code, object userState)
        {
            if (this.StandardOperationCompleted == null)
            {
                this.StandardOperationCompleted = new SendOrPostCallback(this.OnStandardOperationCompleted);
            }
            this.InvokeAsync("Standard", new object[] { Username, Password, ReportType, ReportCSV, ResultText, Code }, this.StandardOperationCompleted, userState);
        }

        private void OnStandardOperationCompleted(object arg)
        {
            if (this.StandardCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.StandardCompleted(this, new StandardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Simple/ByReference", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ByReference(string Username, string Password, string Reference, ref string ReportCSV, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("ByReference", new object[] { Username, Password, Reference, ReportCSV, ResultText, Code });
            ReportCSV = (string)results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        public void ByReferenceAsync(string Username, string Password, string Reference, string ReportCSV, string ResultText, string Code)
        {
            this.ByReferenceAsync(Username, Password, Reference, ReportCSV, ResultText, Code, null);
        }

        public void ByReferenceAsync(string Username, string Password, string Reference, string ReportCSV, string ResultText, string Code, object userState)
        {
            if (this.ByReferenceOperationCompleted == null)
            {
                this.ByReferenceOperationCompleted = new SendOrPostCallback(this.OnByReferenceOperationCompleted);
            }
            this.InvokeAsync("ByReference", new object[] { Username, Password, Reference, ReportCSV, ResultText, Code }, this.ByReferenceOperationCompleted, userState);
        }

        private void OnByReferenceOperationCompleted(object arg)
        {
            if (this.ByReferenceCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.ByReferenceCompleted(this, new ByReferenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Simple/ByDate", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ByDate(string Username, string Password, int ReportType, string StartDate, string EndDate, ref string ReportCSV, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("ByDate", new object[] { Username, Password, ReportType, StartDate, EndDate, ReportCSV, ResultText, Code });
            ReportCSV = (string)results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        public void ByDateAsync(string Username, string Password, int ReportType, string StartDate, string EndDate, string ReportCSV, string ResultText, string Code)
        {
            this.ByDateAsync(Username, Password, ReportType, StartDate, EndDate, ReportCSV, ResultText, Code, null);
        }

        public void ByDateAsync(string Username, string Password, int ReportType, string StartDate, string EndDate, string ReportCSV, string ResultText, string Code, object userState)
        {
            if (this.ByDateOperationCompleted == null)
            {
                this.ByDateOperationCompleted = new SendOrPostCallback(this.OnByDateOperationCompleted);
            }
            this.InvokeAsync("ByDate", new object[] { Username, Password, ReportType, StartDate, EndDate, ReportCSV, ResultText, Code }, this.ByDateOperationCompleted, userState);
        }

        private void OnByDateOperationCompleted(object arg)
        {
            if (this.ByDateCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.ByDateCompleted(this, new ByDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Simple/Manual", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Manual(string Username, string Password, int ReportType, string Arg1, string Arg2, ref string ReportCSV, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("Manual", new object[] { Username, Password, ReportType, Arg1, Arg2, ReportCSV, ResultText, Code });
            ReportCSV = (string)results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        public void ManualAsync(string Username, string Password, int ReportType, string Arg1, string Arg2, string ReportCSV, string ResultText, string Code)
        {
            this.ManualAsync(Username, Password, ReportType, Arg1, Arg2, ReportCSV, ResultText, Code, null);
        }

        public void ManualAsync(string Username, string Password, int ReportType, string Arg1, string Arg2, string ReportCSV, string ResultText, string Code, object userState)
        {
            if (this.ManualOperationCompleted == null)
            {
                this.ManualOperationCompleted = new SendOrPostCallback(this.OnManualOperationCompleted);
            }
            this.InvokeAsync("Manual", new object[] { Username, Password, ReportType, Arg1, Arg2, ReportCSV, ResultText, Code }, this.ManualOperationCompleted, userState);
        }

        private void OnManualOperationCompleted(object arg)
        {
            if (this.ManualCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.ManualCompleted(this, new ManualCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://www.jalnelia.com/WebServices/2.0/Simple/Paged", RequestNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", ResponseNamespace = "http://www.jalnelia.com/WebServices/2.0/Simple/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Paged(string Username, string Password, int ReportType, string ReportID, string Page, ref string ReportCSV, ref string ResultText, ref string Code)
        {
            object[] results = this.Invoke("Paged", new object[] { Username, Password, ReportType, ReportID, Page, ReportCSV, ResultText, Code });
            ReportCSV = (string)results[1];
            ResultText = (string)results[2];
            Code = (string)results[3];
            return (string)results[0];
        }

        public void PagedAsync(string Username, string Password, int ReportType, string ReportID, string Page, string ReportCSV, string ResultText, string Code)
        {
            this.PagedAsync(Username, Password, ReportType, ReportID, Page, ReportCSV, ResultText, Code, null);
        }

        public void PagedAsync(string Username, string Password, int ReportType, string ReportID, string Page, string ReportCSV, string ResultText, string Code, object userState)
        {
            if (this.PagedOperationCompleted == null)
            {
                this.PagedOperationCompleted = new SendOrPostCallback(this.OnPagedOperationCompleted);
            }
            this.InvokeAsync("Paged", new object[] { Username, Password, ReportType, ReportID, Page, ReportCSV, ResultText, Code }, this.PagedOperationCompleted, userState);
        }

        private void OnPagedOperationCompleted(object arg)
        {
            if (this.PagedCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.PagedCompleted(this, new PagedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (url == null || url == string.Empty)
            {
                return false;
            }
            Uri wsUri = new Uri(url);
            if (wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            return false;
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class StandardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal StandardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }

        public string ReportCSV
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[1];
            }
        }

        public string ResultText
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[2];
            }
        }

        public string Code
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[3];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ByReferenceCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ByReferenceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }

        public string ReportCSV
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[1];
            }
        }

        public string ResultText
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[2];
            }
        }

        public string Code
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[3];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ByDateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ByDateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }

        public string ReportCSV
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[1];
            }
        }

        public string ResultText
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[2];
            }
        }

        public string Code
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[3];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ManualCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ManualCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }

        public string ReportCSV
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[1];
            }
        }

        public string ResultText
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[2];
            }
        }

        public string Code
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[3];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class PagedCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal PagedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }

        public string ReportCSV
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[1];
            }
        }

        public string ResultText
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[2];
            }
        }

        public string Code
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[3];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void StandardCompletedEventHandler(object sender, StandardCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void ByReferenceCompletedEventHandler(object sender, ByReferenceCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void ByDateCompletedEventHandler(object sender, ByDateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void ManualCompletedEventHandler(object sender, ManualCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void PagedCompletedEventHandler(object sender, PagedCompletedEventArgs e);
}
