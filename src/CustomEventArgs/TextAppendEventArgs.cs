/*
 * Carries one piece of output text for display, set once through the constructor.
 */
using System;

namespace JavaScriptCompressor.CustomEventArgs
{
    /// <summary>
    /// 出力テキスト追加イベント
    /// </summary>
    class TextAppendEventArgs : EventArgs
    {
        /// <summary>
        /// 出力テキスト
        /// </summary>
        private string text;

        /// <summary>
        /// 出力テキストを取得
        /// </summary>
        public string Text { get { return text; } }

        public TextAppendEventArgs()
        {
        }

        /// <summary>
        /// arg may be null, for example when it is passed the Data of the last DataReceived event
        /// for a stream.
        /// </summary>
        public TextAppendEventArgs(string arg)
        {
            this.text = arg;
        }
    }
}
