using System;
using System.IO;
using System.Windows.Forms;

namespace CommonFiles
{
    /// <summary>
    /// Writes the application's trace and error lines to jalnelia\jalnelia.log in the user's
    /// application-data folder while the Log setting is on. Lines marked debug are written only
    /// while the Debug setting is on as well.
    /// </summary>
    public static class ApplicationLogger
    {
        private static readonly object fileLock = new object();

        public static string LogFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "jalnelia", "jalnelia.log"); }
        }

        public static void Log(string source, string method, string text, string user = "", bool showMessage = false, bool debug = false)
        {
            try
            {
                if (Properties.Settings.Default.Log && (!debug || Properties.Settings.Default.Debug))
                {
                    lock (fileLock)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                        File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + user + "\t" + source + "." + method + "\t" + text + Environment.NewLine);
                    }
                }
                if (showMessage)
                {
                    MessageBox.Show(text, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (IOException)
            {
                // A log that cannot be written must not stop the application.
            }
        }

        public static void ErrorLog(string source, string method, Exception exception, string user = "", bool showMessage = false)
        {
            Log(source, method, "ERROR " + exception, user, false, false);
            if (showMessage)
            {
                MessageBox.Show(exception.Message, "jalnelia - Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
