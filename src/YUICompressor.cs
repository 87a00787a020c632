/*
 * Builds the command line that runs a jar through java to compress one input file into one output
 * file, passing the charset found for that input and an optional line-break setting, by overriding
 * GetProcessStartInfo of BaseCompressor.
 */
using System.Text;
using System.Diagnostics;

namespace JavaScriptCompressor
{
    class YUICompressor : BaseCompressor
    {
        private int lineBreakCount;

        public int LineBreakCount
        {
            get { return lineBreakCount; }
            set { lineBreakCount = value; }
        }

        public YUICompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime)
            : base(executePath, inputPath, outputPath, synchronous, anSyncWateTime)
        {
            lineBreakCount = 0;
        }

        public YUICompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime, int lineBreakCount)
            : this(executePath, inputPath, outputPath, synchronous, anSyncWateTime)
        {
            this.lineBreakCount = lineBreakCount;
        }

        protected override ProcessStartInfo GetProcessStartInfo(ProcessStartInfo startInfo, string inputFile, string outputFile)
        {
            Encoding encode = GetEncoding(inputFile);

            startInfo.FileName = "java";
            // Each path is wrapped in double quotes so paths containing spaces stay single
            // arguments.
            startInfo.Arguments = @" -jar """ + executeFile + @""" """ + inputFile + @""" -o """ + outputFile + @""" --charset " + encode.WebName;

            // Zero or less omits the option; for example, 80 appends " --line-break 80".
            if (lineBreakCount > 0)
                startInfo.Arguments += " --line-break " + lineBreakCount;

            return startInfo;
        }
    }
}
