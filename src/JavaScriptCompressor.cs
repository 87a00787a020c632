/*
 * Runs one of three external JavaScript compressing tools over an input folder and writes the
 * results to an output folder, from a Windows Forms window. On load it fills its boxes and radio
 * buttons from an INI file through IniFile. Checking a tool's radio button puts that tool's
 * remembered executable path in the path box and shows only that tool's option panel.
 * Execute_Click checks the paths, builds the matching BaseCompressor subclass from the form's
 * values, subscribes to its text and progress events and runs doCompress. It saves the settings
 * back to the INI file only if no exception was raised, and output text and progress counts reach
 * the log box and status bar through Invoke and the two private events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using JavaScriptCompressor.CustomEventArgs;

namespace JavaScriptCompressor
{
    public class JavaScriptCompressor : Form
    {
        /// <summary>
        /// Remembered executable path for each tool, loaded from and saved to the INI file. When
        /// blank, the tool's CheckedChanged handler fills it with a default file name in the folder
        /// from Common.GetExeAppPath. Only the selected tool's field takes the path box's text, and
        /// only when a run starts, so an edit in the box is lost if another tool is picked first,
        /// because that tool's handler overwrites the box.
        /// </summary>
        private string yuiExePath = "";
        private string jsminExePath = "";
        private string googleExePath = "";

        IniFile ini = new IniFile("");


        /// <summary>
        /// Shared top-left point for both option panels: the constructor moves the Yui panel, which
        /// the designer places lower, onto the Google panel's spot, so the two overlap and
        /// visibility alone decides which one shows.
        /// </summary>
        private System.Drawing.Point optionGroupPoint = new System.Drawing.Point(308, 106);

        // ハンドラの定義
        private delegate void SetErrorTextEventHandler(Object sender, TextAppendEventArgs e);
        /// <summary>
        /// Kept as events so that Invoke has a delegate to run on the UI thread; the handler behind
        /// each one is attached in the constructor.
        /// </summary>
        private event SetErrorTextEventHandler SetErrorTextEvent;

        private delegate void UpdateStatusBarEventHandler(Object sender, EndCompressionEventArgs e);
        private event UpdateStatusBarEventHandler UpdateStatusBarEvent;

        // コンストラクタ
        public JavaScriptCompressor()
        {
            InitializeComponent();

            // These subscriptions must come before any call to TextAppend, EndCompression or
            // UpdateStatusBar(int, int), because each of those invokes these events.
            this.SetErrorTextEvent += SetErrorText;
            this.UpdateStatusBarEvent += UpdateStatusBar;

            YuiOptionGroupBox.Location = optionGroupPoint;
            GoogleOptionGroupBox.Location = optionGroupPoint;

            // These starting indexes are replaced in the Load handler by the INI values, whose
            // default is 2.
            GoogleCompressLevel.SelectedIndex = 1;
            GoogleWarningLevel.SelectedIndex = 1;
        }

        

        /// <summary>
        /// Paths are read before the radio buttons are set, because setting Checked raises the
        /// CheckedChanged handlers, which copy the tool path fields into the path box and fill any
        /// blank one with a default.
        /// </summary>
        private void JavaScriptCompressor_Load(object sender, EventArgs e)
        {
            //パス読み込み
            inputPath.Text = ini.GetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_INPUT_DIRECTORY_PATH, "");
            outputPath.Text = ini.GetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_OUTPUT_DIRECTORY_PATH, "");
            yuiExePath = ini.GetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_YUI, "");
            googleExePath = ini.GetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_GOOGLE, "");
            jsminExePath = ini.GetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_JSMIN, "");

            //オプション読み込み
            GoogleCompressLevel.SelectedIndex = ini.GetIniInteger(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_COMPRESS_LEVEL              , 2);
            // Each stored index must lie between -1 and 2, the range a three-item ComboBox
            // accepts; any other value makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            GoogleWarningLevel.SelectedIndex = ini.GetIniInteger(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_WARNING_LEVEL                 , 2);
            GoogleFormatting.Checked = ini.GetIniBoolean(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_FORMATTING                                , false);
            // The line break count and wait time stay as text here and are parsed only in
            // Execute_Click.
            YuiLineBreakCount.Text = ini.GetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_YUI_LINE_BREAK_COUNT                                , "0");
            WateTimeTextbox.Text = ini.GetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_ANSYNC_WATETIME                                      , "300");



            //ラジオボタン読み込み
            String executeKey = ini.GetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_SELECT_EXECUTE, "");
            // The stored value is a control Name written by SaveDirectory; an empty, unknown or
            // renamed value falls to the last branch, so Yui is the default tool.
            if(GoogleCompressor.Name == executeKey)
            {
                GoogleCompressor.Checked = true;
            }
            else if (JsMinCompressor.Name == executeKey)
            {
                JsMinCompressor.Checked = true;
            }
            else 
            {
                YuiCompressor.Checked = true;
            }

            String asyncKey = ini.GetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_SELECT_SYNCHRONOUS, "");
            // Likewise, anything other than the asynchronous button's Name selects synchronous
            // mode, whose handler hides the wait time box.
            if (ansynchronous.Name == asyncKey)
            {
                ansynchronous.Checked= true;
            }
            else
            {
                synchronous.Checked = true;
            }
        }



        /**
         * 参照ボタン押下時イベント-IN
         */
        private void inputPathButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = "変換元のフォルダを指定してください。";
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            // The box's current text seeds the dialog, and the box changes only when the user
            // confirms with OK.
            folderBrowserDialog.SelectedPath = inputPath.Text;
            folderBrowserDialog.ShowNewFolderButton = true;

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                inputPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /**
         * 参照ボタン押下時イベント-OUT
         */
        private void outputPathButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = "出力先のフォルダを指定してください。";
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            // Both folder buttons share one dialog instance, so each resets every property it
            // relies on before showing it.
            folderBrowserDialog.SelectedPath = outputPath.Text;
            folderBrowserDialog.ShowNewFolderButton = true;

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                outputPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /**
         * 実行ファイル選択ボタン押下時イベント
         */
        private void executeButton_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = "実行ファイルを指定してください。";
            // The dialog opens in the folder of the tool in the path box.
            openFileDialog.InitialDirectory = string.IsNullOrWhiteSpace(executePath.Text) ? "" : Path.GetDirectoryName(executePath.Text);
            openFileDialog.Filter = "すべてのファイル(*.*)|*.*";
            openFileDialog.FilterIndex = 0;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                executePath.Text = openFileDialog.FileName;
            }
        }

        /**
         * JsMinラジオボタン選択/解除イベント
         */
        private void JsMin_CheckedChanged(object sender, EventArgs e)
        {
            //格納されていない場合はデフォルトを格納
            if(string.IsNullOrWhiteSpace(jsminExePath))
            {
                // For example, if Common.GetExeAppPath returns C:\App, the default is
                // C:\App\jsmin.exe; the file's existence is checked only when a run starts.
                jsminExePath = Common.GetExeAppPath() + @"\jsmin.exe";
            }

            // Writing the field into the path box discards whatever was typed there for another
            // tool.
            executePath.Text = jsminExePath;

            // JsMin has no option panel, so both panels are hidden.
            YuiOptionGroupBox.Visible = false;
            GoogleOptionGroupBox.Visible = false;
        }

        /**
         * Yuiラジオボタン選択/解除イベント
         */
        private void YuiCompressor_CheckedChanged(object sender, EventArgs e)
        {
            //格納されていない場合はデフォルトを格納
            if (string.IsNullOrWhiteSpace(yuiExePath))
            {
                // Same default rule as the JsMin handler, with the Yui jar file name.
                yuiExePath = Common.GetExeAppPath() + @"\yuicompressor-2.4.7.jar";
            }

            executePath.Text = yuiExePath;

            YuiOptionGroupBox.Visible = true;
            GoogleOptionGroupBox.Visible = false;
        }

        /**
         * Googleラジオボタン選択/解除イベント
         */
        private void GoogleCompressor_CheckedChanged(object sender, EventArgs e)
        {

            //格納されていない場合はデフォルトを格納
            if (string.IsNullOrWhiteSpace(googleExePath))
            {
                // Same default rule, with the compiler.jar file name.
                googleExePath = Common.GetExeAppPath() + @"\compiler.jar";
            }

            executePath.Text = googleExePath;

            YuiOptionGroupBox.Visible = false;
            GoogleOptionGroupBox.Visible = true;
        }

        private void ansynchronous_CheckedChanged(object sender, EventArgs e)
        {
            // The wait time applies only to asynchronous runs, so its box and label show only in
            // that mode.
            WateTimeTextbox.Visible = true;
            WateTimeLabel.Visible = true;
        }

        private void synchronous_CheckedChanged(object sender, EventArgs e)
        {
            WateTimeTextbox.Visible = false;
            WateTimeLabel.Visible = false;
        }

        /**
         * 処理実行ボタン押下時
         */
        private void Execute_Click(object sender, EventArgs e)
        {
            // Only blank paths are rejected here; whether the folders exist is not checked before
            // the run.
            if (string.IsNullOrWhiteSpace(inputPath.Text) || string.IsNullOrWhiteSpace(outputPath.Text))
            {
                MessageBox.Show("パスが指定されていません");
	            return;
            }

            // The tool path must name an existing file; a folder path also fails this test,
            // because File.Exists returns false for directories.
            if (!File.Exists(executePath.Text))
            {
                MessageBox.Show("実行ファイルが存在しません。");
                return;
            }
	
            try
            {
                
                // The form stays disabled for the whole run so no second click or settings change
                // can happen during doCompress; the finally block re-enables it even after an
                // exception.
                this.Enabled = false;

                // Clearing the log and calling UpdateStatusBar(0, 0), whose zero total blanks the
                // label, keeps output from an earlier run apart from this one.
                errorTextBox.Text = "";

                //ステータスバーの初期化
                UpdateStatusBar(0,0);

                // compressor stays null if no tool button is checked; the event subscription below
                // then throws NullReferenceException, which the catch reports.
                BaseCompressor compressor = null;
                if (this.YuiCompressor.Checked)
                {
                    // Only the selected tool's field takes the box's text, so SaveDirectory stores
                    // the path actually used for this run.
                    yuiExePath = executePath.Text;
                    // int.Parse throws a FormatException on empty or non-numeric text in the wait
                    // time box of an asynchronous run or in the line-break box. The catch below
                    // reports it, and no settings are saved. A synchronous run, whose wait time box
                    // is hidden, takes no wait time.
                    compressor = new YUICompressor(executePath.Text, inputPath.Text, outputPath.Text, this.synchronous.Checked, this.synchronous.Checked ? 0 : int.Parse(WateTimeTextbox.Text), int.Parse(YuiLineBreakCount.Text));
                }
                else if(this.GoogleCompressor.Checked)
                {
                    googleExePath = executePath.Text;
                    // The combo indexes are passed as they stand, 0, 1 or 2 for the three listed
                    // levels.
                    compressor = new GoogleCompressor(executePath.Text, inputPath.Text, outputPath.Text, this.synchronous.Checked, this.synchronous.Checked ? 0 : int.Parse(WateTimeTextbox.Text), this.GoogleCompressLevel.SelectedIndex, this.GoogleWarningLevel.SelectedIndex, this.GoogleFormatting.Checked);
                }
                else if(this.JsMinCompressor.Checked)
                {
                    jsminExePath = executePath.Text;
                    compressor = new JsMinCompressor(executePath.Text, inputPath.Text, outputPath.Text, this.synchronous.Checked, this.synchronous.Checked ? 0 : int.Parse(WateTimeTextbox.Text));
                }
                // New handlers are attached to each new compressor; they relay its output and
                // progress to the form.
                compressor.TextAppendEvent += TextAppend;
                compressor.EndCompressionEvent += EndCompression;
                // doCompress is called on the UI thread inside this click handler, so the message
                // loop does not pump until it returns.
                compressor.doCompress();


                // Settings are saved only after doCompress returns without an exception; any
                // failure above skips both this and the success message.
                SaveDirectory();

                MessageBox.Show("処理が完了しました。");
            }
            catch (Exception ex)
            {
                // ex.Message goes on a new line; the exception may come from parsing, from
                // building the compressor or from doCompress.
                MessageBox.Show("処理が失敗しました。" + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /**
         * 標準出力非同期処理
         */
        private void TextAppend(Object sender, TextAppendEventArgs e)
        {
            // Invoke runs SetErrorText on the thread that owns the form and blocks the caller
            // until it finishes; called from that thread itself, it runs the delegate directly.
            this.Invoke(this.SetErrorTextEvent, sender, e);
        }

        /**
         * 処理終了通知非同期処理
         */
        private void EndCompression(Object sender, EndCompressionEventArgs e)
        {
            // Same marshalling as TextAppend, for progress counts.
            this.Invoke(this.UpdateStatusBarEvent, sender, e);
        }

        /**
         * 標準エラー出力
         */
        private void SetErrorText(Object sender, TextAppendEventArgs e)
        {
            // Blank or whitespace-only text is dropped, so an empty output line adds no empty row
            // to the log.
            if (!string.IsNullOrWhiteSpace(e.Text))
            {
                errorTextBox.AppendText(e.Text);
                errorTextBox.AppendText(System.Environment.NewLine);
            }
        }

        /**
         * ステータスバー更新
         */
        private void UpdateStatusBar(Object sender, EndCompressionEventArgs e)
        {
            // For example, EndCount 3 and TotalCount 10 give "3 / 10"; a total of zero or less
            // blanks the label instead, which is how the reset at the start of a run clears it.
            StatusBar.Text = string.Format("{0} / {1}", e.EndCount, e.TotalCount);
            if (e.TotalCount <= 0)
            {
                StatusBar.Text = "";
            }
            // Update repaints the strip at once, because the message loop is busy inside
            // Execute_Click while counts arrive during a run.
            statusStrip.Update();
        }

        /**
         * ステータスバーの更新
         */
        private void UpdateStatusBar(int endCount, int totalCount)
        {
            // The sender is null here; the other UpdateStatusBar overload never reads it.
            this.Invoke(this.UpdateStatusBarEvent, null, new EndCompressionEventArgs(endCount,totalCount));
        }

        /**
         * 指定パスの保存
         */
        private void SaveDirectory()
        {
            // Every value is written as text: booleans in their ToString form and combo indexes as
            // numbers, which the Load handler reads back with GetIniBoolean and GetIniInteger.
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_INPUT_DIRECTORY_PATH, inputPath.Text);
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_OUTPUT_DIRECTORY_PATH, outputPath.Text);
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_YUI, yuiExePath);
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_GOOGLE, googleExePath);
            ini.SetIniString(IniFile.SECTION_NAME_DIRECTORY, IniFile.ENTRY_NAME_EXECUTE_PATH_JSMIN, jsminExePath);

            //オプションの保存
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_COMPRESS_LEVEL, GoogleCompressLevel.SelectedIndex.ToString());
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_WARNING_LEVEL, GoogleWarningLevel.SelectedIndex.ToString());
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_GOOGLE_FORMATTING, GoogleFormatting.Checked.ToString());
            // YuiLineBreakCount is parsed only for Yui runs and the wait time only for
            // asynchronous runs, so a box that was not parsed is saved as typed, even if it is not
            // a number.
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_YUI_LINE_BREAK_COUNT, YuiLineBreakCount.Text);
            ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_ANSYNC_WATETIME, WateTimeTextbox.Text);
            
            //ラジオボタン保存
            foreach (RadioButton radioButton in this.groupBox1.Controls)
            {
                // foreach casts each child of groupBox1 to RadioButton, so adding any other
                // control type to that group box makes this throw InvalidCastException; the
                // checked button's Name is what the Load handler matches.
                if(radioButton.Checked)
                {
                    ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_SELECT_EXECUTE, radioButton.Name);
                    break;
                }
            }

            // The same cast rule applies to groupBox2; if no button is checked, nothing is written
            // and the earlier stored value remains.
            foreach (RadioButton radioButton in this.groupBox2.Controls)
            {
                if(radioButton.Checked)
                {
                    ini.SetIniString(IniFile.SECTION_NAME_INITIALIZE, IniFile.ENTRY_NAME_SELECT_SYNCHRONOUS, radioButton.Name);
                }
            }
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container of designer components, such as the tooltip, is disposed here;
            // the child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Execute = new System.Windows.Forms.Button();
            this.inputPath = new System.Windows.Forms.TextBox();
            this.outputPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.inputPathButton = new System.Windows.Forms.Button();
            this.outputPathButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.JsMinCompressor = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GoogleCompressor = new System.Windows.Forms.RadioButton();
            this.YuiCompressor = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.synchronous = new System.Windows.Forms.RadioButton();
            this.ansynchronous = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.executePath = new System.Windows.Forms.TextBox();
            this.executeButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.errorTextBox = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.YuiOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.YuiLineBreakCount = new System.Windows.Forms.TextBox();
            this.GoogleOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.GoogleWarningLevel = new System.Windows.Forms.ComboBox();
            this.GoogleFormatting = new System.Windows.Forms.CheckBox();
            this.GoogleCompressLevel = new System.Windows.Forms.ComboBox();
            this.WateTimeTextbox = new System.Windows.Forms.TextBox();
            this.WateTimeLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.YuiOptionGroupBox.SuspendLayout();
            this.GoogleOptionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // Execute
            // 
            this.Execute.Location = new System.Drawing.Point(732, 128);
            this.Execute.Name = "Execute";
            this.Execute.Size = new System.Drawing.Size(94, 23);
            this.Execute.TabIndex = 0;
            this.Execute.Text = "処理開始(&E)";
            this.Execute.UseVisualStyleBackColor = true;
            this.Execute.Click += new System.EventHandler(this.Execute_Click);
            // 
            // inputPath
            // 
            this.inputPath.Location = new System.Drawing.Point(109, 23);
            this.inputPath.Name = "inputPath";
            this.inputPath.Size = new System.Drawing.Size(617, 19);
            this.inputPath.TabIndex = 1;
            // 
            // outputPath
            // 
            this.outputPath.Location = new System.Drawing.Point(109, 52);
            this.outputPath.Name = "outputPath";
            this.outputPath.Size = new System.Drawing.Size(617, 19);
            this.outputPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "読み込みフォルダ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "書き込みフォルダ";
            // 
            // inputPathButton
            // 
            this.inputPathButton.Location = new System.Drawing.Point(732, 21);
            this.inputPathButton.Name = "inputPathButton";
            this.inputPathButton.Size = new System.Drawing.Size(94, 23);
            this.inputPathButton.TabIndex = 5;
            this.inputPathButton.Text = "参照";
            this.inputPathButton.UseVisualStyleBackColor = true;
            this.inputPathButton.Click += new System.EventHandler(this.inputPathButton_Click);
            // 
            // outputPathButton
            // 
            this.outputPathButton.Location = new System.Drawing.Point(732, 50);
            this.outputPathButton.Name = "outputPathButton";
            this.outputPathButton.Size = new System.Drawing.Size(94, 23);
            this.outputPathButton.TabIndex = 6;
            this.outputPathButton.Text = "参照";
            this.outputPathButton.UseVisualStyleBackColor = true;
            this.outputPathButton.Click += new System.EventHandler(this.outputPathButton_Click);
            // 
            // JsMinCompressor
            // 
            this.JsMinCompressor.AutoSize = true;
            this.JsMinCompressor.Location = new System.Drawing.Point(115, 18);
            this.JsMinCompressor.Name = "JsMinCompressor";
            this.JsMinCompressor.Size = new System.Drawing.Size(54, 16);
            this.JsMinCompressor.TabIndex = 7;
            this.JsMinCompressor.TabStop = true;
            this.JsMinCompressor.Text = "JsMin";
            this.toolTip.SetToolTip(this.JsMinCompressor, "JsMin を使いファイルを圧縮します。\r\n画面下部[Get Minified]からZIPファイルをダウンロードし、\r\n" +
                    "本アプリケーションと同じフォルダに[jsmin.exe]を配置する。\r\nURL:http://www.crockford.com" +
                    "/javascript/jsmin.html\r\n");
            this.JsMinCompressor.UseVisualStyleBackColor = true;
            this.JsMinCompressor.CheckedChanged += new System.EventHandler(this.JsMin_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GoogleCompressor);
            this.groupBox1.Controls.Add(this.YuiCompressor);
            this.groupBox1.Controls.Add(this.JsMinCompressor);
            this.groupBox1.Location = new System.Drawing.Point(109, 106);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 45);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "使用圧縮ツール";
            // 
            // GoogleCompressor
            // 
            this.GoogleCompressor.AutoSize = true;
            this.GoogleCompressor.Location = new System.Drawing.Point(51, 18);
            this.GoogleCompressor.Name = "GoogleCompressor";
            this.GoogleCompressor.Size = new System.Drawing.Size(58, 16);
            this.GoogleCompressor.TabIndex = 10;
            this.GoogleCompressor.TabStop = true;
            this.GoogleCompressor.Text = "Google";
            this.toolTip.SetToolTip(this.GoogleCompressor, "Google Closure Compiler を使いファイルを圧縮します。\r\n画面下部[Download the applicati" +
                    "on.]からZIPファイルをダウンロードし、\r\n本アプリケーションと同じフォルダに[compiler.jar]を配置する。\r\nURL:" +
                    "https://developers.google.com/closure/compiler/?hl=ja\r\n\r\n");
            this.GoogleCompressor.UseVisualStyleBackColor = true;
            this.GoogleCompressor.CheckedChanged += new System.EventHandler(this.GoogleCompressor_CheckedChanged);
            // 
            // YuiCompressor
            // 
            this.YuiCompressor.AutoSize = true;
            this.YuiCompressor.Location = new System.Drawing.Point(6, 18);
            this.YuiCompressor.Name = "YuiCompressor";
            this.YuiCompressor.Size = new System.Drawing.Size(39, 16);
            this.YuiCompressor.TabIndex = 9;
            this.YuiCompressor.TabStop = true;
            this.YuiCompressor.Text = "Yui";
            this.toolTip.SetToolTip(this.YuiCompressor, "yuicompressor を使いファイルを圧縮します。\r\n画面下部[yuicompressor-2.4.7.zip]からZI" +
                    "Pファイルをダウンロードし、\r\n本アプリケーションと同じフォルダに[yuicompressor-2.4.7.jar]を配置する。\r\nURL" +
                    ":https://github.com/yui/yuicompressor/downloads\r\n\r\n");
            this.YuiCompressor.UseVisualStyleBackColor = true;
            this.YuiCompressor.CheckedChanged += new System.EventHandler(this.YuiCompressor_CheckedChanged);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 50;
            this.toolTip.ReshowDelay = 10;
            this.toolTip.ShowAlways = true;
            // 
            // synchronous
            // 
            this.synchronous.AutoSize = true;
            this.synchronous.Location = new System.Drawing.Point(6, 18);
            this.synchronous.Name = "synchronous";
            this.synchronous.Size = new System.Drawing.Size(47, 16);
            this.synchronous.TabIndex = 0;
            this.synchronous.TabStop = true;
            this.synchronous.Text = "同期";
            this.toolTip.SetToolTip(this.synchronous, "エラーは正しく表示されるが、処理が遅い");
            this.synchronous.UseVisualStyleBackColor = true;
            this.synchronous.CheckedChanged += new System.EventHandler(this.synchronous_CheckedChanged);
            // 
            // ansynchronous
            // 
            this.ansynchronous.AutoSize = true;
            this.ansynchronous.Location = new System.Drawing.Point(61, 18);
            this.ansynchronous.Name = "ansynchronous";
            this.ansynchronous.Size = new System.Drawing.Size(59, 16);
            this.ansynchronous.TabIndex = 1;
            this.ansynchronous.TabStop = true;
            this.ansynchronous.Text = "非同期";
            this.toolTip.SetToolTip(this.ansynchronous, "エラーはでたらめだが、処理は早い");
            this.ansynchronous.UseVisualStyleBackColor = true;
            this.ansynchronous.CheckedChanged += new System.EventHandler(this.ansynchronous_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(214, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "ワーニングレベル";
            this.toolTip.SetToolTip(this.label6, "弱：最適化パスで生成された文法エラーと警告のみを出力します。\r\n中：弱に加え、選択されたコードチェック" +
                    "パス上で生成された警告を出力します。\r\n強：宙に加え、実行された全てのコードチェックパス上で生成された警告を出力します。");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "圧縮レベル";
            this.toolTip.SetToolTip(this.label5, "弱：空白・改行とコメントだけを削除します。\r\n中：弱に加え、ローカル変数のリネームを行い、コードの圧縮と最適化を行います。\r\n" +
                    "強：宙に加え、グローバル領域を含むシンボルのリネームを行い、最高レベルの圧縮度を実現します。");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "1行の文字数";
            this.toolTip.SetToolTip(this.label4, "0を指定すると、改行しません。");
            // 
            // executePath
            // 
            this.executePath.Location = new System.Drawing.Point(109, 81);
            this.executePath.Name = "executePath";
            this.executePath.Size = new System.Drawing.Size(617, 19);
            this.executePath.TabIndex = 9;
            // 
            // executeButton
            // 
            this.executeButton.Location = new System.Drawing.Point(732, 79);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(94, 23);
            this.executeButton.TabIndex = 10;
            this.executeButton.Text = "参照";
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "実行ファイルパス";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // errorTextBox
            // 
            this.errorTextBox.AcceptsReturn = true;
            this.errorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.errorTextBox.Location = new System.Drawing.Point(5, 208);
            this.errorTextBox.Multiline = true;
            this.errorTextBox.Name = "errorTextBox";
            this.errorTextBox.ReadOnly = true;
            this.errorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.errorTextBox.Size = new System.Drawing.Size(824, 228);
            this.errorTextBox.TabIndex = 12;
            this.errorTextBox.WordWrap = false;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBar});
            this.statusStrip.Location = new System.Drawing.Point(5, 439);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(824, 22);
            this.statusStrip.TabIndex = 13;
            this.statusStrip.Text = "statusStrip";
            // 
            // StatusBar
            // 
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(0, 17);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ansynchronous);
            this.groupBox2.Controls.Add(this.synchronous);
            this.groupBox2.Location = new System.Drawing.Point(109, 157);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(130, 45);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "同期/非同期";
            // 
            // YuiOptionGroupBox
            // 
            this.YuiOptionGroupBox.Controls.Add(this.YuiLineBreakCount);
            this.YuiOptionGroupBox.Controls.Add(this.label4);
            this.YuiOptionGroupBox.Location = new System.Drawing.Point(302, 175);
            this.YuiOptionGroupBox.Name = "YuiOptionGroupBox";
            this.YuiOptionGroupBox.Size = new System.Drawing.Size(418, 96);
            this.YuiOptionGroupBox.TabIndex = 16;
            this.YuiOptionGroupBox.TabStop = false;
            this.YuiOptionGroupBox.Text = "Yui Compressor Option";
            // 
            // YuiLineBreakCount
            // 
            this.YuiLineBreakCount.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.YuiLineBreakCount.Location = new System.Drawing.Point(83, 19);
            this.YuiLineBreakCount.Name = "YuiLineBreakCount";
            this.YuiLineBreakCount.Size = new System.Drawing.Size(100, 19);
            this.YuiLineBreakCount.TabIndex = 1;
            this.YuiLineBreakCount.Text = "0";
            // 
            // GoogleOptionGroupBox
            // 
            this.GoogleOptionGroupBox.Controls.Add(this.GoogleWarningLevel);
            this.GoogleOptionGroupBox.Controls.Add(this.label6);
            this.GoogleOptionGroupBox.Controls.Add(this.GoogleFormatting);
            this.GoogleOptionGroupBox.Controls.Add(this.label5);
            this.GoogleOptionGroupBox.Controls.Add(this.GoogleCompressLevel);
            this.GoogleOptionGroupBox.Location = new System.Drawing.Point(308, 106);
            this.GoogleOptionGroupBox.Name = "GoogleOptionGroupBox";
            this.GoogleOptionGroupBox.Size = new System.Drawing.Size(418, 96);
            this.GoogleOptionGroupBox.TabIndex = 0;
            this.GoogleOptionGroupBox.TabStop = false;
            this.GoogleOptionGroupBox.Text = "Google Compressor Option";
            // 
            // GoogleWarningLevel
            // 
            this.GoogleWarningLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GoogleWarningLevel.FormattingEnabled = true;
            this.GoogleWarningLevel.Items.AddRange(new object[] {
            "弱",
            "中",
            "強"});
            this.GoogleWarningLevel.Location = new System.Drawing.Point(300, 17);
            this.GoogleWarningLevel.Name = "GoogleWarningLevel";
            this.GoogleWarningLevel.Size = new System.Drawing.Size(50, 20);
            this.GoogleWarningLevel.TabIndex = 4;
            // 
            // GoogleFormatting
            // 
            this.GoogleFormatting.AutoSize = true;
            this.GoogleFormatting.Location = new System.Drawing.Point(13, 54);
            this.GoogleFormatting.Name = "GoogleFormatting";
            this.GoogleFormatting.Size = new System.Drawing.Size(114, 16);
            this.GoogleFormatting.TabIndex = 2;
            this.GoogleFormatting.Text = "結果を見やすくする";
            this.GoogleFormatting.UseVisualStyleBackColor = true;
            // 
            // GoogleCompressLevel
            // 
            this.GoogleCompressLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GoogleCompressLevel.FormattingEnabled = true;
            this.GoogleCompressLevel.Items.AddRange(new object[] {
            "弱",
            "中",
            "強"});
            this.GoogleCompressLevel.Location = new System.Drawing.Point(75, 17);
            this.GoogleCompressLevel.Name = "GoogleCompressLevel";
            this.GoogleCompressLevel.Size = new System.Drawing.Size(50, 20);
            this.GoogleCompressLevel.TabIndex = 0;
            // 
            // WateTimeTextbox
            // 
            this.WateTimeTextbox.Location = new System.Drawing.Point(246, 171);
            this.WateTimeTextbox.Name = "WateTimeTextbox";
            this.WateTimeTextbox.Size = new System.Drawing.Size(32, 19);
            this.WateTimeTextbox.TabIndex = 17;
            this.toolTip.SetToolTip(this.WateTimeTextbox, "非同期時に使用する1ファイルごとの処理待ち時間\r\n・短いと複数起動するがメモリ不足になりやすい。\r\n・長いと同期よ" +
                    "りも遅くなってしまう。");
            // 
            // WateTimeLabel
            // 
            this.WateTimeLabel.AutoSize = true;
            this.WateTimeLabel.Location = new System.Drawing.Point(281, 178);
            this.WateTimeLabel.Name = "WateTimeLabel";
            this.WateTimeLabel.Size = new System.Drawing.Size(20, 12);
            this.WateTimeLabel.TabIndex = 18;
            this.WateTimeLabel.Text = "ms";
            // 
            // JavaScriptCompressor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 466);
            this.Controls.Add(this.WateTimeLabel);
            this.Controls.Add(this.WateTimeTextbox);
            this.Controls.Add(this.GoogleOptionGroupBox);
            this.Controls.Add(this.YuiOptionGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.errorTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.executeButton);
            this.Controls.Add(this.executePath);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.outputPathButton);
            this.Controls.Add(this.inputPathButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.outputPath);
            this.Controls.Add(this.inputPath);
            this.Controls.Add(this.Execute);
            this.MaximumSize = new System.Drawing.Size(850, 800);
            this.MinimumSize = new System.Drawing.Size(850, 200);
            this.Name = "JavaScriptCompressor";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "JavaScript Compressor";
            this.Load += new System.EventHandler(this.JavaScriptCompressor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.YuiOptionGroupBox.ResumeLayout(false);
            this.YuiOptionGroupBox.PerformLayout();
            this.GoogleOptionGroupBox.ResumeLayout(false);
            this.GoogleOptionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button Execute;
        private System.Windows.Forms.TextBox inputPath;
        private System.Windows.Forms.TextBox outputPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button inputPathButton;
        private System.Windows.Forms.Button outputPathButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.RadioButton JsMinCompressor;
        /// <summary>
        /// All of its children must be RadioButtons, because SaveDirectory casts each one.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton YuiCompressor;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Holds the path of the selected tool; Execute_Click checks this path and hands it to the
        /// compressor.
        /// </summary>
        private System.Windows.Forms.TextBox executePath;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.RadioButton GoogleCompressor;
        /// <summary>
        /// Read-only multiline log, filled only by SetErrorText.
        /// </summary>
        private System.Windows.Forms.TextBox errorTextBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusBar;
        /// <summary>
        /// All of its children must be RadioButtons too, for the same cast in SaveDirectory.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton ansynchronous;
        private System.Windows.Forms.RadioButton synchronous;
        private System.Windows.Forms.GroupBox YuiOptionGroupBox;
        private System.Windows.Forms.GroupBox GoogleOptionGroupBox;
        private System.Windows.Forms.TextBox YuiLineBreakCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox GoogleCompressLevel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox GoogleWarningLevel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox GoogleFormatting;
        /// <summary>
        /// Wait time in milliseconds, going by its label; it is parsed with int.Parse only when
        /// asynchronous mode is selected.
        /// </summary>
        private System.Windows.Forms.TextBox WateTimeTextbox;
        private System.Windows.Forms.Label WateTimeLabel;

    }
}
