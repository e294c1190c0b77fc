// Stand-in for the GD3 metadata SOAP service, which cannot be reached here. It answers the SOAP 1.1
// call GetNumberOfLookupsRemaining on localhost from an accounts file with one account a line:
// user name,password,lookups left.
// Usage: GD3Server <port> <accounts file>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace GD3Server
{
    public static class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string GD3Namespace = "http://gd3.example/";

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("GD3 stand-in listening on http://localhost:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering on a background thread until the returned listener is closed.
        /// </summary>
        public static HttpListener Start(int port, string accountsFile)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Thread serve = new Thread(() =>
            {
                try
                {
                    while (true)
                        Answer(listener.GetContext(), accountsFile);
                }
                catch (Exception) when (!listener.IsListening)
                {
                }
            });
            serve.IsBackground = true;
            serve.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, string accountsFile)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("gd3", GD3Namespace);

            int status = 500;
            string body;
            if (request.SelectSingleNode("/soap:Envelope/soap:Body/gd3:GetNumberOfLookupsRemaining", ns) == null)
            {
                body = Fault("Unknown operation");
            }
            else
            {
                int? lookups = LookupsRemaining(accountsFile,
                    request.SelectSingleNode("/soap:Envelope/soap:Header/gd3:AuthHeader/gd3:Username", ns)?.InnerText,
                    request.SelectSingleNode("/soap:Envelope/soap:Header/gd3:AuthHeader/gd3:Password", ns)?.InnerText);
                if (lookups == null)
                    body = Fault("Wrong username or password");
                else if (lookups <= 0)
                    body = Fault("Exceeded the lookup limit");
                else
                {
                    status = 200;
                    body = "<GetNumberOfLookupsRemainingResponse xmlns=\"" + GD3Namespace + "\"><GetNumberOfLookupsRemainingResult>" + lookups + "</GetNumberOfLookupsRemainingResult></GetNumberOfLookupsRemainingResponse>";
                }
            }

            byte[] answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The lookups left of the account, or null for an unknown user or a wrong password. The
        /// file is read on every call, so edits take effect at once.
        /// </summary>
        private static int? LookupsRemaining(string accountsFile, string user, string password)
        {
            foreach (string line in File.ReadAllLines(accountsFile))
            {
                string[] account = line.Split(',');
                if (account.Length == 3 && account[0] == user)
                    return account[1] == password ? int.Parse(account[2]) : (int?)null;
            }
            return null;
        }

        private static string Fault(string message)
        {
            return "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + message + "</faultstring></soap:Fault>";
        }
    }
}
