/*
 * Reads and writes settings in an INI file through the Win32 GetPrivateProfileString and
 * WritePrivateProfileString calls, keyed by the section and entry names declared here. The file
 * path is fixed at construction. The integer and boolean getters read the raw string and fall back
 * to a caller's default when it cannot be parsed.
 */
using System;
using System.Text;
using System.Windows;
using System.IO;
using System.Runtime.InteropServices;

namespace JavaScriptCompressor
{
    class IniFile
    {
        /// <summary>
        /// Size of the read buffer. Values longer than this come back cut short from
        /// GetPrivateProfileString.
        /// </summary>
        private const int BUFF_LEN = 256;

        #region セクション・キー値定義
        public static readonly string SECTION_NAME_DIRECTORY = "directory";
        public static readonly string SECTION_NAME_INITIALIZE = "initialize";
        
        public static readonly string ENTRY_NAME_INPUT_DIRECTORY_PATH = "inputPath";
        public static readonly string ENTRY_NAME_OUTPUT_DIRECTORY_PATH = "outputPath";
        public static readonly string ENTRY_NAME_EXECUTE_PATH_YUI = "YUI";
        public static readonly string ENTRY_NAME_EXECUTE_PATH_GOOGLE = "Google";
        public static readonly string ENTRY_NAME_EXECUTE_PATH_JSMIN = "JsMin";

        public static readonly string ENTRY_NAME_SELECT_EXECUTE = "selectExe";
        public static readonly string ENTRY_NAME_SELECT_SYNCHRONOUS = "synchronous";
        public static readonly string ENTRY_NAME_ANSYNC_WATETIME = "ansyncWateTime";

        public static readonly string ENTRY_NAME_GOOGLE_COMPRESS_LEVEL = "compressLevel";
        public static readonly string ENTRY_NAME_GOOGLE_WARNING_LEVEL = "warningLevel";
        public static readonly string ENTRY_NAME_GOOGLE_FORMATTING = "formatting";

        public static readonly string ENTRY_NAME_YUI_LINE_BREAK_COUNT = "lineBreak";
        #endregion

        #region Win32 API Functions
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileString(
             string strSection,       //  INIファイルのセクション名
             string strEntry,         //  INIファイルのキー名
             string strDefault,       //  INIファイルの値が取得できない場合に返される初期値
             StringBuilder sbfBuff,   //  取得した文字列の格納するStringBuilderオブジェクト
             uint uitSize,            //  文字列格納用のバッファのサイズ
             string strFilNam         //  INIファイルのファイル名
         );

        [DllImport("KERNEL32.DLL")]
        public static extern uint WritePrivateProfileString(
             string strSection,       //  書込み先のセクション名
             string strEntry,         //  書込み先のキー名
             string strVal,           //  書込みを行う文字列
             string strFilNam         //  INIファイルのファイル名
         );
        #endregion

        #region INIファイルのパス
        /// <summary>
        /// Full path of the INI file, set once in the constructor and passed to each API call.
        /// </summary>
        private string m_strIniFilNam;
        #endregion

        #region コンストラクタ
        /*
         * コンストラクタ
         */
        public IniFile(string strFilNam = "")
        {
            // An empty name selects a file next to the executable with the same base name; for
            // example, Tool.exe gives Tool.ini.
            if (strFilNam == "")
            {
                string exePath = System.Windows.Forms.Application.ExecutablePath;
                m_strIniFilNam = System.IO.Path.ChangeExtension(exePath, ".ini");
            }
            else
            {
                m_strIniFilNam = strFilNam;
            }
        }
        #endregion

        #region INIファイルとの入出力
        /*
         * セクション名，エントリ名で指定したINIファイルの値を取得する
         */
        public string GetIniString(string strSection, string strEntry, string strDefault="")
        {
            StringBuilder sb = new StringBuilder(BUFF_LEN);
            // The buffer capacity is passed as the size limit so the API stays within it. A
            // missing section or key yields strDefault.
            GetPrivateProfileString(strSection, strEntry, strDefault, sb, Convert.ToUInt32(sb.Capacity), m_strIniFilNam);
            return sb.ToString();
        }

        public int GetIniInteger(string strSection, string strEntry, int defaultValue = 0)
        {
            int result = 0;
            try
            {
                // An empty default is passed, so a missing key reads as an empty string, int.Parse
                // throws, and defaultValue is returned. Text such as 12a does the same.
                result = int.Parse(this.GetIniString(strSection, strEntry, ""));
            }
            catch (Exception)
            {
                result = defaultValue;
            }
            return result;
        }

        public bool GetIniBoolean(string strSection, string strEntry, bool defaultValue = false)
        {
            bool result = false;
            try
            {
                // bool.Parse accepts True or False in any letter case, with surrounding spaces.
                // Values such as 1 or yes, or a missing key, throw and give defaultValue.
                result = bool.Parse(this.GetIniString(strSection, strEntry, ""));
            }
            catch (Exception)
            {
                result = defaultValue;
            }
            return result;
        }

        /*
         * セクション名，エントリ名で指定したINIファイルの値を更新する
         */
        public void SetIniString(string strSection, string strEntry, string strVal)
        {
            WritePrivateProfileString(strSection, strEntry, strVal, m_strIniFilNam);
        }
        #endregion
    }
}
