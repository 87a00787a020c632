/*
 * Runs the executable through the shell named by ComSpec, redirecting the input file to its
 * standard input and its standard output to the output file.
 */
using System;
using System.Diagnostics;

namespace JavaScriptCompressor
{
    class JsMinCompressor : BaseCompressor
    {
        public JsMinCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime)
            : base(executePath, inputPath, outputPath, synchronous, anSyncWateTime) { }

        protected override ProcessStartInfo GetProcessStartInfo(ProcessStartInfo startInfo, string inputFile, string outputFile)
        {
            startInfo.FileName = Environment.GetEnvironmentVariable("ComSpec");
            // An extra outer quote pair wraps the whole /c command so the inner quoted paths
            // survive parsing.
            startInfo.Arguments = @"/c """"" + executeFile + @""" <""" + inputFile + @""">""" + outputFile + @"""""";
            return startInfo;
        }
    }
}
