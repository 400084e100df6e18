using Xunit;

namespace Encryption
{
    public class EncryptionTests
    {
        // Seed 5B; then (Asc('H') + 0x5B) % 255 ^ Asc('s') = 0xD0, (Asc('e') + 0xD0) % 255 ^ Asc('e') = 0x53.
        private const string Hex = "5BD053DC3BCF8FDC51A364B56EFC";

        [Fact]
        public void EncryptGivesSeededHex()
        {
            Assert.Equal(Hex, new Encryption().Crypt("E", "secret", "Hello, World!"));
        }

        [Fact]
        public void DecryptGivesTextBack()
        {
            // 'H' takes the Offset > Temp_Key branch, 'e' the wrapped one.
            Assert.Equal("Hello, World!", new Encryption().Crypt("D", "secret", Hex));
            // Text and key beyond one byte a character go as UTF-8 bytes, two hex digits each.
            string Utf8Hex = new Encryption().Crypt("E", "clé", "Grüße, 日本");
            Assert.Equal(2 + 2 * 15, Utf8Hex.Length);
            Assert.Equal("Grüße, 日本", new Encryption().Crypt("D", "clé", Utf8Hex));
        }

        [Fact]
        public void OtherActionGivesNull()
        {
            Assert.Null(new Encryption().Crypt("X", "secret", "Hello"));
        }
    }
}
