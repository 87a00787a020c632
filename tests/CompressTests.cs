/*
 * Runs the YUI, Closure and jsmin wrappers over a temporary tree of source files, then checks the
 * files they write and the messages they raise. Each test gets a new random folder under the temp
 * path. Sources go under "in", results are read from "out", and Dispose removes the whole folder.
 * Run subscribes to the text and end events, calls doCompress, and waits until the highest end
 * count equals the reported total, so the assertions run after the last tool has ended. A message
 * that starts with "NG  ：" followed by an input path marks a file the tool rejected.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace JavaScriptCompressor.Tests
{
    public class CompressTests : IDisposable
    {
        /// <summary>
        /// The jar paths are absolute, so these tests need the tools installed at exactly these
        /// places.
        /// </summary>
        private const string yuiJar = "/usr/share/java/yuicompressor.jar";
        private const string closureJar = "/usr/share/java/closure-compiler.jar";
        /// <summary>
        /// A parameter and a call give the tools something to rename and a place to break lines, so
        /// their outputs can be told apart.
        /// </summary>
        private const string page = "function twice(value) {\n    return value * 2;\n}\nvar four = twice(2);\n";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private string input { get { return Path.Combine(root, "in"); } }
        private string output { get { return Path.Combine(root, "out"); } }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Texts is a concurrent queue because asynchronous runs may raise events from other
        /// threads. End and Total are read and written under a lock on the report. Total starts at
        /// -1 so the wait cannot end before the first end event: End is 0 and 0 never equals -1.
        /// </summary>
        private class Report
        {
            public readonly ConcurrentQueue<string> Texts = new ConcurrentQueue<string>();
            public int End, Total = -1;
        }

        private void Write(string path, byte[] bytes)
        {
            path = Path.Combine(input, path);
            // Creates the parent folders, so that nested paths such as "sub/page.js" can be
            // written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        private void Write(string path, string text)
        {
            // ASCII turns each non-ASCII character into '?', so only plain text goes through here.
            // The encoding test writes its bytes directly.
            Write(path, Encoding.ASCII.GetBytes(text));
        }

        private string Read(string path)
        {
            return File.ReadAllText(Path.Combine(output, path));
        }

        // A .js at the top, a .js and a .css in a subfolder, and a .js with a syntax error; a
        // .json file and a folder named like a .js file are not for the tools.
        private void MakeTree()
        {
            Write("top.js", "var total = 1 + 2; // sum\n");
            Write("sub/page.js", page);
            Write("sub/style.css", "body {\n    color : red;\n}\n");
            Write("bad.js", "var = ;\n");
            Write("data.json", "{\"total\": 3}\n");
            Write("lib.js/notes.txt", "notes\n");
        }

        // Subscribes both events, as the form does, runs the compressor and waits for the last
        // tool to end; an asynchronous run ends after doCompress has returned.
        private static Report Run(BaseCompressor compressor)
        {
            var report = new Report();
            compressor.TextAppendEvent += (sender, e) => report.Texts.Enqueue(e.Text);
            compressor.EndCompressionEvent += (sender, e) =>
            {
                lock (report)
                {
                    // Keeps the highest end count seen, in case end events from parallel runs
                    // arrive out of order.
                    report.End = Math.Max(report.End, e.EndCount);
                    report.Total = e.TotalCount;
                }
            };
            compressor.doCompress();
            // SpinUntil returns false after 60 seconds and that result is ignored, so a run that
            // hangs shows up as failed assertions. With four tool files, the wait ends when End
            // and Total are both 4.
            SpinWait.SpinUntil(() => { lock (report) return report.End == report.Total; }, 60000);
            return report;
        }

        [Fact]
        public void YuiMinifiesEachFileInPlaceAndReportsTheBadOne()
        {
            MakeTree();
            var report = Run(new YUICompressor(yuiJar, input, output, true, 300, 0));

            // The trailing "// sum" comment and the spaces are gone from the output.
            Assert.Equal("var total=1+2;", Read("top.js"));
            Assert.Equal("function twice(a){return a*2}var four=twice(2);", Read("sub/page.js"));
            Assert.Equal("body{color:red}", Read("sub/style.css"));
            // Only bad.js gives a message; the three files that compress produce none.
            var text = Assert.Single(report.Texts);
            Assert.StartsWith("NG  ：" + Path.Combine(input, "bad.js"), text);
            // The count of 4 is top.js, page.js, style.css and bad.js. The .json file and the
            // folder named lib.js are not counted.
            Assert.Equal(4, report.End);
            Assert.Equal(4, report.Total);
        }

        [Fact]
        public void YuiBreaksLinesAtTheLineBreakCount()
        {
            Write("page.js", page);
            Run(new YUICompressor(yuiJar, input, output, true, 300, 1));

            // A line break count of 1 puts a newline before the closing brace, where a count of 0
            // keeps the output on one line.
            Assert.Equal("function twice(a){return a*2\n}var four=twice(2);", Read("page.js"));
        }

        [Fact]
        public void YuiKeepsShiftJisAndUtf8Text()
        {
            var shiftJis = Encoding.GetEncoding(932);
            Write("greeting.js", shiftJis.GetBytes("var greeting = \"こんにちは\";\n"));
            // UTF-8 "é" alone scores the same for EUC-JP and UTF-8.
            Write("place.js", Encoding.UTF8.GetBytes("var place = \"café\";\n"));
            var report = Run(new YUICompressor(yuiJar, input, output, true, 300, 0));

            // No messages means both files compressed without errors.
            Assert.Empty(report.Texts);
            // The output is read back as Shift_JIS, so the Japanese text survives in the encoding
            // of its input.
            Assert.Equal("var greeting=\"こんにちは\";", shiftJis.GetString(File.ReadAllBytes(Path.Combine(output, "greeting.js"))));
            // Read decodes as UTF-8, which matches how place.js was written.
            Assert.Equal("var place=\"café\";", Read("place.js"));
        }

        [Fact]
        public void ClosureTakesTheChosenLevelsAndFormatting()
        {
            Write("hello.js", "function hello(name) {\n    alert(\"Hello, \" + name);\n}\nhello(\"New user\");\n");
            Write("sub/global.js", "count = 1;\n");

            // compression 強 (ADVANCED) inlines the function; warnings 強 (VERBOSE) refuse an
            // undeclared variable
            var report = Run(new GoogleCompressor(closureJar, input, output, true, 300, 2, 2, false));
            // ADVANCED removes the function and folds its argument into the alert string.
            Assert.Equal("alert(\"Hello, New user\");\n", Read("hello.js"));
            var text = Assert.Single(report.Texts);
            Assert.StartsWith("NG  ：" + Path.Combine(input, "sub", "global.js"), text);
            Assert.Contains("variable count is undeclared", text);

            // compression 中 (SIMPLE) keeps it, warnings 弱 (QUIET) let the variable pass, and
            // pretty printing keeps the lines
            report = Run(new GoogleCompressor(closureJar, input, output, true, 300, 1, 0, true));
            // Pretty printing indents by two spaces and ends the output with an extra blank line.
            // The parameter is still renamed to "a".
            Assert.Equal("function hello(a) {\n  alert(\"Hello, \" + a)\n}\nhello(\"New user\");\n\n", Read("hello.js"));
            Assert.Equal("count = 1;\n\n", Read("sub/global.js"));
            Assert.Empty(report.Texts);
        }

        [Fact]
        public async Task ClosureErrorsLongerThanThePipeDoNotStopASynchronousRun()
        {
            // 2000 undeclared variables give about 140 KB of errors on stderr.
            Write("many.js", string.Concat(Enumerable.Range(0, 2000).Select(i => "count" + i + " = 1;\n")));
            // The run goes on a pool task so that, if the tool blocks writing to a full pipe, only
            // that task hangs and the timeout below can still fail the test.
            var run = Task.Run(() => Run(new GoogleCompressor(closureJar, input, output, true, 300, 1, 2, false)));

            // Fails if the run has not finished within 60 seconds.
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(60000)));
            // The error for the last variable appears in the single message, so the full stderr
            // text was collected.
            Assert.Contains("variable count1999 is undeclared", Assert.Single((await run).Texts));
        }

        [Fact]
        public void JsMinMinifiesEachFileThroughTheShell()
        {
            MakeTree();
            // The test command points ComSpec at stubs/cmd.
            var jsmin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/jsmin"));
            // The input folder ends with a separator, as a drive's root does.
            var report = Run(new JsMinCompressor(jsmin, input + Path.DirectorySeparatorChar, output, true, 300));

            Assert.Equal("var total=1+2;", Read("top.js"));
            Assert.Equal("function twice(value){return value*2;}\nvar four=twice(2);", Read("sub/page.js"));
            Assert.Equal("body{color:red;}", Read("sub/style.css"));
            // The stub passes bad.js through with its spaces removed and raises no message, so the
            // file still counts toward the 4.
            Assert.Equal("var=;", Read("bad.js"));
            Assert.Empty(report.Texts);
            Assert.Equal(4, report.End);
            Assert.Equal(4, report.Total);
        }

        [Fact]
        public void AsynchronousRunEndsWithEveryFileWritten()
        {
            MakeTree();
            // Passing false selects an asynchronous run. The end count confirms that all four
            // files finished before the output is read.
            var report = Run(new YUICompressor(yuiJar, input, output, false, 10, 0));

            Assert.Equal(4, report.End);
            Assert.Equal(4, report.Total);
            Assert.Equal("var total=1+2;", Read("top.js"));
            Assert.Equal("function twice(a){return a*2}var four=twice(2);", Read("sub/page.js"));
            Assert.Equal("body{color:red}", Read("sub/style.css"));
        }
    }
}
