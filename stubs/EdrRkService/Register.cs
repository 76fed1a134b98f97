// Stand-in for the register behind the EdrRkService web service: it opens a card enveloped for the
// service's certificate (CMS EnvelopedData, as the signing library's stand-in makes it), checks each
// signature of the card's signature block (detached CMS SignedData) against the card's data; CheckAccost
// reports what fails as messages, ProcessAccost refuses it with a fault and registers what passes under a
// request number, keeping it (Requests.xml and <number>.zip in the data folder); ProcessRequest answers
// with a request's state. It serves the activity kinds with their cache id from its data file.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace EdrRkService
{
    /// <summary>
    /// A refusal of the service; its text goes to the client in the SOAP fault
    /// </summary>
    internal class ServiceFault : Exception
    {
        public ServiceFault(string message) : base(message) { }
    }

    internal class Receipt
    {
        public string Number, Code, State;
        public List<string> Messages = new List<string>();
    }

    internal class Register
    {
        private const string Accepted = "Прийнято до розгляду";
        private readonly X509Certificate2 certificate;
        private readonly string folder;
        private readonly string requestsFile;
        private readonly string activityKindsFile;
        private readonly XmlDocument requests = new XmlDocument();

        public Register(string keyFile, string password, string folder, string activityKindsFile)
        {
            certificate = new X509Certificate2(keyFile, password);
            this.folder = folder;
            this.activityKindsFile = activityKindsFile;
            Directory.CreateDirectory(folder);
            requestsFile = Path.Combine(folder, "Requests.xml");
            if (File.Exists(requestsFile))
                requests.Load(requestsFile);
            else
                requests.LoadXml("<Requests/>");
        }

        /// <summary>
        /// CheckAccost: the card is opened and its signatures checked, nothing is registered. What would
        /// refuse it, and the remarks, come back as messages (the client then asks whether to send
        /// anyway); it is ProcessAccost that refuses with a fault.
        /// </summary>
        public Receipt Check(string code, byte[] envelope)
        {
            byte[] card;
            Receipt receipt = new Receipt { Code = code };
            try
            {
                receipt.Messages = Remarks(code, Open(envelope, out card));
                receipt.State = receipt.Messages.Count == 0 ? "Перевірку пройдено" : "Перевірку пройдено із зауваженнями";
            }
            catch (ServiceFault fault)
            {
                receipt.Messages.Add(fault.Message);
                receipt.State = "Звернення не пройшло перевірку";
            }
            return receipt;
        }

        /// <summary>
        /// ProcessAccost: the card is checked as by Check, then registered under the next request number
        /// </summary>
        public Receipt Process(string code, byte[] envelope)
        {
            byte[] card;
            byte[] data = Open(envelope, out card);
            XmlElement last = requests.DocumentElement.LastChild as XmlElement;
            string number = (last == null ? 1 : long.Parse(last.GetAttribute("number")) + 1).ToString();
            XmlElement request = requests.CreateElement("Request");
            request.SetAttribute("number", number);
            request.SetAttribute("code", code);
            request.SetAttribute("received", DateTime.Now.ToString("s"));
            request.SetAttribute("hash", Hash(data));
            request.SetAttribute("state", Accepted);
            foreach (string remark in Remarks(code, data))
                request.AppendChild(requests.CreateElement("message")).InnerText = remark;
            File.WriteAllBytes(Path.Combine(folder, number + ".zip"), card);
            requests.DocumentElement.AppendChild(request);
            requests.Save(requestsFile);
            return ToReceipt(request);
        }

        /// <summary>
        /// ProcessRequest: the state of a registered request, found by its number and code
        /// </summary>
        public Receipt State(string code, string number)
        {
            foreach (XmlElement request in requests.DocumentElement.ChildNodes)
            {
                if (request.GetAttribute("number") == number && request.GetAttribute("code") == code)
                    return ToReceipt(request);
            }
            throw new ServiceFault(string.Format("Звернення з ідентифікатором {0} для коду ЄДРПОУ {1} не знайдено", number, code));
        }

        public int ActivityKindsCacheId()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(activityKindsFile);
            return int.Parse(doc.DocumentElement.GetAttribute("cacheId"));
        }

        /// <summary>
        /// The activity kinds as table "TABLE" (AK_ID, CODE, NAME, START_DATE, AK_AK_ID)
        /// </summary>
        public DataSet ActivityKinds()
        {
            DataSet ds = new DataSet("ActivityKinds");
            DataTable table = ds.Tables.Add("TABLE");
            table.Columns.Add("AK_ID", typeof(decimal));
            table.Columns.Add("CODE", typeof(string));
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("START_DATE", typeof(DateTime));
            table.Columns.Add("AK_AK_ID", typeof(decimal));
            ds.ReadXml(activityKindsFile, XmlReadMode.IgnoreSchema);
            return ds;
        }

        private static Receipt ToReceipt(XmlElement request)
        {
            Receipt receipt = new Receipt { Number = request.GetAttribute("number"), Code = request.GetAttribute("code"), State = request.GetAttribute("state") };
            foreach (XmlElement message in request.GetElementsByTagName("message"))
                receipt.Messages.Add(message.InnerText);
            return receipt;
        }

        /// <summary>
        /// Opens the envelope with the service's key and checks every signature of the card against its
        /// data; gives the card's data (.xml) and the card (the zip) itself
        /// </summary>
        private byte[] Open(byte[] envelope, out byte[] card)
        {
            EnvelopedCms cms = new EnvelopedCms();
            try
            {
                cms.Decode(envelope);
            }
            catch (CryptographicException)
            {
                throw new ServiceFault("Невірний формат звернення: очікується зашифроване звернення");
            }
            try
            {
                cms.Decrypt(new X509Certificate2Collection(certificate));
            }
            catch (CryptographicException)
            {
                throw new ServiceFault("Звернення не вдалося розшифрувати: його зашифровано не для сертифіката служби");
            }
            card = cms.ContentInfo.Content;
            byte[] data = null, signs = null;
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(card)))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        MemoryStream bytes = new MemoryStream();
                        using (Stream stream = entry.Open())
                            stream.CopyTo(bytes);
                        string extension = Path.GetExtension(entry.Name).ToLowerInvariant();
                        if (extension == ".xml")
                            data = bytes.ToArray();
                        else if (extension == ".isf")
                            signs = bytes.ToArray();
                    }
                }
            }
            catch (InvalidDataException)
            {
                throw new ServiceFault("Невірний формат звернення: очікується архів картки");
            }
            if (data == null)
                throw new ServiceFault("Невірний формат звернення: в архіві немає даних картки");
            List<byte[]> signatures = ReadSignatures(signs);
            if (signatures.Count == 0)
                throw new ServiceFault("Звернення не підписано");
            for (int i = 0; i < signatures.Count; i++)
            {
                SignedCms signed = new SignedCms(new ContentInfo(data), true);
                try
                {
                    signed.Decode(signatures[i]);
                    signed.CheckSignature(true);
                }
                catch (CryptographicException)
                {
                    throw new ServiceFault(string.Format("Підпис {0} недійсний: дані картки змінено після підписання або підпис пошкоджено", i + 1));
                }
            }
            return data;
        }

        /// <summary>
        /// The signature block (.isf): Int16 count (-1 when empty), then per signature an Int32 length
        /// and the bytes
        /// </summary>
        private static List<byte[]> ReadSignatures(byte[] block)
        {
            List<byte[]> result = new List<byte[]>();
            if (block == null)
                return result;
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(block));
                for (int count = reader.ReadInt16(); count > 0; count--)
                    result.Add(reader.ReadBytes(reader.ReadInt32()));
            }
            catch (IOException)
            {
                throw new ServiceFault("Блок підписів звернення пошкоджено");
            }
            return result;
        }

        /// <summary>
        /// Remarks on a card that do not stop it: its code differs from the one given, or the same card
        /// was registered already
        /// </summary>
        private List<string> Remarks(string code, byte[] data)
        {
            List<string> remarks = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(data)))
                    doc.LoadXml(reader.ReadToEnd());
            }
            catch (XmlException)
            {
                throw new ServiceFault("Невірний формат даних картки");
            }
            XmlNode cardCode = doc.SelectSingleNode("/root/SUBJECT/members/SUBJECT_DATA/code");
            if (cardCode != null && cardCode.InnerText != code)
                remarks.Add(string.Format("Код ЄДРПОУ {0} не збігається з кодом у картці ({1})", code, cardCode.InnerText));
            string hash = Hash(data);
            foreach (XmlElement request in requests.DocumentElement.ChildNodes)
            {
                if (request.GetAttribute("hash") == hash)
                    remarks.Add(string.Format("Цю картку вже зареєстровано: звернення {0} від {1}", request.GetAttribute("number"), request.GetAttribute("received")));
            }
            return remarks;
        }

        private static string Hash(byte[] data)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(data));
        }
    }
}
