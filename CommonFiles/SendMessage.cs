using System.Collections.Generic;

namespace CommonFiles
{
    /// <summary>
    /// The send window of CommonFiles.exe: SendMessagedbe with the Outlook address book, and the
    /// state that the address books write into it.
    /// </summary>
    public class SendMessage : SendMessagedbe
    {
        /// <summary>
        /// Set by a logout, so that closing the login window that follows ends the program.
        /// </summary>
        public static bool userLoggedOut = false;
        public int msgType;
        public int sendType;
        public int OutlookAddressBook;
        public Dictionary<string, int> groupMessage = new Dictionary<string, int>();
        public Dictionary<string, string> DictRecipients = new Dictionary<string, string>();

        protected override void showAddressBook(string username, string password)
        {
            addressBookOutlook = new addressBookOutlook(this, username, password);
            addressBookOutlook.Show();
        }
    }
}
