// Stand-in for the agency's entry page: listens on 127.0.0.1 (port: the first argument, default
// 8642), takes each entry posted to /lib/bnvrz.php, appends its eight fields as one line to the
// entries file (the second argument, default entries.txt) and answers 1. Anything else gets 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

string[] fields = { "Name", "eMail", "Mobile", "Older15", "Comms", "WaltonsTerms", "Butterfly", "ButterflyTerms" };
string port = args.Length > 0 ? args[0] : "8642";
string entriesFile = args.Length > 1 ? args[1] : "entries.txt";

HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("Entry server on http://127.0.0.1:" + port + "/lib/bnvrz.php, entries in " + Path.GetFullPath(entriesFile));

while (true)
{
    HttpListenerContext context = listener.GetContext();
    string reply = "1";
    if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/lib/bnvrz.php")
    {
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        var entry = HttpUtility.ParseQueryString(body);
        string line = string.Join("\t", fields.Select(f => f + "=" + entry[f]));
        File.AppendAllText(entriesFile, line + Environment.NewLine);
        Console.WriteLine(line);
    }
    else
    {
        context.Response.StatusCode = 404;
        reply = "Not found";
    }
    byte[] bytes = Encoding.UTF8.GetBytes(reply);
    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    context.Response.Close();
}
