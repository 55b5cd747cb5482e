/*
 * Calls MisaZo.Common helpers in-process, without the site. Bad input converts to 0, false or a
 * year-1900 date, and 3.455 rounded to two places gives 3.46. Passwords hash to uppercase hex
 * SHA-1, and triple-DES text decrypts back unchanged.
 */
using MisaZo.Common;
using Xunit;

namespace MisaZo.Tests
{
    public class CommonTests
    {
        [Fact]
        public void Conversions_GiveZeroOrTheValue()
        {
            Assert.Equal(12, "12".ChangeStrToInt());
            Assert.Equal(0, "12a".ChangeStrToInt());
            Assert.Equal(3.46m, Util.ChangeStrToDecimal("3.455", 2));
            Assert.True("True".ChangeStrToBool());
            Assert.False("x".ChangeStrToBool());
            Assert.Equal(1900, "not a date".ConvertToDateTime().Year);
        }

        [Fact]
        public void OperatorPassword_IsSha1AsTheInstallerStoresIt()
        {
            Assert.Equal("D0A5FEC832A1855B8EE7277EB83B466CA7D31D24", Util.EncryptPassword("admin", "SHA1"));
        }

        [Fact]
        public void Rights_AreFoundOnlyWhenListed()
        {
            // 16 is found in 1|16| but 6 is not, although 6 occurs inside 16, so the lookup
            // matches whole entries only.
            Assert.True(Util.JudgeRights(16, "1|16|"));
            Assert.False(Util.JudgeRights(6, "1|16|"));
            Assert.False(Util.JudgeRights(1, ""));
        }

        [Fact]
        public void TripleDes_DecryptsWhatItEncrypts()
        {
            string secret = Util.triDes.Encrypt("key|商户|2088");
            Assert.NotEqual("key|商户|2088", secret);
            Assert.Equal("key|商户|2088", Util.triDes.Decrypt(secret));
        }
    }
}
