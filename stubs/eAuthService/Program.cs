// STAND-IN for the eAuthentication SOAP web service, which this machine lacks. It is not the real
// service: a small HttpListener server on 127.0.0.1 that answers getServerTime with its own clock
// and AuthenticateIdentity by looking the site id, user name and one-time password up in a users
// file ("siteId userName otp" a line), read at each request.
// Usage: mono eAuthService.exe <port> <users file>
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace eAuthService
{
    static class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string ServiceNs = "http://tempuri.org/";

        static void Main(string[] args)
        {
            string usersFile = args[1];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("eAuthentication stand-in listening on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, usersFile);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Request failed: " + e.Message);
                    context.Response.Abort();
                }
            }
        }

        static void Answer(HttpListenerContext context, string usersFile)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNs);
            XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);

            string result;
            int status = 200;
            if (call.LocalName == "getServerTime")
            {
                result = DateTime.Now.ToString("s");
            }
            else if (call.LocalName == "AuthenticateIdentity")
            {
                string line = Arg(call, "siteId") + " " + Arg(call, "userName") + " " + Arg(call, "otp");
                result = "false";
                foreach (string user in File.ReadAllLines(usersFile))
                    if (user.Trim() == line)
                        result = "true";
                Console.WriteLine("AuthenticateIdentity " + Arg(call, "siteId") + " " + Arg(call, "userName") + ": " + result);
            }
            else
            {
                result = null;
                status = 500;
            }

            string body = result == null
                ? "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown method " + SecurityElement.Escape(call.LocalName) + "</faultstring></soap:Fault>"
                : "<" + call.LocalName + "Response xmlns=\"" + ServiceNs + "\"><" + call.LocalName + "Result>" + SecurityElement.Escape(result)
                  + "</" + call.LocalName + "Result></" + call.LocalName + "Response>";
            byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs
                + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        static string Arg(XmlElement call, string name)
        {
            foreach (XmlNode child in call.ChildNodes)
                if (child.LocalName == name)
                    return child.InnerText;
            return "";
        }
    }
}
