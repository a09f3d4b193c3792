using System.Linq;
using System.Windows.Forms;
using CommonFiles;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommonFilesTests
{
    [Fact]
    public void SignInRefusesWrongPasswordAndOpensSendWindowOnRightOne()
    {
        Ui.Run(() =>
        {
            login form = new login();
            form.Show();
            Ui.Get<TextBox>(form, "txtUsername").Text = Ui.User;
            Ui.Get<TextBox>(form, "txtPassword").Text = "wrong";
            Ui.Call(form, "btnLogin_Click", null, null);
            Ui.WaitForMessage("Invalid username or password.");
            Assert.True(form.Visible);

            Ui.Get<TextBox>(form, "txtPassword").Text = Ui.Password;
            Ui.Get<CheckBox>(form, "chkRemember").Checked = true;
            Ui.Call(form, "btnLogin_Click", null, null);
            Assert.False(form.Visible);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is SendMessage && f.Visible);
            Assert.Equal(Ui.Password, new main().getPassword());
            Assert.Equal("True", new main().getRemember());
        });
    }
}
