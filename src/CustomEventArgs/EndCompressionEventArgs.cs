/*
 * Carries progress for one finished compression: how many processes have ended so far and how many
 * were started in all. Both values are fixed at construction.
 */
using System;

namespace JavaScriptCompressor.CustomEventArgs
{
    /// <summary>
    /// 圧縮完了時イベント
    /// </summary>
    class EndCompressionEventArgs : EventArgs
    {
        /// <summary>
        /// 圧縮終了したプロセスの数
        /// </summary>
        private int endCount;

        /// <summary>
        /// 圧縮終了したプロセスの数を取得
        /// </summary>
        public int EndCount { get { return endCount; } }

        /// <summary>
        /// 対象となったプロセスの総数
        /// </summary>
        private int totalCount;

        /// <summary>
        /// 対象となったプロセスの総数を取得
        /// </summary>
        public int TotalCount { get { return totalCount; } }

        /// <summary>
        /// Leaves both counts at zero.
        /// </summary>
        public EndCompressionEventArgs()
        {
        }

        /// <summary>
        /// For example, (3, 10) reports that the third of ten files is done.
        /// </summary>
        public EndCompressionEventArgs(int endCount, int totalCount)
        {
            this.endCount = endCount;
            this.totalCount = totalCount;
        }
    }
}
