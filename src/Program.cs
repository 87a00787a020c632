/*
 * Starts the Windows Forms message loop on a single-threaded apartment thread, with the compressor
 * form as its main window.
 */
using System;
using System.Windows.Forms;

namespace JavaScriptCompressor
{
    /// <summary>
    /// アプリケーションのエントリポイント
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new JavaScriptCompressor());
        }
    }
}
