/*
 * Guesses the text encoding of a byte array through a fixed order of checks and returns at the
 * first check that decides. Certain control bytes mark the data as binary and give null, unless a
 * zero byte followed by a byte of 0x7F or less points to Encoding.Unicode. Data with no 0x1B and
 * no byte of 0x80 or more is ASCII. Certain sequences that start with 0x1B give code page 50220.
 * Otherwise three scoring passes pick the highest of the Shift_JIS, EUC and UTF-8 scores.
 */
using System.Text;

namespace JavaScriptCompressor
{
    /// <summary>
    /// ファイルのエンコーディングを取得するクラス
    /// </summary>
    class GetFileEncoding
    {
        /// <summary>
        /// ByteのArrayから文字コードを取得する
        /// </summary>
        /// <param name="bytes">文字データの配列</param>
        /// <returns></returns>
        public static Encoding GetCode(byte[] bytes)
        {
            int fileLen = bytes.Length;
            byte d;
            byte c0, c1, c2;
            byte b1, b2, b3, b4;
            bool binFlg = false;
            int idx = 0;

            for (idx=0; idx<fileLen; )
            {
                d = bytes[idx];
                // One such byte anywhere marks the whole array as binary, but the scan goes on,
                // because a later 0x00 pair can still return Encoding.Unicode. For {0x00, 0x41}
                // the result is Unicode. For {0x41, 0x00} the zero byte is last and has no
                // follower, so the result is null.
                if (d <= 0x06 || d == 0x7f || d == 0xff ) {
                    binFlg = true;
                    if (d == 0x00) {
                        if (idx+1 <= fileLen-1) {
                            if (bytes[idx+1] <= 0x7f) {
                                return Encoding.Unicode;
                            }
                        }
                    }
                }

                idx++;
            }
            if ( binFlg ) {
                return null;
            }

            bool bAscii = true;
            for (idx=0; idx < fileLen; ++idx ) {
                if (bytes[idx] == 0x1B || 0x80 <= bytes[idx])
                {
                    bAscii = false;
                    break;
                }
            }

            // An empty array passes every check so far and is reported as ASCII.
            if (bAscii)
            {
                return Encoding.ASCII;
            }

            // The loop stops before fileLen-2 so that b3 is always in range, and longer sequences
            // check the remaining length before they read bytes[idx+3] and beyond. A 0x1B with no
            // matching follow-up is passed over.
            for (idx=0; idx < fileLen-2; ++idx )
            {
                b1 = bytes[idx];
                b2 = bytes[idx+1];
                b3 = bytes[idx+2];
                if ( b1 == 0x1B )
                {
                    if (b2 == 0x24 && b3 == 0x40)
                    {
                        return Encoding.GetEncoding(50220); //ISO-2022-JP
                    }
                    else if (b2 == 0x24 && b3 == 0x42)
                    {
                        return Encoding.GetEncoding(50220); //ISO-2022-JP
                    }
                    else if (b2 == 0x28)
                    {
                        if (b3 == 0x42 || b3 == 0x4A)
                        {
                            return Encoding.GetEncoding(50220); //ISO-2022-JP
                        }
                    }
                    if (b2 == 0x28 && b3 == 0x49)
                    {
                        return Encoding.GetEncoding(50220); //ISO-2022-JP
                    }
                    else if (idx < fileLen-3)
                    {
                        b4 = bytes[idx+3];
                        if ( b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
                        {
                            return Encoding.GetEncoding(50220); //ISO-2022-JP
                        }
                        else if ( idx < fileLen-5 && b2 == 0x26 && b3 == 0x40 && b4 == 0x1B && bytes[idx+4] == 0x24 && bytes[idx+5] == 0x42 )
                        {
                            return Encoding.GetEncoding(50220); //ISO-2022-JP
                        }
                    }
                }
            }

            // Each pass scores the same bytes on its own. A matched lead and trail group adds its
            // length and skips its trail bytes, and unmatched bytes add nothing.
            int sjis = 0;
            int euc = 0;
            int utf8 = 0;
            // The loop bound keeps c1 in range. A one-byte array skips all three passes and ends
            // with null.
            for (idx=0; idx < fileLen-1; ++idx )
            {
                c0 = bytes[idx];
                c1 = bytes[idx+1];

                if ((0x81 <= c0 && c0 <= 0x9F) || ( 0xE0 <= c0 && c0 <= 0xFC))
                {
                    if ((0x40 <= c1 && c1 <= 0x7E) || (0x80 <= c1 && c1 <= 0xFC))
                    {
                        sjis += 2;
                        idx++;
                    }
                }
            }
            for (idx=0; idx < fileLen-1; ++idx )
            {
                c0 = bytes[idx];
                c1 = bytes[idx+1];
                if (((0xA1 <= c0 && c0 <= 0xFE) && (0xA1 <= c1 && c1 <= 0xFE))
                    || (c0 == 0x8E  && (0xA1 <= c1 && c1 <= 0xDF)))
                {
                    euc += 2;
                    idx++;
                }
                else if ( idx < fileLen-2)
                {
                    c2 = bytes[idx+2];
                    if ( c0 == 0x8F && (0xA1 <= c1 && c1 <= 0xFE) && (0xA1 <= c2 && c2 <= 0xFE))
                    {
                        euc += 3;
                        idx += 2;
                    }
                }
            }
            for (idx=0; idx < fileLen-1; ++idx )
            {
                c0 = bytes[idx];
                c1 = bytes[idx+1];
                if ((0xC0 <= c0 && c0 <= 0xDF) && (0x80 <= c1 && c1 <= 0xBF))
                {
                    utf8 += 2;
                    idx++;
                }
                else if (idx < fileLen-2)
                {
                    c2 = bytes[idx+2];
                    if ((0xE0 <= c0 && c0 <= 0xEF) && (0x80 <= c1 && c1 <= 0xBF) && (0x80 <= c2 && c2 <= 0xBF))
                    {
                        utf8 += 3;
                        idx += 2;
                    }
                }
            }
            // Example for E3 81 82: the Shift_JIS pass matches E3 81 for 2 and then stops, the EUC
            // pass finds nothing, and the UTF-8 pass matches all three bytes for 3. UTF-8 wins 3
            // to 2.
            if (euc > sjis && euc > utf8) {
                return Encoding.GetEncoding(51932); //eucjp-win
            }
            else if (sjis > euc && sjis > utf8)
            {
                return Encoding.GetEncoding(932); //shift-jis
            }
            else if (utf8 > euc && utf8 > sjis)
            {
                return Encoding.UTF8;
            }
            // Reached when the top score is tied or every score is zero, as for the single byte
            // 0x80. BaseCompressor.GetEncoding falls back to UTF-8 then.
            return null;
        }
    }
}
