/*
 * Each subclass only sets m to a new MainController in its constructor, so every window instance
 * gets a controller object of its own.
 */
namespace DesktopSMS
{
    // DesktopSMS.exe's windows: the CommonFiles forms, each run through DesktopSMS' controller.

    public class sendForm : CommonFiles.SendMessagedbe
    {
        public sendForm()
        {
            m = new MainController();
        }
    }

    public class Login : CommonFiles.login
    {
        public Login()
        {
            m = new MainController();
        }
    }

    public class report : CommonFiles.report
    {
        public report()
        {
            m = new MainController();
        }
    }

    public class balanceForm : CommonFiles.balanceForm
    {
        public balanceForm()
        {
            m = new MainController();
        }
    }
}
