/*
 * Checks GetFileEncoding.GetCode on the same Japanese line encoded several ways. ASCII, UTF-8 and
 * UTF-16 input return the shared Encoding instances. Shift_JIS, EUC-JP and ISO-2022-JP input are
 * checked by code page. Bytes with control codes return null.
 */
using System.Text;
using Xunit;

namespace JavaScriptCompressor.Tests
{
    public class GetFileEncodingTests
    {
        [Fact]
        public void GetCodeTellsTheEncodingOfTheBytes()
        {
            const string text = "var greeting = \"こんにちは\";\r\n";

            // Input of only ASCII bytes is reported as ASCII, not UTF-8.
            Assert.Equal(Encoding.ASCII, GetFileEncoding.GetCode(Encoding.ASCII.GetBytes("var a = 1;\r\n")));
            Assert.Equal(Encoding.UTF8, GetFileEncoding.GetCode(Encoding.UTF8.GetBytes(text)));
            // Compared by code page, because GetEncoding need not return the same instance that
            // GetCode does.
            Assert.Equal(932, GetFileEncoding.GetCode(Encoding.GetEncoding(932).GetBytes(text)).CodePage);
            Assert.Equal(51932, GetFileEncoding.GetCode(Encoding.GetEncoding(51932).GetBytes(text)).CodePage);
            // ESC $ B
            Assert.Equal(50220, GetFileEncoding.GetCode(Encoding.GetEncoding(50220).GetBytes(text)).CodePage);
            Assert.Equal(Encoding.Unicode, GetFileEncoding.GetCode(Encoding.Unicode.GetBytes(text)));
            // control bytes make it binary
            Assert.Null(GetFileEncoding.GetCode(new byte[] { 0x47, 0x49, 0x46, 0x01, 0x02, 0x41 }));
        }
    }
}
