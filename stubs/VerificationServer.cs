// Stand-in for the game's in-app purchase verification server and the store check behind it, which can't be had
// here. It listens on the loopback prefix it is given, prints each request's form fields as one line,
// "Verification server: ...", and always answers that the purchase is not verified.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public class VerificationServer
{
    readonly HttpListener listener = new HttpListener();

    /// <summary>
    /// The form fields of each request received, in the order they were answered.
    /// </summary>
    public readonly BlockingCollection<Dictionary<string, string>> requests = new BlockingCollection<Dictionary<string, string>>();

    /// <param name="prefix">A loopback prefix such as http://127.0.0.1:5086/</param>
    public VerificationServer(string prefix)
    {
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(Serve);
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string line = "Verification server:";
            foreach (string key in form.AllKeys)
            {
                fields[key] = form[key];
                line += " " + key + "=" + form[key];
            }
            Console.WriteLine(line);
            byte[] answer = Encoding.UTF8.GetBytes("{\"verified\":false}");
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
            requests.Add(fields);
        }
    }
}
