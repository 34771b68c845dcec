// Stands in for the CRM web site and its SOAP endpoint (ASMX, SOAP 1.1) on http://127.0.0.1:PORT/.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace CrmServer
{
    public static class Program
    {
        // mono CrmServer.exe PORT [dbfile] [--saml]
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono CrmServer.exe PORT [dbfile] [--saml]");
                return 2;
            }
            string dbPath = null;
            bool saml = false;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--saml")
                {
                    saml = true;
                }
                else
                {
                    dbPath = args[i];
                }
            }
            var server = new Server(port, dbPath, saml);
            server.Start();
            Console.WriteLine("Listening on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    public class Server
    {
        public const string Namespace = "http://tempuri.org/IxtafenWebService/IxtafenCRM_XML_API";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly Operations operations;

        public string Url { get; private set; }

        public Server(int port, string dbPath, bool saml)
        {
            Url = "http://127.0.0.1:" + port + "/";
            var seedPath = Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "seed.sql");
            operations = new Operations(new Database(dbPath, seedPath), saml);
            listener.Prefixes.Add(Url);
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        // One request at a time, so the database sees one caller.
        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    if (context.Request.HttpMethod == "POST")
                    {
                        HandleSoap(context);
                    }
                    else
                    {
                        HandlePage(context);
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        // Any page of the site (detail pages, sign-in, the side panel's address) is a small HTML page naming what was asked.
        private void HandlePage(HttpListenerContext context)
        {
            var request = context.Request;
            var html = "<html><head><title>CRM</title></head><body><h1>CRM</h1><p>" + WebUtility.HtmlEncode(request.Url.AbsolutePath) + "</p>";
            foreach (string key in request.QueryString.AllKeys)
            {
                html += "<p>" + WebUtility.HtmlEncode(key + " = " + request.QueryString[key]) + "</p>";
            }
            html += "</body></html>";
            Write(context.Response, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
        }

        private void HandleSoap(HttpListenerContext context)
        {
            string operation = null;
            byte[] answer;
            int status = 200;
            try
            {
                var document = new XmlDocument();
                document.Load(context.Request.InputStream);
                var ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("soap", SoapNamespace);
                var call = (XmlElement)document.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
                var action = (context.Request.Headers["SOAPAction"] ?? "").Trim().Trim('"');
                // A missing or unknown SOAPAction falls back to the body element's name here;
                // ASP.NET web services route by the SOAPAction header and answer one they do not
                // recognize with a fault.
                operation = action.StartsWith(Namespace + "/") ? action.Substring(Namespace.Length + 1) : call.LocalName;
                var parameters = new Dictionary<string, XmlElement>(StringComparer.OrdinalIgnoreCase);
                foreach (XmlNode node in call.ChildNodes)
                {
                    if (node is XmlElement)
                    {
                        parameters[node.LocalName] = (XmlElement)node;
                    }
                }
                var result = operations.Invoke(operation, parameters, SessionCookie(context.Request.Headers["Cookie"]));
                answer = Envelope(writer =>
                {
                    writer.WriteStartElement(operation + "Response", Namespace);
                    if (!(result is Operations.Void))
                    {
                        writer.WriteStartElement(operation + "Result");
                        WriteValue(writer, result);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                });
            }
            catch (Exception ex)
            {
                var message = ex is Operations.Fault ? ex.Message : ex.GetType().Name + ": " + ex.Message;
                Console.Error.WriteLine((operation ?? "?") + " fault: " + message);
                status = 500;
                answer = Envelope(writer =>
                {
                    writer.WriteStartElement("soap", "Fault", SoapNamespace);
                    writer.WriteElementString("faultcode", "soap:Server");
                    writer.WriteElementString("faultstring", message);
                    writer.WriteElementString("detail", "");
                    writer.WriteEndElement();
                });
            }
            Write(context.Response, status, "text/xml; charset=utf-8", answer);
        }

        private static void WriteValue(XmlWriter writer, object value)
        {
            if (value is DataSet)
            {
                var dataSet = (DataSet)value;
                dataSet.AcceptChanges();
                dataSet.WriteXmlSchema(writer);
                dataSet.WriteXml(writer, XmlWriteMode.DiffGram);
            }
            else if (value is bool)
            {
                writer.WriteString((bool)value ? "true" : "false");
            }
            else if (value is int)
            {
                writer.WriteString(XmlConvert.ToString((int)value));
            }
            else if (value != null)
            {
                writer.WriteString(value.ToString());
            }
        }

        private static byte[] Envelope(Action<XmlWriter> writeBody)
        {
            var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return stream.ToArray();
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        // The add-in sends "ASP.NET_SessionId=<session id>;..." once signed in with SAML.
        private static string SessionCookie(string cookies)
        {
            foreach (var cookie in (cookies ?? "").Split(';'))
            {
                var pair = cookie.Trim();
                if (pair.StartsWith("ASP.NET_SessionId=", StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Substring("ASP.NET_SessionId=".Length);
                }
            }
            return null;
        }
    }
}
