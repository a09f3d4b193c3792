// Stand-in for the jalnelia messaging web service (the SOAP .asmx services that the clients'
// proxies call), which cannot be had here. It answers SOAP 1.1 document/literal posts on
// 127.0.0.1 and computes every answer from its own state: accounts, balances, contacts, groups
// and fixed messages seeded from its data file, and every message sent to it.
// Usage: jalnelia.exe [data file] [port]   (defaults: jalnelia.xml beside it, 8790)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Jalnelia
{
    public class Account
    {
        public string User, Password;
        public decimal AnyTime, OffPeak;
        public List<XElement> Contacts = new List<XElement>();
        public List<XElement> Groups = new List<XElement>();
        public List<string> Fixed = new List<string>();
    }

    public class SentMessage
    {
        public string User, Guid, Text, Destination, Status;
        public DateTime Submitted, ToSend;
    }

    public static class Program
    {
        public const int PageSize = 100;
        static readonly List<Account> accounts = new List<Account>();
        static readonly List<SentMessage> sent = new List<SentMessage>();
        static readonly Dictionary<string, List<SentMessage>> reports = new Dictionary<string, List<SentMessage>>();

        public static void Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jalnelia.xml");
            int port = args.Length > 1 ? int.Parse(args[1]) : 8790;
            Load(XElement.Load(dataFile));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("jalnelia stub listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string reply;
                try
                {
                    context.Response.StatusCode = 200;
                    reply = Handle(context.Request.Url.AbsolutePath, new StreamReader(context.Request.InputStream).ReadToEnd());
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    reply = Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + Escape(e.Message) + "</faultstring></soap:Fault>");
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static void Load(XElement data)
        {
            foreach (XElement a in data.Elements("account"))
            {
                Account account = new Account
                {
                    User = (string)a.Attribute("user"),
                    Password = (string)a.Attribute("password"),
                    AnyTime = decimal.Parse((string)a.Attribute("anytime"), CultureInfo.InvariantCulture),
                    OffPeak = decimal.Parse((string)a.Attribute("offpeak"), CultureInfo.InvariantCulture),
                };
                account.Contacts.AddRange(a.Elements("contact"));
                account.Groups.AddRange(a.Elements("group"));
                account.Fixed.AddRange(a.Elements("fixed").Select(f => f.Value));
                accounts.Add(account);
                foreach (XElement m in a.Elements("message"))
                {
                    DateTime when = DateTime.Now.AddDays(-(int)m.Attribute("daysago"));
                    Deliver(account, (string)m.Attribute("to"), (string)m.Attribute("text"), "2", Guid.NewGuid().ToString(), when, when);
                }
            }
        }

        /// <summary>
        /// One SOAP call: the operation is the body's first element, its parameters the children.
        /// The reply carries the operation's XML result and its out values, in order.
        /// </summary>
        static string Handle(string path, string request)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request);
            XmlElement call = doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].ChildNodes.OfType<XmlElement>().First();
            Func<string, string> arg = name => call[name, call.NamespaceURI] == null ? null : call[name, call.NamespaceURI].InnerText;
            Func<string, string[]> args = name => call[name, call.NamespaceURI] == null ? new string[0]
                : call[name, call.NamespaceURI].ChildNodes.OfType<XmlElement>().Select(e => e.InnerText).ToArray();

            string service = path.Substring(path.LastIndexOf('/') + 1).Replace(".asmx", "");
            string op = (path.Contains("/Simple/") ? "Simple" : "") + service + "." + call.LocalName;
            Account account = accounts.FirstOrDefault(a => a.User == arg("Username") && a.Password == arg("Password"));
            Dictionary<string, string> outs = new Dictionary<string, string>();
            string result;
            if (account == null)
            {
                outs["ResultText"] = "Invalid username or password.";
                outs["Code"] = "01";
                result = Response("01", outs["ResultText"], "", "");
            }
            else
            {
                result = Run(op, account, arg, args, outs);
            }
            StringBuilder body = new StringBuilder();
            body.Append("<" + call.LocalName + "Response xmlns=\"" + call.NamespaceURI + "\"><" + call.LocalName + "Result>" + Escape(result) + "</" + call.LocalName + "Result>");
            foreach (string name in OutNames(op))
            {
                string value;
                if (!outs.TryGetValue(name, out value))
                    value = name.EndsWith("Balance") || name == "MessagesSent" ? "0" : "";
                body.Append("<" + name + ">" + Escape(value) + "</" + name + ">");
            }
            body.Append("</" + call.LocalName + "Response>");
            return Envelope(body.ToString());
        }

        static string[] OutNames(string op)
        {
            switch (op)
            {
                case "Account.Verify": return new[] { "ResultText", "Code" };
                case "Account.GetBalance": return new[] { "AnyTimeBalance", "OffPeakBalance", "ResultText", "Code" };
                case "Message.Send": return new[] { "MessagesSent", "AnyTimeBalance", "OffPeakBalance", "ResultText", "Code" };
                case "FixedMessage.Add": return new[] { "ResultText", "ID" };
                case "SimpleReport.Paged": return new[] { "ReportCSV", "ResultText", "Code" };
                case "Contact.List": return new[] { "ContactList", "ResultText", "Code" };
                case "Group.List": return new[] { "GroupList", "ResultText", "Code" };
                case "Group.ListContact": return new[] { "ContactList", "ResultText", "Code" };
                case "FixedMessage.List": return new[] { "FixedMessages", "ResultText", "Code" };
                default: return new[] { "ReportData", "ResultText", "Code" };
            }
        }

        static string Run(string op, Account account, Func<string, string> arg, Func<string, string[]> args, Dictionary<string, string> outs)
        {
            string code = "00", text = "OK", result;
            Action<string, object> add = (name, value) => outs[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
            switch (op)
            {
                case "Account.Verify":
                    result = Response(code, "", "Login successful.", "");
                    text = "Login successful.";
                    break;
                case "Account.GetBalance":
                    result = Response(code, "", "Balance returned.", "");
                    add("AnyTimeBalance", account.AnyTime);
                    add("OffPeakBalance", account.OffPeak);
                    break;
                case "Message.Send":
                    int count = Send(account, args("MessageType"), args("DestinationType"), args("Destination"), arg("Message"), arg("DateToSend"), arg("GUID"));
                    text = count + " message(s) sent.";
                    result = Response(code, "", text, "");
                    add("MessagesSent", count);
                    add("AnyTimeBalance", account.AnyTime);
                    add("OffPeakBalance", account.OffPeak);
                    break;
                case "Contact.List":
                    result = Response(code, "", account.Contacts.Count + " records were returned", string.Concat(account.Contacts.Select(Record)));
                    break;
                case "Group.List":
                    result = Response(code, "", account.Groups.Count + " records were returned",
                        string.Concat(account.Groups.Select(g => "<Group><GroupName>" + Escape((string)g.Attribute("name")) + "</GroupName></Group>")));
                    break;
                case "Group.ListContact":
                    List<XElement> members = args("GroupName").SelectMany(name => Members(account, name)).ToList();
                    result = Response(code, "", members.Count + " records were returned", string.Concat(members.Select(Record)));
                    break;
                case "FixedMessage.List":
                    result = Response(code, "", account.Fixed.Count + " records were returned",
                        string.Concat(account.Fixed.Select(f => "<FixedMessage><Message>" + Escape(f) + "</Message></FixedMessage>")));
                    break;
                case "FixedMessage.Add":
                    account.Fixed.AddRange(args("Message"));
                    text = "Fixed message added.";
                    result = Response(code, "", text, "");
                    add("ID", account.Fixed.Count - 1);
                    break;
                case "Report.Standard":
                    result = Report(account, StandardPeriod(int.Parse(arg("ReportType"))));
                    break;
                case "Report.ByDate":
                    DateTime start = XmlConvert.ToDateTime(arg("StartDate"), XmlDateTimeSerializationMode.Local);
                    DateTime end = XmlConvert.ToDateTime(arg("EndDate"), XmlDateTimeSerializationMode.Local);
                    if ((end - start).TotalDays > 92)
                    {
                        code = "31";
                        text = "Your requested reporting period was over the limit permitted.";
                        result = Response(code, text, "", "");
                    }
                    else
                    {
                        result = Report(account, m => m.Submitted >= start && m.Submitted <= end);
                    }
                    break;
                case "Report.ByReference":
                    string reference = arg("Reference");
                    result = Report(account, m => m.Guid == reference);
                    break;
                case "SimpleReport.Paged":
                    List<SentMessage> report;
                    if (!reports.TryGetValue(arg("ReportID") ?? "", out report))
                    {
                        code = "31";
                        text = "The report has expired, please run it again.";
                        result = Response(code, text, "", "");
                    }
                    else
                    {
                        result = Page(arg("ReportID"), report, int.Parse(arg("Page")));
                    }
                    break;
                default:
                    throw new InvalidOperationException("Unknown operation " + op);
            }
            add("ResultText", text);
            add("Code", code);
            return result;
        }

        /// <summary>
        /// One message per destination; a destination of type 2 is a group name, expanded to its
        /// members. Returns how many were accepted; each accepted part is charged to the balance.
        /// </summary>
        static int Send(Account account, string[] messageTypes, string[] destinationTypes, string[] destinations, string text, string dateToSend, string guid)
        {
            DateTime toSend = string.IsNullOrEmpty(dateToSend) ? DateTime.Now : XmlConvert.ToDateTime(dateToSend, XmlDateTimeSerializationMode.Local);
            guid = string.IsNullOrEmpty(guid) ? Guid.NewGuid().ToString() : guid;
            int accepted = 0;
            for (int i = 0; i < destinations.Length; i++)
            {
                string messageType = messageTypes.Length == 0 ? "2" : messageTypes[Math.Min(i, messageTypes.Length - 1)];
                string destinationType = destinationTypes.Length == 0 ? "1" : destinationTypes[Math.Min(i, destinationTypes.Length - 1)];
                List<string> targets = new List<string>();
                if (destinationType == "2")
                {
                    foreach (XElement member in Members(account, destinations[i]))
                    {
                        if (messageType != "1") targets.Add((string)member.Attribute("phone"));
                        if (messageType != "2") targets.Add((string)member.Attribute("email"));
                    }
                }
                else
                {
                    targets.Add(destinations[i]);
                }
                foreach (string target in targets)
                {
                    if (Deliver(account, target, text ?? "", messageType, guid, DateTime.Now, toSend) != "Failed")
                        accepted++;
                }
            }
            return accepted;
        }

        static string Deliver(Account account, string destination, string text, string messageType, string guid, DateTime submitted, DateTime toSend)
        {
            destination = (destination ?? "").Trim();
            bool isNumber = Regex.IsMatch(Regex.Replace(destination, @"[\s-]", ""), @"^\+?\d{3,}$");
            bool isAddress = Regex.IsMatch(destination, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
            bool valid = messageType == "2" ? isNumber : messageType == "1" ? isAddress : isNumber || isAddress;
            string status = !valid ? "Failed" : toSend > DateTime.Now ? "Pending" : "Success";
            if (valid)
                account.AnyTime -= text.Length <= 160 ? 1 : (text.Length + 152) / 153;
            sent.Add(new SentMessage { User = account.User, Guid = guid, Text = text, Destination = destination, Status = status, Submitted = submitted, ToSend = toSend });
            return status;
        }

        static IEnumerable<XElement> Members(Account account, string groupName)
        {
            XElement group = account.Groups.FirstOrDefault(g => ((string)g.Attribute("name")).Trim() == (groupName ?? "").Trim());
            return group == null ? Enumerable.Empty<XElement>() : group.Elements("member");
        }

        static Func<SentMessage, bool> StandardPeriod(int type)
        {
            DateTime today = DateTime.Today;
            DateTime month = new DateTime(today.Year, today.Month, 1);
            switch (type)
            {
                case 4: return m => m.Submitted.Date == today;
                case 5: return m => m.Submitted.Date == today.AddDays(-1);
                case 6: return m => m.Submitted >= month;
                case 7: return m => m.Submitted >= month.AddMonths(-1) && m.Submitted < month;
                default: throw new ArgumentException("Unknown report type " + type);
            }
        }

        /// <summary>
        /// Makes a report of the account's messages that match, keeps it for Paged, and answers
        /// its first page.
        /// </summary>
        static string Report(Account account, Func<SentMessage, bool> match)
        {
            List<SentMessage> messages = sent.Where(m => m.User == account.User && match(m)).ToList();
            string id = Guid.NewGuid().ToString();
            reports[id] = messages;
            return Page(id, messages, 1);
        }

        static string Page(string id, List<SentMessage> messages, int page)
        {
            List<SentMessage> rows = messages.Skip((page - 1) * PageSize).Take(PageSize).ToList();
            StringBuilder records = new StringBuilder();
            records.Append("<ReportPage ReportID=\"" + id + "\" Page=\"" + page + "\" TotalItems=\"" + messages.Count + "\">");
            foreach (SentMessage m in rows)
            {
                records.Append("<Record><DateSubmitted>" + m.Submitted.ToString("dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "</DateSubmitted><Status>" + m.Status
                    + "</Status><GUID>" + Escape(m.Guid) + "</GUID><Message>" + Escape(m.Text) + "</Message><Destination>" + Escape(m.Destination)
                    + "</Destination><DateReceived>" + (m.Status == "Success" ? (m.ToSend > m.Submitted ? m.ToSend : m.Submitted).ToString("dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture) : "") + "</DateReceived></Record>");
            }
            records.Append("</ReportPage>");
            return Response("00", "", rows.Count + " records were returned", records.ToString());
        }

        static string Record(XElement person)
        {
            return "<Record><FirstName>" + Escape((string)person.Attribute("first")) + "</FirstName><LastName>" + Escape((string)person.Attribute("last"))
                + "</LastName><PhoneNumber>" + Escape((string)person.Attribute("phone")) + "</PhoneNumber><EmailAddress>" + Escape((string)person.Attribute("email")) + "</EmailAddress></Record>";
        }

        static string Response(string code, string reason, string resultText, string payload)
        {
            return "<Response><ErrorCode>" + code + "</ErrorCode><ErrorReason>" + Escape(reason) + "</ErrorReason><ResponseData><Result>"
                + Escape(resultText) + "</Result></ResponseData>" + payload + "</Response>";
        }

        static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
        }

        static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "");
        }
    }
}
