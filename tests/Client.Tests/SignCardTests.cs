/*
 * Signs test cards and reads their signers back through the program's own code paths. The static
 * constructor copies the test keys and certificates beside the test binaries and refreshes the
 * certificate storage. Sign loads a private key into the shared KeyKeeper.PrivKey and has
 * FrameReadKey write the signature into the card's zip. Signers reads each signer back through
 * CommandVerifySigners by reflection. Card builds a zip from card data and an optional signature
 * block, and Quiet runs each step with a timer that closes any window it opens, so an unexpected
 * message fails the test instead of blocking it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Commands;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Xunit;
using ZipLibrary;

namespace Client.Tests
{
    /// <summary>
    /// Signing a card (READ_SIGN: FrameReadKey.SignFile writes the signature block into the card's
    /// zip) and reading its signers (VERIFY_SIGNERS: CommandVerifySigners checks each one through
    /// DataAdapter.VerifyFile), with the stand-in's test keys (stubs/keys).
    /// </summary>
    public class SignCardTests
    {
        /// <summary>
        /// Directory of the test keys. The static constructor finds it once, and the tests also use
        /// it to build signatures directly.
        /// </summary>
        private static readonly string Keys;

        static SignCardTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' directory until one of its ancestors holds
            // stubs/keys.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "keys")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Keys = Path.Combine(dir, "stubs", "keys");
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Keys"));
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Certificates"));
            foreach (string name in new[] { "petrenko", "ivanenko" })
            {
                // Overwriting is allowed, so a rerun over files left from an earlier run still
                // succeeds.
                File.Copy(Path.Combine(Keys, name + ".pfx"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Keys", name + ".pfx"), true);
                File.Copy(Path.Combine(Keys, name + ".cer"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Certificates", name + ".cer"), true);
            }
            // Refreshed after the copy so the storage sees the certificates just placed in
            // Certificates.
            DataAdapter.SignLibrary.CertificateStorage.Refresh();
        }

        /// <summary>Loads a signer's key as READ_KEY leaves it, then signs the card as READ_SIGN does.</summary>
        private static void Sign(string card, string signer)
        {
            // The key is read from the Keys directory by carrier and file name. It must be in
            // KeyKeeper before SignFile runs, because SignFile signs with it.
            KeyKeeper.PrivKey = DataAdapter.SignLibrary.KeyCarriers.FindKeyCarrier("Файлова система (каталог Keys)", signer).ReadPrivateKey("", "Test1234");
            FrameReadKey frame = new FrameReadKey();
            // Uses the same op_type that SignedNotice passes to the READ_SIGN command.
            frame.ParamSet.Add(new Param("op_type", 81.0), true);
            Assert.True(Quiet(() => frame.SignFile(card)));
        }

        /// <summary>The signers as VERIFY_SIGNERS shows them.</summary>
        private static CertificateInfo[] Signers(string card)
        {
            MethodInfo read = typeof(CommandVerifySigners).GetMethod("SignFile", BindingFlags.NonPublic | BindingFlags.Static);
            // The private static method is invoked directly, without the command's window, and its
            // certificate list comes back in the order of the block's entries.
            return ((Signers)Quiet(() => read.Invoke(null, new object[] { card }))).CertificateInfo;
        }

        private static string Card(string dir, string text, byte[] signs)
        {
            // The file names inside dir are fixed, so a second card built in the same directory
            // replaces the first.
            string xml = Path.Combine(dir, "card.xml"), isf = Path.Combine(dir, "card.isf"), card = Path.Combine(dir, "card.zip");
            File.WriteAllText(xml, text);
            if (signs != null)
                File.WriteAllBytes(isf, signs);
            // With a signature block, card.isf is packed before card.xml; without one, the zip
            // holds only the data.
            ZipUtils.PackFiles(signs == null ? new[] { xml } : new[] { isf, xml }, card);
            return card;
        }

        /// <summary>
        /// Runs a step that must show no error: a window it opens is closed (a question is answered
        /// Yes, as the user re-signing does) and any other window fails the test.
        /// </summary>
        private static T Quiet<T>(Func<T> step)
        {
            string shown = null;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // A copy is taken because closing a form removes it from Application.OpenForms
                // during the loop.
                Form[] forms = new Form[Application.OpenForms.Count];
                ((ICollection)Application.OpenForms).CopyTo(forms, 0);
                foreach (Form form in forms)
                {
                    // Setting DialogResult answers a modal question with Yes and ends its loop.
                    // Only the last of any other windows is remembered in shown.
                    if (form is Mileren.MELREZA.Common.Question)
                        form.DialogResult = DialogResult.Yes;
                    else
                    {
                        shown = form.GetType().Name + " " + form.Text;
                        form.Close();
                    }
                }
            };
            // The timer ticks only while step pumps messages, such as inside a modal window's
            // loop; a step that opens no window runs untouched.
            timer.Start();
            try
            {
                T result = step();
                // Checked before the result is returned, so a step that succeeded but showed a
                // window still fails.
                Assert.Null(shown);
                return result;
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void CardSignedTwiceListsBothSignersWhoVerifyUntilTheCardChanges()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string card = Card(dir, "<root><SUBJECT><code>12345678</code></SUBJECT></root>", null);
                // Two keys sign in turn, so the block then holds two entries in signing order.
                Sign(card, "petrenko");
                Sign(card, "ivanenko");

                Assert.Equal(2, DataAdapter.GetSignNumbers(card));
                CertificateInfo[] signers = Signers(card);
                Assert.Equal(new[] { "Петренко Петро Петрович", "Іваненко Іван Іванович" }, Array.ConvertAll(signers, s => s.CommonName));
                Assert.True(signers[0].Valid && signers[1].Valid);
                // The serials shown match the certificates read from the card, entry by entry.
                Assert.Equal(Array.ConvertAll(signers, s => s.Serial), Array.ConvertAll(DataAdapter.GetCertificates(card), c => c.GetSerial()));

                // The card's data changes under the same signatures.
                Hashtable parts = DataAdapter.SplitData(File.ReadAllBytes(card), DataAdapter.SplitDataType.All);
                card = Card(dir, "<root><SUBJECT><code>12345679</code></SUBJECT></root>", (byte[])parts["Signs"]);
                signers = Signers(card);
                Assert.Equal(2, signers.Length);
                // Both entries are still listed, but neither verifies.
                Assert.False(signers[0].Valid || signers[1].Valid);
            }
            finally
            {
                // Removes the temporary directory and its cards even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Runs READ_SIGN with a key loaded on the cards chosen on the page; whether it told that the files are signed.</summary>
        private static bool SignedNotice(params string[] cards)
        {
            ICommand command = Builder.CreateCommand("READ_SIGN");
            command.ParamSet.Add("op_type", 81.0);
            IDataClassCollection files = DCFactory.CreateDataClassCollection();
            foreach (string card in cards)
                files.Add(new FileObject { Full_name = card, Name = Path.GetFileName(card) });
            command.ParamSet.Add("Files", files);
            command.Execute();
            // SingleOrDefault throws when more than one notice is open, so only one notice or none
            // is allowed.
            MessageOk notice = Application.OpenForms.OfType<MessageOk>().SingleOrDefault();
            if (notice != null)
                notice.Close();
            return notice != null;
        }

        [Fact]
        public void SigningChosenCardsTellsTheyAreSignedOnlyWhenEachIs()
        {
            string dir = CardSteps.Install();
            try
            {
                const string text = "<root><SUBJECT><code>12345678</code></SUBJECT></root>";
                // Card uses fixed file names, so each card gets its own subdirectory.
                Directory.CreateDirectory(Path.Combine(dir, "a"));
                Directory.CreateDirectory(Path.Combine(dir, "b"));
                // An archive without the card's data cannot be signed; the card after it can.
                string note = Path.Combine(dir, "note.txt");
                File.WriteAllText(note, "-");
                string noData = Path.Combine(dir, "nodata.zip");
                ZipUtils.PackFiles(new[] { note }, noData);
                // The key is loaded once and used by both READ_SIGN runs.
                KeyKeeper.PrivKey = DataAdapter.SignLibrary.KeyCarriers.FindKeyCarrier("Файлова система (каталог Keys)", "ivanenko").ReadPrivateKey("", "Test1234");
                // One file in the choice cannot be signed, so no notice is given even though the
                // card after it is signed.
                Assert.False(SignedNotice(noData, Card(Path.Combine(dir, "a"), text, null)));
                Assert.True(SignedNotice(Card(Path.Combine(dir, "b"), text, null)));
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }

        [Fact]
        public void SignatureBlockKeepsLongEntriesCountsAnEmptyHeaderAndReplacesASignerInPlace()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                const string text = "<root><SUBJECT><code>12345678</code></SUBJECT></root>";
                // A header of 0xFFFF means no signatures: the first one makes the count 1.
                string card = Card(dir, text, new byte[] { 0xFF, 0xFF });
                Sign(card, "ivanenko");
                Assert.Equal(1, DataAdapter.GetSignNumbers(card));

                // Petrenko's earlier signature, longer than the one he makes now, first in the
                // block; then an entry of 40000 bytes that is no signature (its 4-byte length
                // read whole); re-signing replaces his entry and keeps the later ones.
                SignedCms cms = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes(text)), true);
                CmsSigner signer = new CmsSigner(new X509Certificate2(Path.Combine(Keys, "petrenko.pfx"), "Test1234"));
                // The long document-name attribute makes this earlier signature larger than the
                // one the same key makes through SignFile.
                signer.SignedAttributes.Add(new Pkcs9DocumentName(new string('x', 3000)));
                cms.ComputeSignature(signer, true);
                byte[] old = cms.Encode();
                // Block layout: a 2-byte entry count, then each entry as a 4-byte length followed
                // by that many bytes.
                MemoryStream block = new MemoryStream();
                block.Write(BitConverter.GetBytes((short)2), 0, 2);
                block.Write(BitConverter.GetBytes(old.Length), 0, 4);
                block.Write(old, 0, old.Length);
                // 40000 is more than a 2-byte signed value can hold, so only a reader that takes
                // the whole 4-byte length finds the end of this entry.
                block.Write(BitConverter.GetBytes(40000), 0, 4);
                block.Write(new byte[40000], 0, 40000);
                card = Card(dir, text, block.ToArray());

                // Re-signing with the first entry's key replaces that entry where it stands. The
                // other key then adds a third entry after the zero-filled one.
                Sign(card, "petrenko");
                Sign(card, "ivanenko");

                Assert.Equal(3, DataAdapter.GetSignNumbers(card));
                CertificateInfo[] signers = Signers(card);
                Assert.Equal(3, signers.Length);
                Assert.True(signers[0].Valid && signers[2].Valid);
                Assert.Equal("Петренко Петро Петрович", signers[0].CommonName);
                // The zero-filled entry is still listed as a signer, but with a nonzero error
                // code.
                Assert.NotEqual(0, signers[1].ErrorCode);
                Assert.Equal("Іваненко Іван Іванович", signers[2].CommonName);
                byte[] signs = (byte[])DataAdapter.SplitData(File.ReadAllBytes(card), DataAdapter.SplitDataType.Signs)["Signs"];
                // The first entry's length sits at offset 2, right after the count. Being shorter
                // than the old signature shows the entry was replaced rather than appended.
                Assert.True(BitConverter.ToInt32(signs, 2) < old.Length);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
