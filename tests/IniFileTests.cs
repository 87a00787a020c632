/*
 * Writes values to a fresh .ini file under the temp folder and checks how IniFile reads them back.
 * GetIniString gives the default when the file, section or key is absent, and a later write of the
 * same key replaces the earlier value. GetIniInteger gives the default for text that is not a
 * number. GetIniBoolean reads "True" but falls back to the default for "1". The finally block
 * deletes the file even when an assertion fails.
 */
using System.IO;
using Xunit;

namespace JavaScriptCompressor.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void MissingOrMalformedValuesGiveTheDefault()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            var ini = new IniFile(path);
            // no file yet
            Assert.Equal("none", ini.GetIniString("directory", "inputPath", "none"));

            ini.SetIniString("directory", "inputPath", "C:\\in");
            ini.SetIniString("initialize", "lineBreak", "80");
            ini.SetIniString("initialize", "ansyncWateTime", "fast");
            ini.SetIniString("initialize", "formatting", "1");
            ini.SetIniString("directory", "inputPath", "/work/in");
            try
            {
                // a later write replaces the value
                Assert.Equal("/work/in", ini.GetIniString("directory", "inputPath"));
                // missing key, missing section
                Assert.Equal("none", ini.GetIniString("directory", "outputPath", "none"));
                Assert.Equal("none", ini.GetIniString("other", "inputPath", "none"));

                Assert.Equal(80, ini.GetIniInteger("initialize", "lineBreak", 5));
                // "fast" is not a number, so the default 5 comes back.
                Assert.Equal(5, ini.GetIniInteger("initialize", "ansyncWateTime", 5));
                Assert.Equal(5, ini.GetIniInteger("initialize", "missing", 5));
                // only "true" or "false" are booleans
                Assert.True(ini.GetIniBoolean("initialize", "formatting", true));
                Assert.False(ini.GetIniBoolean("initialize", "formatting", false));
                ini.SetIniString("initialize", "formatting", "True");
                // "True" with a capital letter is accepted, so the comparison ignores case.
                Assert.True(ini.GetIniBoolean("initialize", "formatting", false));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
