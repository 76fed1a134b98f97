/*
 * Wraps a library certificate object and exposes its subject fields, issuer, serial and name. The
 * constructor copies every subject field once through GetSubjectInfo and then parses the
 * certificate bytes to set Stamp when the extended key usage list contains cDigitalStampOid.
 * Issuer, Serial, Name and SaveToBin query the wrapped object on every call instead of caching.
 * TimeStamp is the only writable member and stays null until a caller sets it. getXml writes the
 * non-empty values as one flat CertificateInfo element.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using OblaNo;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Інформація про сертифікат
    /// </summary>
    public class Certificate
    {
        /// <summary>
        /// Wrapped library object. It is assigned in the constructor before CheckStamp runs, which
        /// needs it.
        /// </summary>
        private readonly ICertificate certificate;

        /// <summary>
        /// The subject fields are filled once by GetSubjectInfo in the constructor and are
        /// readonly, so the properties return that snapshot.
        /// </summary>
        private readonly string commonName;
        private readonly string country;
        private readonly string state;
        private readonly string locality;
        private readonly string orgName;
        private readonly string orgUnitName;
        private readonly string title;
        private readonly string surname;
        private readonly string givenName;
        private readonly string address;
        private readonly string eMailAddress;
        private readonly string dnsName;
        private readonly string phone;
        private readonly string specialCode;
        private readonly string drfoCode;

        /// <summary>
        /// Null until a caller assigns TimeStamp. getXml leaves the TimeStamp element out while it
        /// is null or empty.
        /// </summary>
        private string timeStamp;
        /// <summary>
        /// False by default. Only CheckStamp sets it, during construction.
        /// </summary>
        private bool stamp;
        /// <summary>
        /// Compared as an exact string against each extended key usage value. No prefix or partial
        /// match counts.
        /// </summary>
        private readonly string cDigitalStampOid = "1.2.804.2.1.1.1.3.9";

        internal Certificate(ICertificate certificate)
        {
            // The call goes through the parameter. A null certificate throws
            // NullReferenceException here, before any field is set.
            certificate.GetSubjectInfo(out commonName, out country, out state, out locality, out orgName, out orgUnitName,
                out title, out surname, out givenName, out address, out eMailAddress, out dnsName, out phone, out specialCode, out drfoCode);

            this.certificate = certificate;
            // Must follow the assignment above, because CheckStamp reads the certificate field to
            // get the bytes.
            CheckStamp();
        }

        /// <summary>
        /// Чи є сертифікат печаткою
        /// </summary>
        public bool Stamp
        {
            get { return stamp; }
        }

        public string Issuer
        {
            get { return certificate.GetIssuer(); }
        }

        public string CommonName
        {
            get { return commonName; }
        }

        public string Country
        {
            get { return country; }
        }

        public string State
        {
            get { return state; }
        }

        public string Locality
        {
            get { return locality; }
        }

        public string OrgName
        {
            get { return orgName; }
        }

        public string OrgUnitName
        {
            get { return orgUnitName; }
        }

        public string Title
        {
            get { return title; }
        }

        public string Surname
        {
            get { return surname; }
        }

        public string GivenName
        {
            get { return givenName; }
        }

        public string Address
        {
            get { return address; }
        }

        public string EMailAddress
        {
            get { return eMailAddress; }
        }

        public string DnsName
        {
            get { return dnsName; }
        }

        public string Phone
        {
            get { return phone; }
        }

        public string SpecialCode
        {
            get { return specialCode; }
        }

        /// <summary>
        /// Серійний номер сертифікату
        /// </summary>
        public string Serial
        {
            get { return certificate.GetSerial(); }
        }

        /// <summary>
        /// Позначка часу
        /// </summary>
        public string TimeStamp
        {
            set { timeStamp = value; }
            get { return timeStamp; }
        }

        /// <summary>
        /// Ім’я власника у з сертифікату
        /// </summary>
        public string Name
        {
            get { return certificate.GetCommonName(); }
        }

        private void CheckStamp()
        {
            // Null or empty bytes skip parsing entirely and leave stamp false.
            byte[] certInBytes = certificate.SaveToBin();
            if (certInBytes != null && certInBytes.Length > 0)
            {
                // X509Certificate2 parses the bytes. Malformed bytes raise a
                // CryptographicException that leaves the Certificate constructor unhandled.
                var cert = new X509Certificate2(certInBytes);
                for (int i = 0; i < cert.Extensions.Count; i++)
                {
                    // Stamp is checked at the top of each outer pass. The inner break only leaves
                    // the usage loop, so this check is what stops the scan of further extensions
                    // once a match is found.
                    if (Stamp)
                        break;
                    if (cert.Extensions[i] is X509EnhancedKeyUsageExtension)
                    {
                        X509EnhancedKeyUsageExtension edk = (X509EnhancedKeyUsageExtension)cert.Extensions[i];
                        for (int j = 0; j < edk.EnhancedKeyUsages.Count; j++)
                        {
                            // Value is the dotted OID string of the usage, which is why a plain
                            // string comparison is enough.
                            if (edk.EnhancedKeyUsages[j].Value == cDigitalStampOid)
                            {
                                stamp = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Повертає сертифікат у двійковому вигляді
        /// </summary>
        /// <returns>Двійкове представлення сертифіката або null</returns>
        public object SaveToBin()
        {
            // Returns the library's byte array typed as object, so callers must cast it to byte[].
            if(certificate != null)
                return certificate.SaveToBin();
            return null;
        }

        /// <summary>
        /// Сохранить обьект в строку XML
        /// </summary>
        /// <returns>XML представление обьекта</returns>
        public string getXml()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings set = new XmlWriterSettings();
            set.CloseOutput = true; 
            // No indentation and no declaration, so the result is a single-line fragment suitable
            // for embedding in other XML.
            set.Indent = false;
            set.OmitXmlDeclaration = true;//выкинуть <?xml version="1.0" encoding="utf-8"?>
            set.Encoding = System.Text.Encoding.UTF8;
            using (XmlWriter writer = XmlWriter.Create(sb, set))
            {
                // Because OmitXmlDeclaration is set, this call emits no declaration text.
                writer.WriteStartDocument(false);
                writer.WriteStartElement("CertificateInfo");
                // Each element is written only for a non-null, non-empty value, so missing fields
                // produce no element rather than an empty one. Element order is fixed by the order
                // of these calls.
                if (!String.IsNullOrEmpty(this.CommonName))
                    writer.WriteElementString("CommonName", this.CommonName);
                if (!String.IsNullOrEmpty(this.Issuer))
                    writer.WriteElementString("Issuer", this.Issuer);
                if (!String.IsNullOrEmpty(this.Issuer))
                    writer.WriteElementString("Stamp", this.Stamp ? "1" : "0");
                if (!String.IsNullOrEmpty(this.Country))
                    writer.WriteElementString("Country", this.Country);
                if (!String.IsNullOrEmpty(this.State))
                    writer.WriteElementString("State", this.State);
                if (!String.IsNullOrEmpty(this.Locality))
                    writer.WriteElementString("Locality", this.Locality);
                if (!String.IsNullOrEmpty(this.OrgName))
                    writer.WriteElementString("OrgName", this.OrgName);
                if (!String.IsNullOrEmpty(this.OrgUnitName))
                    writer.WriteElementString("OrgUnitName", this.OrgUnitName);
                if (!String.IsNullOrEmpty(this.Title))
                    writer.WriteElementString("Title", this.Title);
                if (!String.IsNullOrEmpty(this.Surname))
                    writer.WriteElementString("Surname", this.Surname);
                if (!String.IsNullOrEmpty(this.GivenName))
                    writer.WriteElementString("GivenName", this.GivenName);
                if (!String.IsNullOrEmpty(this.Address))
                    writer.WriteElementString("Address", this.Address);
                // The element is named Email although the property is EMailAddress. Readers of
                // this XML must use Email.
                if (!String.IsNullOrEmpty(this.EMailAddress))
                    writer.WriteElementString("Email", this.EMailAddress);
                if (!String.IsNullOrEmpty(this.DnsName))
                    writer.WriteElementString("DnsName", this.DnsName);
                if (!String.IsNullOrEmpty(this.Phone))
                    writer.WriteElementString("Phone", this.Phone);
                if (!String.IsNullOrEmpty(this.SpecialCode))
                    writer.WriteElementString("SpecialCode", this.SpecialCode);
                if (!String.IsNullOrEmpty(this.TimeStamp))
                    writer.WriteElementString("TimeStamp", this.TimeStamp);
                // Name comes live from the wrapped object's GetCommonName, not from the commonName
                // field, so CommonName and Name are separate elements that may both appear.
                if (!String.IsNullOrEmpty(this.Name))
                    writer.WriteElementString("Name", this.Name);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
            // For a certificate with only a common name and an issuer, the result looks like
            // <CertificateInfo><CommonName>…</CommonName><Issuer>…</Issuer><Stamp>0</Stamp><Name>…</Name></CertificateInfo>.
            return sb.ToString();
        }
    }
}
