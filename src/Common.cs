/*
 * Helpers for the compressors: finding the folder of the running executable, and recreating a
 * source folder tree under a destination by recursion, so that output files can later be written
 * at matching relative paths.
 */
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace JavaScriptCompressor
{
    /// <summary>
    /// 共通メソッドクラス
    /// </summary>
    static class Common
    {
        /// <summary>
        /// 実行ファイルディレクトリパスの取得
        /// </summary>
        /// <returns>実行ファイルが格納されているディレクトリパス</returns>
        public static string GetExeAppPath()
        {
            Assembly myAss = Assembly.GetEntryAssembly();
            // GetEntryAssembly can return null when the process was not started from a managed
            // executable, and an empty string is returned then instead of a path.
            if (myAss == null) {
                return "";
            }
            return Path.GetDirectoryName(myAss.Location);
        }

        /// <summary>
        /// ディレクトリのコピー
        /// </summary>
        /// <param name="stSourcePath">コピー元ディレクトリパス</param>
        /// <param name="stDestPath">コピー先ディレクトリパス</param>
        public static void CopyDirectory(string stSourcePath, string stDestPath) {
            // Attributes are copied only onto folders created here, so an existing destination
            // keeps its own. Only folders are made; no files are copied.
            if (!Directory.Exists(stDestPath)) {
                Directory.CreateDirectory(stDestPath);
                File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath));
            }
            //コピー先のディレクトリがなければ作成する

            string stDestDirectory;
            // Each subfolder's name is joined to the destination path and handled by the same
            // method, which walks every level of the tree.
            foreach (string stSourceDirectory in Directory.GetDirectories(stSourcePath)) {
                stDestDirectory = Path.Combine(stDestPath, Path.GetFileName(stSourceDirectory));
                CopyDirectory(stSourceDirectory, stDestDirectory);
            }
        }

    }
}
