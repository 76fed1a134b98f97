/*
 * Signs random byte arrays with a test private key read from a file-system key carrier, verifies
 * them back into signer and time-stamp details, and checks the library's error codes for a changed
 * byte, a wrong password and a key owner whose certificate is absent. The static constructor runs
 * before any test: it finds the shared keys folder by climbing from the program folder and copies
 * key files and certificates beside the program, where the carrier and the certificate store look.
 * Both tests obtain keys only through ReadKey.
 */
using System;
using System.IO;
using GostSecurityLibrary;
using OblaNo;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Signing and verifying a card through GostSecurity and the signing-library stand-in,
    /// with the test keys of stubs/keys (key files in Keys/, the signers' certificates in Certificates/
    /// beside the program; the stamp's certificate is left out of the store).
    /// </summary>
    public class SigningTests
    {
        /// <summary>
        /// Absolute path of the stubs/keys folder, found once by the static constructor.
        /// </summary>
        private static readonly string Keys;

        static SigningTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Each pass climbs one folder; TrimEnd strips the trailing slash of BaseDirectory so
            // GetDirectoryName drops a whole level. If no ancestor holds stubs/keys, dir becomes
            // null at the root and Path.Combine throws, failing the class setup.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "keys")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Keys = Path.Combine(dir, "stubs", "keys");
            string carrier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Keys");
            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Certificates");
            Directory.CreateDirectory(carrier);
            Directory.CreateDirectory(store);
            // All three key files go to the carrier, overwriting older copies, but only two
            // certificates go to the store; KeyIsNotRead depends on the stamp key having no
            // certificate there.
            foreach (string name in new[] { "petrenko", "ivanenko", "stamp" })
                File.Copy(Path.Combine(Keys, name + ".pfx"), Path.Combine(carrier, name + ".pfx"), true);
            foreach (string name in new[] { "petrenko", "ivanenko" })
                File.Copy(Path.Combine(Keys, name + ".cer"), Path.Combine(store, name + ".cer"), true);
        }

        /// <summary>
        /// Finds the named device on the file-system carrier, requires that it needs no login, then
        /// reads its key with an empty first argument and the given password. A bad password or an
        /// absent certificate surfaces here as GostSecurityException.
        /// </summary>
        private static IPrivateKey ReadKey(GostSecurity library, string device, string password)
        {
            KeyCarrier carrier = library.KeyCarriers.FindKeyCarrier("Файлова система (каталог Keys)", device);
            Assert.False(carrier.CarrierType.NeedLogin);
            return carrier.ReadPrivateKey("", password);
        }

        [Theory]
        [InlineData(5000)]
        [InlineData(1048577)] // above 1 MiB: signed and verified in chunks
        public void SignedCardVerifiesAndAChangedByteFails(int size)
        {
            GostSecurity library = new GostSecurity();
            byte[] card = new byte[size];
            // Seeding with the size makes each case's bytes the same on every run.
            new Random(size).NextBytes(card);

            byte[] signature = library.SignData(ReadKey(library, "petrenko", "Test1234"), card);
            Certificate signer;
            ITimeStamp stamp;
            // VerifyData returns the signer and stamp through out parameters; the asserts below
            // check certificate fields and cross-check the serial and stamp time decoded straight
            // from the signature.
            library.VerifyData(card, signature, out signer, out stamp);

            Assert.Equal("Петренко Петро Петрович", signer.CommonName);
            Assert.Equal("Петренко", signer.Surname);
            Assert.Equal("Петро Петрович", signer.GivenName);
            Assert.Equal("3012345678", signer.SpecialCode);
            Assert.Equal(signer.Serial, library.Instance.GetSignerInfo(signature).GetSerial());
            // The stamp time must fall within the five minutes before now.
            Assert.InRange(library.Instance.GetTimeStamp(signature).GetStampTime(), DateTime.Now.AddMinutes(-5), DateTime.Now);

            // Flips the lowest bit of the middle byte, index 2500 for 5000 bytes and 524288 for
            // 1048577, so the length stays the same and only the content differs from what was
            // signed.
            card[size / 2] ^= 1;
            GostSecurityException e = Assert.Throws<GostSecurityException>(() => library.VerifyData(card, signature, out signer, out stamp));
            // ErrorCode is an int, so the expected hex code, whose top bit is set, is converted
            // unchecked.
            Assert.Equal(unchecked((int)0x80040023), e.ErrorCode);
        }

        [Theory]
        [InlineData("petrenko", "Test12345", 0x80040018)] // wrong password
        [InlineData("stamp", "Test1234", 0x80040033)]     // owner's certificate not in the store
        public void KeyIsNotRead(string device, string password, uint code)
        {
            GostSecurityException e = Assert.Throws<GostSecurityException>(() => ReadKey(new GostSecurity(), device, password));
            // The case codes arrive as uint because the hex literals exceed int range; the
            // unchecked cast gives the same int that ErrorCode holds.
            Assert.Equal(unchecked((int)code), e.ErrorCode);
        }
    }
}
