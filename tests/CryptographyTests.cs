/*
 * Checks that the Cryptography helpers round-trip text with an eight-character key and decrypt the
 * configured connection string.
 */
using Cryptographys;
using Xunit;

namespace Tests
{
    public class CryptographyTests
    {
        [Fact]
        public void EncryptThenDecryptGivesBackTheTextWithTheSameKeyOnly()
        {
            // Only the first eight characters of the key count, so "KEY12345" decrypts text
            // encrypted with the longer key.
            string cipher = Cryptography.Encrypt("Data Source=localhost;Pwd=ä€;", "KEY12345-rest-ignored");
            Assert.NotEqual("Data Source=localhost;Pwd=ä€;", cipher);
            Assert.Equal("Data Source=localhost;Pwd=ä€;", Cryptography.Decrypt(cipher, "KEY12345"));
            Assert.ThrowsAny<System.Exception>(() => Cryptography.Decrypt(cipher, "OTHERKEY"));
        }

        [Fact]
        public void GetDecryptedConnectionStringGivesTheDecryptedSetting()
        {
            // The expected text is the decrypted form of the connection string setting in the test
            // configuration.
            Assert.Equal("Data Source=localhost;Initial Catalog=RenveLioV2.7;User ID=sa;Pwd=YOUR_PASSWORD;", Cryptography.GetDecryptedConnectionString());
        }
    }
}
