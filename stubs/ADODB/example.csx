// Makes an example SQLite file of contacts and groups (stubs/ADODB/example.db) and a Config.naz in
// the home folder that names it twice: "Office" (individuals) and "Office Teams" (groups), each
// value encrypted as addressBookdbe.loadDBs reads it. Run from the checkout, after the build:
//   csharp -r:CommonFiles/bin/Debug/net48/CommonFiles.exe -r:Mono.Data.Sqlite stubs/ADODB/example.csx
using System.IO;
using Mono.Data.Sqlite;

string database = Path.GetFullPath("stubs/ADODB/example.db");
File.Delete(database);
using (SqliteConnection connection = new SqliteConnection("Data Source=" + database))
{
    connection.Open();
    new SqliteCommand(File.ReadAllText("stubs/ADODB/example.sql"), connection).ExecuteNonQuery();
}
Func<string, string> e = text => CommonFiles.encryption.EncryptString(text, "DECRYPTION_KEY_PLACEHOLDER");
string config = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Config.naz");
File.WriteAllText(config, "<?xml version=\"1.0\"?>\n<databases>\n"
    + "  <database><name>Office</name><connectionstring>" + e("Data Source=" + database) + "</connectionstring><query>"
    + e("SELECT first, last, phone, email FROM people") + "</query><groupquery></groupquery></database>\n"
    + "  <database><name>Office Teams</name><connectionstring>" + e("Data Source=" + database) + "</connectionstring><query>"
    + e("SELECT DISTINCT team FROM people") + "</query><groupquery>" + e("SELECT first, last, phone, email FROM people WHERE team") + "</groupquery></database>\n"
    + "</databases>\n");
Console.WriteLine("Wrote " + database + " and " + config);
