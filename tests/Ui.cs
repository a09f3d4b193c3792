using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Test helpers: the stub server and the settings that point at it, and a UI thread on which the
/// forms run, with every message box closed and its text kept.
/// </summary>
public static class Ui
{
    public const string User = "demo@example.com";
    public const string Password = "secret";
    private static readonly object startLock = new object();
    private static bool started;

    public static List<string> Messages = new List<string>();

    /// <summary>
    /// Points the web-service settings at the stub server on 127.0.0.1:8790, starting the server
    /// in this process when none answers there.
    /// </summary>
    public static void Server()
    {
        lock (startLock)
        {
            if (started) return;
            foreach (System.Configuration.SettingsProperty p in CommonFiles.Properties.Settings.Default.Properties)
            {
                string url = p.DefaultValue as string;
                if (url != null && url.StartsWith("https://www.jalnelia.com/"))
                    CommonFiles.Properties.Settings.Default[p.Name] = url.Replace("https://www.jalnelia.com/", "http://127.0.0.1:8790/");
            }
            try
            {
                new TcpClient("127.0.0.1", 8790).Close();
            }
            catch (SocketException)
            {
                string data = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jalnelia.xml");
                new Thread(() => Jalnelia.Program.Main(new[] { data, "8790" })) { IsBackground = true }.Start();
                Thread.Sleep(1000);
            }
            started = true;
        }
    }

    private static System.Collections.Concurrent.BlockingCollection<Action> work;

    /// <summary>
    /// Runs body on the one UI thread that every test shares, with the stub server up; message
    /// boxes that open meanwhile are closed and their texts added to Messages.
    /// </summary>
    public static void Run(Action body)
    {
        Server();
        lock (startLock)
        {
            if (work == null)
            {
                work = new System.Collections.Concurrent.BlockingCollection<Action>();
                Thread thread = new Thread(() =>
                {
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (s, e) => closeMessageBoxes();
                    timer.Start();
                    foreach (Action action in work.GetConsumingEnumerable())
                        action();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }
        Exception error = null;
        ManualResetEvent done = new ManualResetEvent(false);
        work.Add(() =>
        {
            try
            {
                body();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Hide();
                // libgdiplus is not thread-safe: images are finalized here, while this thread waits.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception e)
            {
                error = e;
            }
            done.Set();
        });
        done.WaitOne();
        if (error != null)
            throw new Exception(error.Message, error);
    }

    private static void closeMessageBoxes()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (form.GetType().Name == "MessageBoxForm")
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                lock (Messages) Messages.Add((string)text.GetValue(form));
                form.Close();
            }
        }
    }

    /// <summary>
    /// Pumps the UI thread's messages until the condition holds; fails after 30 seconds.
    /// </summary>
    public static void WaitFor(Func<bool> condition, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out waiting, line " + line);
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Waits until a message box with this text has been closed.
    /// </summary>
    public static void WaitForMessage(string text, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
    {
        WaitFor(() => { lock (Messages) return Messages.Remove(text); }, line);
    }

    /// <summary>
    /// Runs action and gives the one form of type T that it opened.
    /// </summary>
    public static T Opened<T>(Action action) where T : Form
    {
        List<T> before = Application.OpenForms.OfType<T>().ToList();
        action();
        return Application.OpenForms.OfType<T>().Except(before).Single();
    }

    /// <summary>
    /// Runs a program's entry point on this thread and gives the first window it shows, which is
    /// closed at once so that the start returns; null when it shows none.
    /// </summary>
    public static Form Start(Assembly program, params object[] args)
    {
        List<Form> before = Application.OpenForms.Cast<Form>().ToList();
        Form opened = null;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            opened = Application.OpenForms.Cast<Form>().Except(before).FirstOrDefault(f => f.Visible);
            if (opened != null)
            {
                timer.Stop();
                opened.Close();
            }
        };
        timer.Start();
        program.EntryPoint.Invoke(null, args.Length == 0 ? null : args);
        timer.Stop();
        return opened;
    }

    /// <summary>
    /// Runs body with the web-service URL setting of that name pointed at a port where nothing
    /// answers.
    /// </summary>
    public static void Unreachable(string setting, Action body)
    {
        object url = CommonFiles.Properties.Settings.Default[setting];
        CommonFiles.Properties.Settings.Default[setting] = "http://127.0.0.1:1/";
        try
        {
            body();
        }
        finally
        {
            CommonFiles.Properties.Settings.Default[setting] = url;
        }
    }

    /// <summary>
    /// Runs body with controls refusing calls from other threads, as under a debugger.
    /// </summary>
    public static void CrossThreadChecked(Action body)
    {
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            body();
        }
        finally
        {
            Control.CheckForIllegalCrossThreadCalls = false;
        }
    }

    public static T Get<T>(object target, string field)
    {
        return (T)findField(target.GetType(), field).GetValue(target);
    }

    public static object Call(object target, string method, params object[] args)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info != null)
                return info.Invoke(target, args);
        }
        throw new MissingMethodException(method);
    }

    private static FieldInfo findField(Type type, string field)
    {
        for (; type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null)
                return info;
        }
        throw new MissingFieldException(field);
    }
}

public static class Stub
{
    /// <summary>
    /// The destinations that the stub server holds for a reference, with their statuses.
    /// </summary>
    public static string[] Sent(string reference)
    {
        string[][] data = null;
        string text = "", code = "";
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(new CommonFiles.ukReport.Report().ByReference(Ui.User, Ui.Password, reference, ref data, ref text, ref code));
        return doc.SelectNodes("//Record").Cast<System.Xml.XmlNode>().Select(r => r["Destination"].InnerText + " " + r["Status"].InnerText).OrderBy(d => d).ToArray();
    }

    /// <summary>
    /// Signs in through the controller and shows a send window in individual or group mode.
    /// </summary>
    public static CommonFiles.SendMessage OpenSend(bool groups = false)
    {
        new CommonFiles.main().loadResults("00", Ui.User, Ui.Password, false);
        CommonFiles.SendMessage form = new CommonFiles.SendMessage();
        form.Show();
        Ui.Get<RadioButton>(form, groups ? "rdoGroups" : "rdoIndv").Checked = true;
        return form;
    }

    /// <summary>
    /// Sends from the advanced panel of a shown send window with a new reference, and gives the
    /// reference once the window reports the count.
    /// </summary>
    public static string SendAdvanced(CommonFiles.SendMessagedbe form, string message, int expected)
    {
        string reference = Guid.NewGuid().ToString();
        Ui.Call(form, "btnNormal_Click_1", null, null);
        Ui.Get<TextBox>(form, "txtMessage1").Text = message;
        Ui.Get<TextBox>(form, "txtReference").Text = reference;
        Ui.Call(form, "btnSendAdvanced_Click", null, null);
        Ui.WaitForMessage(expected + " message(s) were sent.");
        return reference;
    }
}
