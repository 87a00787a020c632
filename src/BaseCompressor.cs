using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.IO;

using JavaScriptCompressor.CustomEventArgs;

namespace JavaScriptCompressor
{
    /// <summary>
    /// 圧縮処理 基底クラス
    /// </summary>
    abstract class BaseCompressor
    {
        #region イベントハンドラ
        /// <summary>
        /// Both events are raised without a null check, so callers must subscribe to both before
        /// doCompress runs.
        /// </summary>
        public delegate void TextAppendEventHandler(object sender, TextAppendEventArgs e);
        public event TextAppendEventHandler TextAppendEvent;

        public delegate void EndCompressionEventHandler(object sender, EndCompressionEventArgs e);
        public event EndCompressionEventHandler EndCompressionEvent;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 圧縮処理の実行ファイルパス
        /// </summary>
        protected string executeFile;

        /// <summary>
        /// 圧縮を行うディレクトリパス
        /// </summary>
        protected string inputDirectoryPath;

        /// <summary>
        /// 圧縮後のディレクトリパス
        /// </summary>
        protected string outputDirectoryPath;

        /// <summary>
        /// 同期処理を行うか？
        /// </summary>
        protected bool sync;

        /// <summary>
        /// 処理対象ファイルカウント
        /// </summary>
        protected int totalProcessCount;

        /// <summary>
        /// 処理完了ファイルカウント
        /// </summary>
        protected int endProcessCount;

        /// <summary>
        /// 非同期処理の待機時間
        /// </summary>
        protected int anSyncWateTime = 150;
        #endregion

        #region コンストラクタ/デストラクタ
        /// <summary>
        /// Private so that derived classes must pass paths and mode through one of the public
        /// constructors.
        /// </summary>
        private BaseCompressor()
        {
        }

        /// <summary>
        /// This overload leaves the asynchronous wait at its default of 150 ms.
        /// </summary>
        public BaseCompressor(string executePath, string inputPath, string outputPath, bool synchronous)
        {
            this.executeFile = executePath;
            this.inputDirectoryPath = inputPath;
            this.outputDirectoryPath = outputPath;
            this.sync = synchronous;
        }

        public BaseCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime)
        {
            this.executeFile = executePath;
            this.inputDirectoryPath = inputPath;
            this.outputDirectoryPath = outputPath;
            this.sync = synchronous;
            this.anSyncWateTime = anSyncWateTime;
        }

        #endregion

        /// <summary>
        /// 圧縮処理を行うメソッド
        /// </summary>
        public void doCompress()
        {
            //ディレクトリのコピー
            Common.CopyDirectory(inputDirectoryPath, outputDirectoryPath);

            //コピー後、指定ディレクトリ以下にある処理対象ファイルを一つずつ実行
            ExecuteCompressor();
        }

        /// <summary>
        /// 処理対象のファイル一覧を取得（デフォルトの振る舞い、.jsと.cssのみ取得する）
        /// </summary>
        /// <param name="inputDirectory">対象ディレクトリ</param>
        /// <returns>処理対象のファイル一覧</returns>
        protected virtual IEnumerable<string> GetFileList(string inputDirectory)
        {
            Regex regex = new Regex(".*\\.js$|.*\\.css$");
            return Directory.GetFiles(inputDirectory, @"*.*", SearchOption.AllDirectories).Where(file => regex.IsMatch(file));
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        protected void ExecuteCompressor()
        {
            var list = GetFileList(inputDirectoryPath);
            // Fixes the total once, before any process starts; every progress event reports
            // against this number.
            totalProcessCount = list.Count();
            endProcessCount = 0;
            var processList = new List<Process>();

            foreach (string file in list)
            {
                var p = new Process();
                // The part below the input folder is joined to the output folder, so the output
                // file lands at the same relative place in the output tree.
                var outPath = Path.Combine(outputDirectoryPath, file.Substring(inputDirectoryPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                var startInfo = new ProcessStartInfo();
                startInfo.CreateNoWindow = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                // Redirecting stdout and stderr requires UseShellExecute to be false.
                startInfo.UseShellExecute = false;
                // The common settings are made first, so an override only needs to add FileName
                // and Arguments.
                startInfo = GetProcessStartInfo(startInfo, file, outPath);

                // Only asynchronous mode uses events. Synchronous mode reads the streams directly
                // below.
                if (!sync)
                {
                    p.OutputDataReceived += DataReceived;
                    p.ErrorDataReceived += DataReceived;
                    // Exited is never raised unless this is true.
                    p.EnableRaisingEvents = true;
                    p.Exited += Exited;
                }

                p.StartInfo = startInfo;
                p.Start();
                processList.Add(p);

                if (sync)
                {
                    // In synchronous mode progress is counted right after Start, before the output
                    // is read and before the process has exited.
                    endProcessCount++;
                    EndCompressionEvent(this, new CustomEventArgs.EndCompressionEventArgs(endProcessCount, totalProcessCount));
                    // エラー内容取得
                    // stderr is read alongside stdout, so neither pipe can fill and stop the tool.
                    var errorReading = p.StandardError.ReadToEndAsync();
                    var standardOutput = p.StandardOutput.ReadToEnd(); // Clone the Standard Output
                    var errorOutput = errorReading.Result; // Clone the Error Output.
                    // Called after both streams are read to end, so the process has exited before
                    // it is closed.
                    p.WaitForExit();
                    p.Close();

                    // Any text on either stream marks the file as NG, but only stderr lines go
                    // into the message.
                    if (!String.IsNullOrWhiteSpace(standardOutput) || !String.IsNullOrWhiteSpace(errorOutput))
                    {
                        var error = "";
                        error += "NG  ：" + file;
                        error += Environment.NewLine;
                        error += "結果：";
                        // Splitting on CR and LF separately and dropping empties removes blank
                        // lines, so "a\r\n\r\nb" gives two entries.
                        var errorArray = errorOutput.Split(new Char[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var errorMessage in errorArray)
                        {
                            error += errorMessage;
                            error += Environment.NewLine;
                        }
                        error += Environment.NewLine;
                        error += Environment.NewLine;

                        TextAppendEvent(this, new CustomEventArgs.TextAppendEventArgs(error));
                    }
                } else {
                    // Asynchronous reading can only begin after Start, and it is what makes
                    // DataReceived fire.
                    p.BeginOutputReadLine();
                    p.BeginErrorReadLine();

                    // 引数が固まるため幅を開ける
                    Thread.Sleep(anSyncWateTime);
                }
            }
        }

        /// <summary>
        /// プロセスの終了処理（非同期処理の場合はp.WaitForExit()を実行しない、そのため）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Exited(object sender, EventArgs e)
        {
            // Raised once per process in asynchronous mode, on thread pool threads at once, so the
            // count is raised atomically. Here the sender passed on is the Process, not this
            // compressor.
            var count = Interlocked.Increment(ref endProcessCount);
            EndCompressionEvent(sender, new CustomEventArgs.EndCompressionEventArgs(count, totalProcessCount));
            // Waits for the redirected output to be read to its end before the process is closed.
            var process = (Process)sender;
            process.WaitForExit();
            process.Close();
        }

        /// <summary>
        /// プロセスの実行情報取得（処理毎に異なるのでoverrideして実装してください）
        /// </summary>
        /// <param name="startInfo">親プロセスから受け取った実行情報</param>
        /// <param name="inputFile">INPUTファイル名</param>
        /// <param name="outputFile">OUTPUTファイル名</param>
        /// <returns>プロセスの実行情報</returns>
        protected abstract ProcessStartInfo GetProcessStartInfo(ProcessStartInfo startInfo, string inputFile, string outputFile);

        /// <summary>
        /// プロセスからの出力データ受信時に
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void DataReceived(object sender, DataReceivedEventArgs e)
        {
            // e.Data is null when a redirected stream ends, so handlers can receive a null Text.
            // It also runs on a thread pool thread, not the UI thread.
            TextAppendEvent(this, new CustomEventArgs.TextAppendEventArgs(e.Data));
        }

        /// <summary>
        /// ファイルのエンコードを取得する
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <returns></returns>
        protected Encoding GetEncoding(string filePath)
        {
            using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
                // GetCode returns null when the bytes look binary or no encoding scores highest;
                // UTF-8 is used then.
                return GetFileEncoding.GetCode(bytes) ?? Encoding.UTF8;
            }
        }
    }
}
