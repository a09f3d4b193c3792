using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace CommonFiles.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager temp = new ResourceManager("CommonFiles.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static Bitmap _jalnelia
        {
            get
            {
                object obj = ResourceManager.GetObject("_jalnelia", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap _2smsxs
        {
            get
            {
                object obj = ResourceManager.GetObject("_2smsxs", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap application_view_list
        {
            get
            {
                object obj = ResourceManager.GetObject("application_view_list", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap bomb
        {
            get
            {
                object obj = ResourceManager.GetObject("bomb", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap book_open
        {
            get
            {
                object obj = ResourceManager.GetObject("book_open", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap cog
        {
            get
            {
                object obj = ResourceManager.GetObject("cog", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap disk
        {
            get
            {
                object obj = ResourceManager.GetObject("disk", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap door_out
        {
            get
            {
                object obj = ResourceManager.GetObject("door_out", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap folder_go
        {
            get
            {
                object obj = ResourceManager.GetObject("folder_go", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap information
        {
            get
            {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap money
        {
            get
            {
                object obj = ResourceManager.GetObject("money", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap newspaper
        {
            get
            {
                object obj = ResourceManager.GetObject("newspaper", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap page_excel
        {
            get
            {
                object obj = ResourceManager.GetObject("page_excel", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap phone
        {
            get
            {
                object obj = ResourceManager.GetObject("phone", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap report
        {
            get
            {
                object obj = ResourceManager.GetObject("report", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap report_3
        {
            get
            {
                object obj = ResourceManager.GetObject("report-3", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap report4
        {
            get
            {
                object obj = ResourceManager.GetObject("report4", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap script_add
        {
            get
            {
                object obj = ResourceManager.GetObject("script_add", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap Send
        {
            get
            {
                object obj = ResourceManager.GetObject("Send", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static byte[] smsDesktop
        {
            get
            {
                object obj = ResourceManager.GetObject("smsDesktop", resourceCulture);
                return (byte[])obj;
            }
        }

        public static Bitmap table_go
        {
            get
            {
                object obj = ResourceManager.GetObject("table_go", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Bitmap to
        {
            get
            {
                object obj = ResourceManager.GetObject("to", resourceCulture);
                return (Bitmap)obj;
            }
        }

        public static Icon x
        {
            get
            {
                object obj = ResourceManager.GetObject("x", resourceCulture);
                return (Icon)obj;
            }
        }
    }
}
