// Stand-in for the register's SOAP web service EdrRkService.asmx, which cannot be had: the server that
// the client's WebService.EdrRkService proxy (src/WebService) calls at the address of appSettings key
// "EdrRkService". It listens with HttpListener on 127.0.0.1, speaks SOAP 1.1 document/literal in the
// proxy's namespace, answers the operations the client calls, and refuses with a SOAP fault whose
// <detail><MessageText> carries the text (the fault contract of CustomExceptionLibrary.Web).
// The work itself is in Register.cs.
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EdrRkService
{
    internal static class Program
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Ns = "http://tempuri.org/";

        private static int Main(string[] args)
        {
            string url = Setting(args, "Url");
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Register register = new Register(Path.Combine(baseDir, Setting(args, "ServerKey")), Setting(args, "ServerKeyPassword"),
                Path.Combine(baseDir, Setting(args, "DataFolder")), Path.Combine(baseDir, Setting(args, "ActivityKinds")));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url.Substring(0, url.LastIndexOf('/') + 1));
            listener.Start();
            Console.WriteLine("EdrRkService listening at " + url);
            // One request at a time: the register's file needs no locking
            while (true)
            {
                Serve(listener.GetContext(), register);
            }
        }

        /// <summary>
        /// A setting from the command line (/Key=value) or else from appSettings
        /// </summary>
        private static string Setting(string[] args, string key)
        {
            foreach (string arg in args)
            {
                if (arg.StartsWith("/" + key + "=", StringComparison.OrdinalIgnoreCase))
                    return arg.Substring(key.Length + 2);
            }
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        private static void Serve(HttpListenerContext context, Register register)
        {
            MemoryStream output = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", Soap);
                w.WriteStartElement("soap", "Body", Soap);
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.XmlResolver = null;
                    request.Load(context.Request.InputStream);
                    // Picks the operation by the name of the first element in the SOAP body and
                    // ignores the SOAPAction header, whereas an ASMX service routes requests by
                    // SOAPAction by default.
                    XmlElement call = (XmlElement)request.DocumentElement.SelectSingleNode("*[local-name()='Body']/*");
                    object result = Call(call, register);
                    w.WriteStartElement(call.LocalName + "Response", Ns);
                    w.WriteStartElement(call.LocalName + "Result", Ns);
                    if (result is Receipt)
                        WriteReceipt(w, (Receipt)result);
                    else if (result is DataSet)
                        ((IXmlSerializable)result).WriteXml(w);
                    else
                        w.WriteString(result.ToString());
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("fault: " + ex.Message);
                    context.Response.StatusCode = 500;
                    w.WriteStartElement("soap", "Fault", Soap);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", ex.Message);
                    w.WriteStartElement("detail");
                    w.WriteElementString("MessageText", ex.Message);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = output.Length;
            output.WriteTo(context.Response.OutputStream);
            context.Response.Close();
        }

        private static object Call(XmlElement call, Register register)
        {
            switch (call == null ? "" : call.LocalName)
            {
                case "CheckAccost":
                    return register.Check(Arg(call, "code"), Convert.FromBase64String(Arg(call, "data")));
                case "ProcessAccost":
                    return register.Process(Arg(call, "code"), Convert.FromBase64String(Arg(call, "data")));
                case "ProcessRequest":
                    return register.State(Arg(call, "code"), Arg(call, "accountId"));
                case "GetActivityKindsCashId":
                    return register.ActivityKindsCacheId();
                case "GetActivityKinds":
                    return register.ActivityKinds();
            }
            throw new ServiceFault("Операцію не підтримано: " + (call == null ? "" : call.LocalName));
        }

        private static string Arg(XmlElement call, string name)
        {
            // A missing parameter element gives an empty string here, whereas an ASMX service's
            // XmlSerializer would leave that parameter null.
            XmlNode node = call[name, Ns];
            return node == null ? "" : node.InnerText;
        }

        private static void WriteReceipt(XmlWriter w, Receipt receipt)
        {
            if (receipt.Number != null)
                w.WriteElementString("accostNumber", Ns, receipt.Number);
            w.WriteElementString("Сode", Ns, receipt.Code);
            w.WriteElementString("StateDescription", Ns, receipt.State);
            w.WriteStartElement("message", Ns);
            foreach (string message in receipt.Messages)
                w.WriteElementString("string", Ns, message);
            w.WriteEndElement();
        }
    }
}
