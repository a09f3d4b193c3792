/*
 * Tests the DesktopSMS console and controller side: Arguments parsing, silent.sendSMS, the program
 * entry point given a saved message file, start-up with a stored sign-in that no longer verifies,
 * and MainController's stored settings. console swaps Console.Out for a StringWriter while an
 * action runs and returns what was printed, restoring the original writer even when the action
 * throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommandLine.Utility;
using DesktopSMS;
using Xunit;

public class DesktopSMSTests
{
    private static string console(Action action)
    {
        TextWriter original = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(original);
        }
        return output.ToString();
    }

    [Fact]
    public void ArgumentsReadEveryForm()
    {
        // Options can start with /, - or --. A value follows after : or =, or comes as the next
        // token. Surrounding single or double quotes are removed.
        Arguments options = new Arguments(new[] { "/m:Hello World", "/n", "555; 666", "-s", "--g=ref 1", "/u:\"quoted\"", "Message.sms", "/p='x y'" });
        Assert.Equal("Hello World", options["m"]);
        Assert.Equal("555; 666", options["n"]);
        // A switch with no value reads as "true", and an absent option reads as null.
        Assert.Equal("true", options["s"]);
        Assert.Equal("ref 1", options["g"]);
        Assert.Equal("quoted", options["u"]);
        Assert.Equal("x y", options["p"]);
        Assert.Null(options["h"]);
    }

    [Fact]
    public void SilentSendSendsEachNumberAndReportsErrors()
    {
        Ui.Server();
        string reference = Guid.NewGuid().ToString();
        silent s = new silent();
        Assert.Contains("Sent! Please press enter.", console(() => s.sendSMS("Hello", "555 123-4567; +44700 123456", DateTime.MinValue, reference, Ui.User, Ui.Password)));
        // Spaces and dashes are removed from each number but a leading plus is kept: "555
        // 123-4567" is sent as 5551234567.
        Assert.Equal(new[] { "+44700123456 Success", "5551234567 Success" }, Stub.Sent(reference));

        // This overload has no reference argument; a failed sign-in prints a generic error.
        Assert.Contains("There has been a error.", console(() => s.sendSMS("Hello", "555", DateTime.MinValue, Ui.User, "wrong")));
        Assert.Contains("You have not entered any message text.", console(() => s.sendSMS("", "555", DateTime.MinValue, Ui.User, Ui.Password)));
        s.unload();
    }

    [Fact]
    public void SilentStartSendsASavedMessageFile()
    {
        Ui.Server();
        string reference = Guid.NewGuid().ToString();
        string file = Path.Combine(Path.GetTempPath(), reference + ".sms");
        // Laid out as saveMessage writes it: the send date inside Reference.
        File.WriteAllText(file, "<?xml version=\"1.0\"?><Message><Text>From a file</Text><Address>07700900001;07700900002</Address><Reference><DateToSend>"
            + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "</DateToSend></Reference></Message>");
        // The entry point sends the file's addresses. Its DateToSend a day ahead makes both
        // results Pending.
        string output = console(() => typeof(silent).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/s", "/m:ignored", "/g:" + reference, "/u:" + Ui.User, "/p:" + Ui.Password, file } }));
        Assert.Contains("Sent! Please press enter.", output);
        Assert.Equal(new[] { "07700900001 Pending", "07700900002 Pending" }, Stub.Sent(reference));
    }

    [Fact]
    public void RememberedSignInThatNoLongerVerifiesOpensTheLoginWindow()
    {
        Ui.Run(() =>
        {
            new MainController().loadResults("00", Ui.User, "changed", true);
            // Here the first form is DesktopSMS's own Login window.
            Assert.IsType<Login>(Ui.Start(typeof(silent).Assembly, new object[] { new string[0] }));
        });
    }

    [Fact]
    public void ControllerStoresTheSignInAndReadsItBack()
    {
        Ui.Run(() =>
        {
            new MainController().loadResults("00", Ui.User, Ui.Password, true);
            Assert.Equal(Ui.User, new MainController().getUsername());
            Assert.Equal(Ui.Password, new MainController().getPassword());
            Assert.Equal("True", new MainController().getRemember());
            // The stored password setting differs from the plain password, while getPassword still
            // returns the plain one.
            Assert.NotEqual(Ui.Password, DesktopSMS.Properties.Settings.Default.password);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is sendForm && f.Visible);
        });
    }
}
