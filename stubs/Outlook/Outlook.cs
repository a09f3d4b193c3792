// Stand-in for Microsoft Outlook's interop assembly (Microsoft.Office.Interop.Outlook), which needs
// Outlook itself. It has only the types and members that CommonFiles' addressBookOutlook calls.
// Its contacts, suggested contacts, distribution lists and global address list are read from the
// XML file named by the OUTLOOK_DATA environment variable, else outlook.xml beside the program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10,
        olPublicFoldersAllPublicFolders = 18,
        olFolderSuggestedContacts = 30
    }

    public enum OlAddressEntryUserType
    {
        olExchangeUserAddressEntry = 0,
        olExchangeDistributionListAddressEntry = 1
    }

    public class Application
    {
        public NameSpace Session
        {
            get { return GetNamespace("MAPI"); }
        }

        /// <summary>
        /// The type argument is ignored, and the XML file is reloaded into a new NameSpace on every
        /// call, Session included; Outlook accepts only "MAPI" here.
        /// </summary>
        public NameSpace GetNamespace(string type)
        {
            string file = Environment.GetEnvironmentVariable("OUTLOOK_DATA");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outlook.xml");
            return new NameSpace(XElement.Load(file));
        }
    }

    public class NameSpace
    {
        private readonly XElement data;
        private readonly List<AddressEntry> gal = new List<AddressEntry>();

        internal NameSpace(XElement data)
        {
            this.data = data;
            foreach (XElement user in data.Elements("galuser"))
                gal.Add(new AddressEntry(this, new ExchangeUser(user), null));
            foreach (XElement list in data.Elements("galdl"))
                gal.Add(new AddressEntry(this, null, new ExchangeDistributionList(list, gal)));
        }

        /// <summary>
        /// The AddressEntry here wraps neither a user nor a list, so GetExchangeUser gives null
        /// even when the type attribute reads EX, unlike Outlook, which gives the logged-on
        /// Exchange user.
        /// </summary>
        public Recipient CurrentUser
        {
            get { return new Recipient((string)data.Attribute("currentuser"), new AddressEntry(this, null, null) { Type = (string)data.Attribute("currentusertype") }); }
        }

        /// <summary>
        /// This does nothing here, unlike Outlook, which logs on to the given profile.
        /// </summary>
        public void Logon(object profile, object password, object showDialog, object newSession)
        {
        }

        /// <summary>
        /// Only the contacts and suggested-contacts folders have items here; any other folder,
        /// public folders included, comes back empty, unlike Outlook.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            List<object> items = new List<object>();
            if (folder == OlDefaultFolders.olFolderContacts)
            {
                items.AddRange(data.Elements("contact").Select(c => new ContactItem(c)));
                items.AddRange(data.Elements("distlist").Select(d => new DistListItem(d)));
            }
            else if (folder == OlDefaultFolders.olFolderSuggestedContacts)
            {
                items.AddRange(data.Elements("suggested").Select(c => new ContactItem(c)));
            }
            return new MAPIFolder(new Items(items));
        }

        public AddressList GetGlobalAddressList()
        {
            return new AddressList(new AddressEntries(gal));
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(Items items)
        {
            Items = items;
        }

        public Items Items { get; private set; }
    }

    /// <summary>
    /// A folder's items, numbered from 1 as in Outlook.
    /// </summary>
    public class Items : IEnumerable
    {
        private readonly List<object> items;

        internal Items(List<object> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public object this[object index]
        {
            get { return items[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>
        /// Takes a filter of the form [Email1Address]='value' and gives the first contact with that
        /// address, or null.
        /// </summary>
        public object Find(string filter)
        {
            string address = Regex.Match(filter, @"^\[Email1Address\]='(.*)'$").Groups[1].Value.Replace("''", "'");
            return items.OfType<ContactItem>().FirstOrDefault(contact => contact.Email1Address == address);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ContactItem
    {
        internal ContactItem(XElement contact)
        {
            FirstName = (string)contact.Attribute("first");
            LastName = (string)contact.Attribute("last");
            MobileTelephoneNumber = (string)contact.Attribute("mobile");
            Email1Address = (string)contact.Attribute("email");
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string Email1Address { get; set; }
    }

    public class DistListItem
    {
        private readonly List<Recipient> members;

        internal DistListItem(XElement list)
        {
            DLName = (string)list.Attribute("name");
            members = list.Elements("member").Select(m => new Recipient((string)m.Attribute("address"), null)).ToList();
        }

        public string DLName { get; set; }

        public int MemberCount
        {
            get { return members.Count; }
        }

        /// <summary>
        /// Members here have only an address and a null AddressEntry, unlike Outlook, which
        /// resolves each recipient to an entry.
        /// </summary>
        public Recipient GetMember(object index)
        {
            return members[Convert.ToInt32(index) - 1];
        }
    }

    public class Recipient
    {
        internal Recipient(string address, AddressEntry entry)
        {
            Address = address;
            AddressEntry = entry;
        }

        public string Address { get; private set; }
        public AddressEntry AddressEntry { get; private set; }
    }

    public class AddressList
    {
        internal AddressList(AddressEntries entries)
        {
            AddressEntries = entries;
        }

        public AddressEntries AddressEntries { get; private set; }
    }

    public class AddressEntries : IEnumerable
    {
        private readonly IEnumerable<AddressEntry> entries;

        internal AddressEntries(IEnumerable<AddressEntry> entries)
        {
            this.entries = entries;
        }

        public IEnumerator GetEnumerator()
        {
            return entries.GetEnumerator();
        }
    }

    /// <summary>
    /// A global address list entry: an Exchange user or an Exchange distribution list.
    /// </summary>
    public class AddressEntry
    {
        private readonly ExchangeUser user;
        private readonly ExchangeDistributionList list;

        internal AddressEntry(NameSpace session, ExchangeUser user, ExchangeDistributionList list)
        {
            Session = session;
            this.user = user;
            this.list = list;
            Type = "EX";
        }

        public NameSpace Session { get; private set; }
        public string Type { get; set; }

        internal string Address
        {
            get { return user == null ? null : user.PrimarySmtpAddress; }
        }

        public OlAddressEntryUserType AddressEntryUserType
        {
            get { return list != null ? OlAddressEntryUserType.olExchangeDistributionListAddressEntry : OlAddressEntryUserType.olExchangeUserAddressEntry; }
        }

        public ExchangeUser GetExchangeUser()
        {
            return user;
        }

        public ExchangeDistributionList GetExchangeDistributionList()
        {
            return list;
        }
    }

    public class ExchangeUser
    {
        internal ExchangeUser(XElement user)
        {
            FirstName = (string)user.Attribute("first");
            LastName = (string)user.Attribute("last");
            Name = (string)user.Attribute("name");
            MobileTelephoneNumber = (string)user.Attribute("mobile");
            PrimarySmtpAddress = (string)user.Attribute("email");
        }

        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string Name { get; private set; }
        public string MobileTelephoneNumber { get; private set; }
        public string PrimarySmtpAddress { get; private set; }
    }

    public class ExchangeDistributionList
    {
        private readonly List<string> members;
        private readonly List<AddressEntry> gal;

        internal ExchangeDistributionList(XElement list, List<AddressEntry> gal)
        {
            Name = (string)list.Attribute("name");
            members = list.Elements("member").Select(m => ((string)m.Attribute("address")).ToLower()).ToList();
            this.gal = gal;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Only members whose address matches a galuser entry, ignoring case, are returned here, so
        /// nested lists and unmatched addresses drop out; Outlook returns every member entry.
        /// </summary>
        public AddressEntries GetExchangeDistributionListMembers()
        {
            return new AddressEntries(gal.Where(e => e.Address != null && members.Contains(e.Address.ToLower())));
        }
    }
}
