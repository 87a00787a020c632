/*
 * Runs the Closure Compiler jar through java for each input file. The command line is built from
 * three settings kept in fields: compilation level, warning level and pretty printing. The
 * constructors chain from the shortest, which sets the defaults 1, 1 and false, and each longer
 * one overrides one more setting after it. The formatting-only overload keeps both levels at 1.
 * The base class calls GetProcessStartInfo once per file with a start info whose window and
 * redirection flags are already set, and this class fills in the program and its arguments.
 */
using System.Diagnostics;

using JavaScriptCompressor.CustomEventArgs;

namespace JavaScriptCompressor
{
    /// <summary>
    /// 圧縮処理クラス（Google Closure Compiler Application使用）
    /// </summary>
    class GoogleCompressor : BaseCompressor
    {
        /// <summary>
        /// 圧縮率（0:なし、1:デフォルト、2:最大）を取得・設定
        /// </summary>
        private int compressLevel;
        /// <summary>
        /// No range check is made, so any int is stored. GetCompressLevel maps values other than 0,
        /// 1 and 2 to SIMPLE_OPTIMIZATIONS.
        /// </summary>
        public int CompressLevel { 
            get {
                return compressLevel;
            }
            set {
                compressLevel = value;
            }
        }

        /// <summary>
        /// 実行オプションの圧縮率部分を取得
        /// </summary>
        /// <returns>実行オプション</returns>
        private string GetCompressLevel()
        {
            string result = "";

            // Maps the stored level to the --compilation_level value. For example, 2 gives
            // ADVANCED_OPTIMIZATIONS, and -1 or 5 fall to the default branch.
            switch (compressLevel)
            {
                case 0:
                    // 空白と改行とコメントを取り除くだけ
                    result = "WHITESPACE_ONLY";
                    break;
                case 1:
                    // 名前短縮など
                    result = "SIMPLE_OPTIMIZATIONS";
                    break;
                case 2:
                    // 関数中の未使用変数の削除や for(x;false;z)ループで囲まれた部分などの消し去り、関数の展開
                    result = "ADVANCED_OPTIMIZATIONS";
                    break;
                default:
                    result = "SIMPLE_OPTIMIZATIONS";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 警告表示レベル（0:なし、1:デフォルト、2:冗長）を取得・設定
        /// </summary>
        private int warningLevel;
        /// <summary>
        /// As with CompressLevel, any int is stored, and GetWarningLevel turns values outside 0 to
        /// 2 into DEFAULT.
        /// </summary>
        public int WarningLevel { 
            get {
                return warningLevel;
            }
            set {
                warningLevel = value;
            }
        }

        /// <summary>
        /// 実行オプションの警告表示レベル部分を取得
        /// </summary>
        /// <returns>実行オプション</returns>
        private string GetWarningLevel()
        {
            string result = "";

            // Maps 0, 1 and 2 to QUIET, DEFAULT and VERBOSE for --warning_level.
            switch (warningLevel)
            {
                case 0:
                    result = "QUIET";
                    break;
                case 1:
                    result = "DEFAULT";
                    break;
                case 2:
                    result = "VERBOSE";
                    break;
                default:
                    result = "DEFAULT";
                    break;
            }
            return result;
        }

        /// <summary>
        /// フォーマットの設定画出力の有無（有：true、無：false）を取得・設定
        /// </summary>
        private bool formatting;
        public bool Formatting
        {
            get { return formatting; }
            set { formatting = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="executePath">>実行ファイルのパス</param>
        /// <param name="inputPath">圧縮対象ディレクトリのパス</param>
        /// <param name="outputPath">圧縮処理後の出力先ディレクトリのパス</param>
        /// <param name="synchronous">同期で処理を行うか（行う：true、行わない：false）</param>
        public GoogleCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime)
            : base(executePath, inputPath, outputPath, synchronous, anSyncWateTime)
        {
            // These defaults are overwritten afterwards by the longer chained constructors. The
            // base constructor has already stored the paths, the mode and the wait time.
            compressLevel = 1;
            warningLevel = 1;
            formatting = false;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="executePath">>実行ファイルのパス</param>
        /// <param name="inputPath">圧縮対象ディレクトリのパス</param>
        /// <param name="outputPath">圧縮処理後の出力先ディレクトリのパス</param>
        /// <param name="synchronous">同期で処理を行うか（行う：true、行わない：false）</param>
        /// <param name="compressLevel">圧縮レベル</param>
        public GoogleCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime, int compressLevel)
            : this(executePath, inputPath, outputPath, synchronous, anSyncWateTime)
        {
            // Runs after the five-argument constructor, so this value replaces its default of 1
            // while warningLevel stays at 1.
            this.compressLevel = compressLevel;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="executePath">>実行ファイルのパス</param>
        /// <param name="inputPath">圧縮対象ディレクトリのパス</param>
        /// <param name="outputPath">圧縮処理後の出力先ディレクトリのパス</param>
        /// <param name="synchronous">同期で処理を行うか（行う：true、行わない：false）</param>
        /// <param name="compressLevel">圧縮レベル</param>
        /// <param name="warningLevel">警告表示レベル</param>
        public GoogleCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime, int compressLevel, int warningLevel)
            : this(executePath, inputPath, outputPath, synchronous, anSyncWateTime, compressLevel)
        {
            // Runs after compressLevel is set, so only the warning level changes here.
            this.warningLevel = warningLevel;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="executePath">>実行ファイルのパス</param>
        /// <param name="inputPath">圧縮対象ディレクトリのパス</param>
        /// <param name="outputPath">圧縮処理後の出力先ディレクトリのパス</param>
        /// <param name="synchronous">同期で処理を行うか（行う：true、行わない：false）</param>
        /// <param name="compressLevel">圧縮レベル</param>
        /// <param name="warningLevel">警告表示レベル</param>
        /// <param name="formatting">フォーマットを残すか</param>
        public GoogleCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime, int compressLevel, int warningLevel, bool formatting)
            : this(executePath, inputPath, outputPath, synchronous, anSyncWateTime, compressLevel, warningLevel)
        {
            this.formatting = formatting;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="executePath">>実行ファイルのパス</param>
        /// <param name="inputPath">圧縮対象ディレクトリのパス</param>
        /// <param name="outputPath">圧縮処理後の出力先ディレクトリのパス</param>
        /// <param name="synchronous">同期で処理を行うか（行う：true、行わない：false）</param>
        /// <param name="formatting">フォーマットを残すか</param>
        public GoogleCompressor(string executePath, string inputPath, string outputPath, bool synchronous, int anSyncWateTime, bool formatting)
            : this(executePath, inputPath, outputPath, synchronous, anSyncWateTime)
        {
            // Chains straight to the five-argument constructor, so compressLevel and warningLevel
            // stay at 1.
            this.formatting = formatting;
        }

        /// <summary>
        /// プロセスの実行情報取得
        /// </summary>
        /// <param name="startInfo">親プロセスから受け取った実行情報</param>
        /// <param name="inputFile">INPUTファイル名</param>
        /// <param name="outputFile">OUTPUTファイル名</param>
        /// <returns>プロセスの実行情報</returns>
        protected override ProcessStartInfo GetProcessStartInfo(ProcessStartInfo startInfo, string inputFile, string outputFile)
        {
            // Reads the whole input file to choose --charset. WebName gives, for example, utf-8
            // for Encoding.UTF8 and shift_jis for code page 932.
            var encoding = GetEncoding(inputFile);
            // The program is java and executeFile is passed after -jar, so executeFile must be the
            // path of the jar file and not an executable.
            startInfo.FileName = "java";
            // Paths are wrapped in double quotes so that paths with spaces stay single arguments.
            // With the defaults, a file detected as UTF-8 ends with --compilation_level
            // SIMPLE_OPTIMIZATIONS --charset utf-8 --warning_level DEFAULT, and plain ASCII gives
            // --charset us-ascii.
            startInfo.Arguments = "-jar \"" + executeFile + "\" --js=\"" + inputFile + "\" --js_output_file=\"" + outputFile
                + "\" --compilation_level " + GetCompressLevel() + " --charset " + encoding.WebName + " --warning_level " + GetWarningLevel();

            // This option is appended last, after --warning_level, and only when formatting is
            // true.
            if (formatting) {
                startInfo.Arguments += " --formatting pretty_print";
            }
            return startInfo;
        }
    }
}
