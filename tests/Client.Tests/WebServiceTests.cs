/*
 * Tests the client's web-service adapter against a separately started service process. The fixture
 * picks a free loopback port, saves the configured service address, starts the service under mono
 * with the server key and a new temporary data folder, waits for its start line and points the
 * address at it; Dispose restores the address, stops the process and deletes the folder. xUnit
 * creates the fixture once for the class, so both tests share one running service. Card builds the
 * encrypted bytes a client sends for a card.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GostSecurityLibrary;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;
using WebService;
using Xunit;
using ZipLibrary;

namespace Client.Tests
{
    /// <summary>
    /// The register's web-service stand-in (stubs/EdrRkService), started on a free port with an empty
    /// data folder; AppConfig's service address points at it while the tests run.
    /// </summary>
    public class EdrRkServiceFixture : IDisposable
    {
        /// <summary>
        /// A fixed path five levels above the program folder rather than a search; Card also reads
        /// the signer and server certificates from it.
        /// </summary>
        public static readonly string Keys = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/keys"));
        public readonly string Url;
        private readonly Process server;
        private readonly string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string oldUrl;

        public EdrRkServiceFixture()
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the service can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/EdrRkService/EdrRkService.asmx";
            probe.Stop();
            // AppConfig reads Client.exe.config from the current folder when first used
            string cwd = Environment.CurrentDirectory;
            // The working folder changes only around the first AppConfig use and is restored in
            // finally, so the rest of the run keeps its own folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                // Saved so Dispose can put back the address the tests replace.
                oldUrl = AppConfig.Instance.ServiceName;
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            // Each argument is quoted on its own so paths with spaces stay whole; output streams
            // are redirected so the start line and any errors can be read.
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"/Url={1}\" \"/ServerKey={2}\" \"/DataFolder={3}\"",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EdrRkService.exe"), Url, Path.Combine(Keys, "server.pfx"), data))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // ReadLine waits until the service prints its first line or closes its output. A null
            // line fails with the service's error output as message; any other wrong line fails
            // showing that line.
            string started = server.StandardOutput.ReadLine();
            Assert.True(started != null && started.StartsWith("EdrRkService listening"), started ?? server.StandardError.ReadToEnd());
            // Redirected only after the service has reported it is listening.
            AppConfig.Instance.ServiceName = Url;
        }

        public void Dispose()
        {
            AppConfig.Instance.ServiceName = oldUrl;
            // Waiting for exit after Kill lets the process release the data folder before it is
            // deleted.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(data, true);
        }
    }

    public class WebServiceTests : IClassFixture<EdrRkServiceFixture>
    {
        private readonly EdrRkServiceFixture service;

        public WebServiceTests(EdrRkServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// A card as the work folder keeps it (data and signature block packed by ZipUtils), signed by
        /// ivanenko, enveloped for the server certificate as FarmeBlankSendAccost does it
        /// </summary>
        private static byte[] Card(string code, bool sign, bool tamper)
        {
            // Everything is built in a temporary folder that finally removes. The code goes into
            // the data XML; sign adds a detached signature; tamper flips a bit after signing so
            // the signature no longer matches.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                byte[] data = Encoding.UTF8.GetBytes("<root><SUBJECT><members><SUBJECT_DATA><code>" + code + "</code></SUBJECT_DATA></members></SUBJECT></root>");
                MemoryStream block = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(block);
                // The block starts with a short: 1 followed by one length-prefixed signature, or
                // -1 with nothing after it when the card is unsigned.
                writer.Write((short)(sign ? 1 : -1));
                if (sign)
                {
                    // The true flag makes the signature detached, so it carries no data and is
                    // checked against card.xml on its own.
                    SignedCms cms = new SignedCms(new ContentInfo(data), true);
                    cms.ComputeSignature(new CmsSigner(new X509Certificate2(Path.Combine(EdrRkServiceFixture.Keys, "ivanenko.pfx"), "Test1234")));
                    byte[] signature = cms.Encode();
                    writer.Write(signature.Length);
                    writer.Write(signature);
                }
                if (tamper)
                    data[data.Length - 30] ^= 1;
                File.WriteAllBytes(Path.Combine(dir, "card.xml"), data);
                File.WriteAllBytes(Path.Combine(dir, "card.isf"), block.ToArray());
                // Both files are packed into one zip, which is then read back whole to be
                // encrypted.
                ZipUtils.PackFiles(new[] { Path.Combine(dir, "card.isf"), Path.Combine(dir, "card.xml") }, Path.Combine(dir, "card.zip"));

                GostSecurity api = new GostSecurity();
                var cert = api.Instance.CertificateFromBin(File.ReadAllBytes(Path.Combine(EdrRkServiceFixture.Keys, "server.cer")));
                // The zip is enveloped for the server certificate alone, with null as the first
                // argument.
                return api.EncryptData(null, new[] { cert }, File.ReadAllBytes(Path.Combine(dir, "card.zip")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ActivityKindsComeWithTheirCacheId()
        {
            // The cache id must be positive. AK_ID must be decimal, and the row whose AK_ID equals
            // the AK_AK_ID of 01.11 must have code 01.1.
            Assert.True(WebServiceAdapter.Instance.GetActivityKindsCashId() > 0);
            DataTable table = WebServiceAdapter.Instance.GetActivityKinds().Tables["TABLE"];
            DataRow row = table.Select("CODE = '01.11'")[0];
            Assert.Equal(typeof(decimal), table.Columns["AK_ID"].DataType);
            // The parent id is put into the filter as text, which Select parses back as a number.
            Assert.Equal("01.1", table.Select("AK_ID = " + row["AK_AK_ID"])[0]["CODE"]);
            Assert.IsType<DateTime>(row["START_DATE"]);
        }

        [Fact]
        public void RefusalsAndALostServiceReachTheCallerAsServiceErrorsWithTheirText()
        {
            // The check reports what would refuse the card; sending it anyway is refused with the same text
            byte[] card = Card("12345678", true, true);
            // CheckAccost returns the refusal text in its message array instead of throwing;
            // ProcessAccost then throws with the same leading text.
            Assert.StartsWith("Підпис 1 недійсний", WebServiceAdapter.Instance.CheckAccost("12345678", card).message[0]);
            Exception tampered = Record.Exception(() => WebServiceAdapter.Instance.ProcessAccost("12345678", card));
            Assert.StartsWith("Підпис 1 недійсний", tampered.Message);
            // A refusal made by the service is classed as etServiceConnection, the same type as a
            // lost connection below.
            Assert.Equal(MessageExceptionBase.ExceptionType.etServiceConnection, MessageExceptionBase.GetExeptionType(tampered));

            // An unsigned card, with a -1 signature block, is refused with exactly this text.
            Assert.Equal("Звернення не підписано", Record.Exception(() => WebServiceAdapter.Instance.ProcessAccost("12345678", Card("12345678", false, false))).Message);

            // An unknown request number comes back as an error whose message names that number.
            Exception unknown = Record.Exception(() => WebServiceAdapter.Instance.ProcessRequest("12345678", "999999"));
            Assert.Contains("999999", unknown.Message);
            Assert.Equal(MessageExceptionBase.ExceptionType.etServiceConnection, MessageExceptionBase.GetExeptionType(unknown));

            // Points the shared adapter at port 1 on loopback, where the call is expected to fail
            // to connect.
            AppConfig.Instance.ServiceName = "http://127.0.0.1:1/EdrRkService/EdrRkService.asmx";
            try
            {
                Exception lost = Record.Exception(() => WebServiceAdapter.Instance.ProcessRequest("12345678", "1"));
                Assert.StartsWith("Помилка підчас встановлення з'єднаня з Web-службою.", lost.Message);
                Assert.Equal(MessageExceptionBase.ExceptionType.etServiceConnection, MessageExceptionBase.GetExeptionType(lost));
            }
            finally
            {
                // Restored in finally so a failed assert cannot leave the shared fixture's address
                // unusable for the other test.
                AppConfig.Instance.ServiceName = service.Url;
            }
        }
    }
}
