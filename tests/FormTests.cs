/*
 * Opens the main form against a .ini file beside the test executable. Checks that the form shows
 * what the file holds, that choosing a tool switches the tool path and option groups, and that
 * saved settings return at the next start. Both the constructor and Dispose delete the file, so
 * each test starts from no settings. Parallel runs are turned off for the assembly because every
 * test here uses that one file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The form tests share one .ini file, and each run of a compressor waits for its tools.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JavaScriptCompressor.Tests
{
    public class FormTests : IDisposable
    {
        // IniFile("") keeps the settings beside the running exe, as the form does.
        private static readonly string iniPath = Path.ChangeExtension(Application.ExecutablePath, ".ini");
        private readonly IniFile ini = new IniFile("");

        public FormTests()
        {
            // File.Delete does nothing when the file is absent, so the first test needs no special
            // case.
            File.Delete(iniPath);
        }

        public void Dispose()
        {
            File.Delete(iniPath);
        }

        private static JavaScriptCompressor Open()
        {
            var form = new JavaScriptCompressor();
            // Show raises Load, which reads the .ini file.
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too, so controls inside group boxes are found. Single
            // throws if a name is absent or appears twice, so a renamed control fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        private void WriteToolPaths()
        {
            // Each tool gets a distinct path, so the path box shows which tool is chosen.
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_YUI, "/tools/yui.jar");
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_GOOGLE, "/tools/compiler.jar");
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_JSMIN, "/tools/jsmin");
        }

        [Fact]
        public void StartShowsWhatTheIniFileHolds()
        {
            WriteToolPaths();
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_INPUT_DIRECTORY_PATH, "/work/スクリプト");
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_OUTPUT_DIRECTORY_PATH, "/work/out");
            // The value is the name of the radio button to check.
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_SELECT_EXECUTE, "GoogleCompressor");
            // "ansynchronous" is stored as spelled, matching the name of the radio button.
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_SELECT_SYNCHRONOUS, "ansynchronous");
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_COMPRESS_LEVEL, "0");
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_WARNING_LEVEL, "1");
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_FORMATTING, "True");
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_YUI_LINE_BREAK_COUNT, "80");
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_ANSYNC_WATETIME, "50");

            // Disposing the form at the end of the using block closes it before the next test
            // opens another.
            using (var form = Open())
            {
                Assert.Equal("/work/スクリプト", Find<TextBox>(form, "inputPath").Text);
                Assert.Equal("/work/out", Find<TextBox>(form, "outputPath").Text);
                Assert.True(Find<RadioButton>(form, "GoogleCompressor").Checked);
                Assert.Equal("/tools/compiler.jar", Find<TextBox>(form, "executePath").Text);
                Assert.True(Find<RadioButton>(form, "ansynchronous").Checked);
                Assert.Equal(0, Find<ComboBox>(form, "GoogleCompressLevel").SelectedIndex);
                Assert.Equal(1, Find<ComboBox>(form, "GoogleWarningLevel").SelectedIndex);
                Assert.True(Find<CheckBox>(form, "GoogleFormatting").Checked);
                Assert.Equal("80", Find<TextBox>(form, "YuiLineBreakCount").Text);
                Assert.Equal("50", Find<TextBox>(form, "WateTimeTextbox").Text);
            }
        }

        [Fact]
        public void ChoosingAToolShowsItsPathAndOptions()
        {
            WriteToolPaths();
            using (var form = Open())
            {
                // With no tool saved, Yui is chosen.
                Assert.Equal("/tools/yui.jar", Find<TextBox>(form, "executePath").Text);
                Assert.True(Find<GroupBox>(form, "YuiOptionGroupBox").Visible);
                Assert.False(Find<GroupBox>(form, "GoogleOptionGroupBox").Visible);

                // Setting Checked raises the change handlers at once, so the path box and groups
                // update before the next asserts.
                Find<RadioButton>(form, "GoogleCompressor").Checked = true;
                Assert.Equal("/tools/compiler.jar", Find<TextBox>(form, "executePath").Text);
                Assert.False(Find<GroupBox>(form, "YuiOptionGroupBox").Visible);
                Assert.True(Find<GroupBox>(form, "GoogleOptionGroupBox").Visible);

                Find<RadioButton>(form, "JsMinCompressor").Checked = true;
                Assert.Equal("/tools/jsmin", Find<TextBox>(form, "executePath").Text);
                Assert.False(Find<GroupBox>(form, "YuiOptionGroupBox").Visible);
                Assert.False(Find<GroupBox>(form, "GoogleOptionGroupBox").Visible);

                // The wait time is shown only for asynchronous runs.
                Assert.False(Find<TextBox>(form, "WateTimeTextbox").Visible);
                Find<RadioButton>(form, "ansynchronous").Checked = true;
                Assert.True(Find<TextBox>(form, "WateTimeTextbox").Visible);
            }
        }

        [Fact]
        public void SavedSettingsAreShownAtTheNextStart()
        {
            // The .ini file was deleted, so this first form starts from defaults.
            using (var form = Open())
            {
                Find<TextBox>(form, "inputPath").Text = "/work/in";
                Find<TextBox>(form, "outputPath").Text = "/work/out";
                Find<RadioButton>(form, "JsMinCompressor").Checked = true;
                Find<RadioButton>(form, "ansynchronous").Checked = true;
                Find<ComboBox>(form, "GoogleCompressLevel").SelectedIndex = 0;
                Find<ComboBox>(form, "GoogleWarningLevel").SelectedIndex = 1;
                // The Google and Yui options are set even though jsmin is chosen, to show that
                // every setting is saved, not only those of the chosen tool.
                Find<CheckBox>(form, "GoogleFormatting").Checked = true;
                Find<TextBox>(form, "YuiLineBreakCount").Text = "120";
                Find<TextBox>(form, "WateTimeTextbox").Text = "20";
                // Execute_Click saves through SaveDirectory after a successful run.
                typeof(JavaScriptCompressor).GetMethod("SaveDirectory", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            }

            // A second form reads the file that the first one wrote.
            using (var form = Open())
            {
                Assert.Equal("/work/in", Find<TextBox>(form, "inputPath").Text);
                Assert.Equal("/work/out", Find<TextBox>(form, "outputPath").Text);
                Assert.True(Find<RadioButton>(form, "JsMinCompressor").Checked);
                // This test saved no tool paths, so the form shows a path that ends in jsmin.exe
                // rather than one from the .ini file.
                Assert.EndsWith("jsmin.exe", Find<TextBox>(form, "executePath").Text);
                Assert.True(Find<RadioButton>(form, "ansynchronous").Checked);
                Assert.Equal(0, Find<ComboBox>(form, "GoogleCompressLevel").SelectedIndex);
                Assert.Equal(1, Find<ComboBox>(form, "GoogleWarningLevel").SelectedIndex);
                Assert.True(Find<CheckBox>(form, "GoogleFormatting").Checked);
                Assert.Equal("120", Find<TextBox>(form, "YuiLineBreakCount").Text);
                Assert.Equal("20", Find<TextBox>(form, "WateTimeTextbox").Text);
            }
        }
    }
}
