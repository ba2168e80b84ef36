/*
 * A toolbar control that gathers file-search options (Office file-type checkboxes, a wildcard
 * pattern, subfolder search, print preview) and a printer choice, and passes each button or
 * checkbox action on to the owning Form1. The form reads the options back through
 * RecvCheckFileCode, RecvCheckSubFolder, EditFilePattern and GetPrinterName, and switches buttons
 * on or off through the boolean properties. The wildcard checkbox keeps two groups apart: while it
 * is checked, the three type checkboxes are disabled and the pattern text box is enabled, and the
 * reverse while it is unchecked. The wildcard text is restored from application settings at
 * construction and written back to settings when the pattern is requested.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace OfficePrinter
{
    public class cOfficePrintControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bFolder;
        private System.Windows.Forms.Button bAllCheck;
        private System.Windows.Forms.Button bResetCheck;
        private System.Windows.Forms.CheckBox bCheckSubFolder;
        private System.Windows.Forms.CheckBox bCheckExcel;
        private System.Windows.Forms.CheckBox bCheckWord;
        private System.Windows.Forms.CheckBox bCheckPwPt;
        private System.Windows.Forms.CheckBox bCheckPattern;
        private System.Windows.Forms.TextBox tbSearchFile;
        private System.Windows.Forms.CheckBox bCheckPrintPreview;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox CmbPrinter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bPrint;
        private System.Windows.Forms.Button bDeltNodes;
        public System.Windows.Forms.Button bInterrupt;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// The owning form, set once in the constructor; every event handler calls into it.
        /// </summary>
        private Form1 fm1;

        //チェックボックスのオブジェクトから値を格納、取得します。
        #region プロパティ
        public bool BCheckExcel
        {
            get { return bCheckExcel.Checked; }
            set { bCheckExcel.Checked = value; }
        }
        public bool BCheckWord
        {
            get { return bCheckWord.Checked; }
            set { bCheckWord.Checked = value; }
        }
        public bool BCheckPwPt
        {
            get { return bCheckPwPt.Checked; }
            set { bCheckPwPt.Checked = value; }
        }
        public bool BCheckPattern
        {
            get { return bCheckPattern.Checked; }
            set { bCheckPattern.Checked = value; }
        }
        public bool BCheckSubFolder
        {
            get { return bCheckSubFolder.Checked; }
            set { bCheckSubFolder.Checked = value; }
        }
        /// <summary>
        /// This property and the three that follow read and write Enabled, unlike the checkbox
        /// properties, which read and write Checked.
        /// </summary>
        public bool BAllCheckNode
        {
            get { return bAllCheck.Enabled; }
            set { bAllCheck.Enabled = value; }
        }
        public bool BResetCheck
        {
            get { return bResetCheck.Enabled; }
            set { bResetCheck.Enabled = value; }
        }
        public bool BDeltNodes
        {
            get { return bDeltNodes.Enabled; }
            set { bDeltNodes.Enabled = value; }
        }
        public bool BCheckPrintPreview
        {
            get { return bCheckPrintPreview.Checked; }
            set { bCheckPrintPreview.Checked = value; }
        }
        public bool BPrint
        {
            get { return bPrint.Enabled; }
            set { bPrint.Enabled = value; }
        }
        #endregion
        /// <summary>
        /// One instance is reused: RecvCheckFileCode clears and refills it and returns this same
        /// object, so a caller holding an earlier result sees it change on the next call.
        /// </summary>
        Collection<int> CheckFileCode
            = new Collection<int>();
        /// <summary>
        /// Used only to read the default printer name in CmbPrinterList.
        /// </summary>
        PrintDocument pd = new PrintDocument();

        #region コンストラクタ
        /// <summary>
        /// ParentForm must be a Form1, or the cast throws InvalidCastException; InitializeComponent
        /// must run before the text box and combo box are used, because they are created there.
        /// </summary>
        public cOfficePrintControl(object ParentForm)
        {
            this.fm1 = (Form1)ParentForm;
            this.InitializeComponent();
            // The text box stays disabled after this until the wildcard checkbox is checked.
            this.tbSearchFile.Text = Properties.Settings.Default.stWildCard;
            this.CmbPrinterList();
        }
        #endregion

        #region Dispose処理
        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region IDE用コード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cOfficePrintControl));
            this.bFolder = new System.Windows.Forms.Button();
            this.bAllCheck = new System.Windows.Forms.Button();
            this.bResetCheck = new System.Windows.Forms.Button();
            this.bCheckSubFolder = new System.Windows.Forms.CheckBox();
            this.bCheckExcel = new System.Windows.Forms.CheckBox();
            this.bCheckWord = new System.Windows.Forms.CheckBox();
            this.bCheckPwPt = new System.Windows.Forms.CheckBox();
            this.bCheckPattern = new System.Windows.Forms.CheckBox();
            this.tbSearchFile = new System.Windows.Forms.TextBox();
            this.bCheckPrintPreview = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CmbPrinter = new System.Windows.Forms.ComboBox();
            this.bPrint = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bDeltNodes = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.bInterrupt = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bFolder
            // 
            this.bFolder.Image = ((System.Drawing.Image)(resources.GetObject("bFolder.Image")));
            this.bFolder.Location = new System.Drawing.Point(6, 20);
            this.bFolder.Name = "bFolder";
            this.bFolder.Size = new System.Drawing.Size(80, 74);
            this.bFolder.TabIndex = 1;
            this.bFolder.Text = "開く";
            this.bFolder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bFolder.UseVisualStyleBackColor = true;
            this.bFolder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bFolder_MouseClick);
            // 
            // bAllCheck
            // 
            this.bAllCheck.Enabled = false;
            this.bAllCheck.Image = ((System.Drawing.Image)(resources.GetObject("bAllCheck.Image")));
            this.bAllCheck.Location = new System.Drawing.Point(4, 16);
            this.bAllCheck.Name = "bAllCheck";
            this.bAllCheck.Size = new System.Drawing.Size(86, 74);
            this.bAllCheck.TabIndex = 0;
            this.bAllCheck.Text = "全ファイル選択";
            this.bAllCheck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bAllCheck.UseVisualStyleBackColor = true;
            this.bAllCheck.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bAllCheck_MouseClick);
            // 
            // bResetCheck
            // 
            this.bResetCheck.Enabled = false;
            this.bResetCheck.Image = ((System.Drawing.Image)(resources.GetObject("bResetCheck.Image")));
            this.bResetCheck.Location = new System.Drawing.Point(91, 16);
            this.bResetCheck.Name = "bResetCheck";
            this.bResetCheck.Size = new System.Drawing.Size(87, 74);
            this.bResetCheck.TabIndex = 9;
            this.bResetCheck.Text = "全ファイル解除";
            this.bResetCheck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bResetCheck.UseVisualStyleBackColor = true;
            this.bResetCheck.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bResetCheck_MouseClick);
            // 
            // bCheckSubFolder
            // 
            this.bCheckSubFolder.AutoSize = true;
            this.bCheckSubFolder.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bCheckSubFolder.Location = new System.Drawing.Point(92, 77);
            this.bCheckSubFolder.Name = "bCheckSubFolder";
            this.bCheckSubFolder.Size = new System.Drawing.Size(102, 16);
            this.bCheckSubFolder.TabIndex = 7;
            this.bCheckSubFolder.Text = "サブフォルダ検出";
            this.bCheckSubFolder.UseVisualStyleBackColor = true;
            this.bCheckSubFolder.Click += new System.EventHandler(this.bCheckSubFolder_Click);
            // 
            // bCheckExcel
            // 
            this.bCheckExcel.AutoSize = true;
            this.bCheckExcel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bCheckExcel.Location = new System.Drawing.Point(92, 15);
            this.bCheckExcel.Name = "bCheckExcel";
            this.bCheckExcel.Size = new System.Drawing.Size(52, 16);
            this.bCheckExcel.TabIndex = 2;
            this.bCheckExcel.Text = "Excel";
            this.bCheckExcel.UseVisualStyleBackColor = true;
            this.bCheckExcel.Click += new System.EventHandler(this.bCheckExcel_Click);
            // 
            // bCheckWord
            // 
            this.bCheckWord.AutoSize = true;
            this.bCheckWord.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bCheckWord.Location = new System.Drawing.Point(179, 15);
            this.bCheckWord.Name = "bCheckWord";
            this.bCheckWord.Size = new System.Drawing.Size(49, 16);
            this.bCheckWord.TabIndex = 3;
            this.bCheckWord.Text = "Word";
            this.bCheckWord.UseVisualStyleBackColor = true;
            this.bCheckWord.Click += new System.EventHandler(this.bCheckWord_Click);
            // 
            // bCheckPwPt
            // 
            this.bCheckPwPt.AutoSize = true;
            this.bCheckPwPt.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bCheckPwPt.Location = new System.Drawing.Point(92, 32);
            this.bCheckPwPt.Name = "bCheckPwPt";
            this.bCheckPwPt.Size = new System.Drawing.Size(81, 16);
            this.bCheckPwPt.TabIndex = 4;
            this.bCheckPwPt.Text = "PowerPoint";
            this.bCheckPwPt.UseVisualStyleBackColor = true;
            this.bCheckPwPt.Click += new System.EventHandler(this.bCheckPwPt_Click);
            // 
            // bCheckPattern
            // 
            this.bCheckPattern.AutoSize = true;
            this.bCheckPattern.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bCheckPattern.Location = new System.Drawing.Point(179, 32);
            this.bCheckPattern.Name = "bCheckPattern";
            this.bCheckPattern.Size = new System.Drawing.Size(113, 16);
            this.bCheckPattern.TabIndex = 5;
            this.bCheckPattern.Text = "ワイルドカード検索";
            this.bCheckPattern.UseVisualStyleBackColor = true;
            this.bCheckPattern.CheckedChanged += new System.EventHandler(this.bCheckPattern_CheckedChanged);
            // 
            // tbSearchFile
            // 
            this.tbSearchFile.Enabled = false;
            this.tbSearchFile.Location = new System.Drawing.Point(92, 54);
            this.tbSearchFile.Name = "tbSearchFile";
            this.tbSearchFile.Size = new System.Drawing.Size(240, 19);
            this.tbSearchFile.TabIndex = 6;
            // 
            // bCheckPrintPreview
            // 
            this.bCheckPrintPreview.AutoSize = true;
            this.bCheckPrintPreview.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bCheckPrintPreview.Location = new System.Drawing.Point(92, 58);
            this.bCheckPrintPreview.Name = "bCheckPrintPreview";
            this.bCheckPrintPreview.Size = new System.Drawing.Size(244, 15);
            this.bCheckPrintPreview.TabIndex = 15;
            this.bCheckPrintPreview.Text = "印刷プレビューを表示して印刷(※PowerPoint除く)";
            this.bCheckPrintPreview.UseVisualStyleBackColor = true;
            this.bCheckPrintPreview.Click += new System.EventHandler(this.bCheckPrintPreview_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.CmbPrinter);
            this.groupBox1.Controls.Add(this.bPrint);
            this.groupBox1.Controls.Add(this.bCheckPrintPreview);
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(617, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 106);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "印刷";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(90, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "プリンター設定";
            // 
            // CmbPrinter
            // 
            this.CmbPrinter.FormattingEnabled = true;
            this.CmbPrinter.Location = new System.Drawing.Point(92, 34);
            this.CmbPrinter.Name = "CmbPrinter";
            this.CmbPrinter.Size = new System.Drawing.Size(248, 20);
            this.CmbPrinter.TabIndex = 14;
            // 
            // bPrint
            // 
            this.bPrint.Enabled = false;
            this.bPrint.Image = ((System.Drawing.Image)(resources.GetObject("bPrint.Image")));
            this.bPrint.Location = new System.Drawing.Point(6, 18);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new System.Drawing.Size(80, 74);
            this.bPrint.TabIndex = 13;
            this.bPrint.Text = "印刷";
            this.bPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bPrint.UseVisualStyleBackColor = true;
            this.bPrint.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bPrint_MouseClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bDeltNodes);
            this.groupBox2.Controls.Add(this.bAllCheck);
            this.groupBox2.Controls.Add(this.bResetCheck);
            this.groupBox2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox2.Location = new System.Drawing.Point(351, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(265, 106);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ファイル選択";
            // 
            // bDeltNodes
            // 
            this.bDeltNodes.Enabled = false;
            this.bDeltNodes.Image = ((System.Drawing.Image)(resources.GetObject("bDeltNodes.Image")));
            this.bDeltNodes.Location = new System.Drawing.Point(178, 16);
            this.bDeltNodes.Name = "bDeltNodes";
            this.bDeltNodes.Size = new System.Drawing.Size(82, 74);
            this.bDeltNodes.TabIndex = 10;
            this.bDeltNodes.Text = "リスト初期化";
            this.bDeltNodes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bDeltNodes.UseVisualStyleBackColor = true;
            this.bDeltNodes.Click += new System.EventHandler(this.bDeltNodes_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bCheckSubFolder);
            this.groupBox4.Controls.Add(this.bFolder);
            this.groupBox4.Controls.Add(this.bCheckPattern);
            this.groupBox4.Controls.Add(this.bCheckPwPt);
            this.groupBox4.Controls.Add(this.bCheckWord);
            this.groupBox4.Controls.Add(this.tbSearchFile);
            this.groupBox4.Controls.Add(this.bCheckExcel);
            this.groupBox4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(342, 106);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ファイル設定";
            // 
            // bInterrupt
            // 
            this.bInterrupt.Enabled = false;
            this.bInterrupt.Image = ((System.Drawing.Image)(resources.GetObject("bInterrupt.Image")));
            this.bInterrupt.Location = new System.Drawing.Point(4, 18);
            this.bInterrupt.Name = "bInterrupt";
            this.bInterrupt.Size = new System.Drawing.Size(76, 74);
            this.bInterrupt.TabIndex = 17;
            this.bInterrupt.Text = "中止";
            this.bInterrupt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bInterrupt.UseVisualStyleBackColor = true;
            this.bInterrupt.Click += new System.EventHandler(this.bInterrupt_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bInterrupt);
            this.groupBox3.Location = new System.Drawing.Point(966, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(84, 106);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "中止";
            // 
            // cOfficePrintControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "cOfficePrintControl";
            this.Size = new System.Drawing.Size(1057, 113);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region　コントロール設定メソッド

        /// <summary>
        /// ファイルの取得処理を行います。
        /// </summary>
        private void bFolder_MouseClick(object sender, MouseEventArgs e)
        {
            // Errors from file gathering are shown in a message box instead of escaping the click
            // handler.
            try
            {
                fm1.SetFiles();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 印刷処理を行います。
        /// </summary>
        private void bPrint_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                fm1.SetPrint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// すべてのノードにチェックを入れます。
        /// </summary>
        private void bAllCheck_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Checks every node, then passes false to ChangeCheckAllNodeCheck and true to
                // ChangeCheckAllNodeNotCheck; the reset handler below passes the opposite pair.
                fm1.AllNodeCheckChange(true);
                fm1.ChangeCheckAllNodeCheck(false);
                fm1.ChangeCheckAllNodeNotCheck(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// すべてのノードのチェックを解除します。
        /// </summary>
        private void bResetCheck_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                fm1.AllNodeCheckChange(false);
                fm1.ChangeCheckAllNodeNotCheck(false);
                fm1.ChangeCheckAllNodeCheck(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// ツリービューのノードの中身を初期化します。
        /// </summary>
        private void bDeltNodes_Click(object sender, EventArgs e)
        {
            fm1.InitValue();
        }
        /// <summary>
        /// 処理時に使用しない部分をボタン、チェックボックスを使用不可にします。
        /// </summary>
        public void ChangeTemporaryEnable(bool bEnable)
        {
            // How the type checkboxes and the text box react depends on wildcard mode. With it
            // off, the three type checkboxes follow bEnable and the text box is left alone. With
            // it on, only the text box follows bEnable. For example, ChangeTemporaryEnable(true)
            // in wildcard mode enables tbSearchFile but leaves the Excel box disabled, matching
            // bCheckPattern_CheckedChanged. The print and selection buttons are not touched here.
            bFolder.Enabled = bEnable;
            if (!bCheckPattern.Checked)
            {
                bCheckExcel.Enabled = bEnable;
                bCheckWord.Enabled = bEnable;
                bCheckPwPt.Enabled = bEnable;
            }
            else
            {
                tbSearchFile.Enabled = bEnable;
            }
            // The wildcard checkbox is locked as well, because toggling it would run
            // bCheckPattern_CheckedChanged and re-enable controls whatever bEnable is.
            bCheckPattern.Enabled = bEnable;
            bCheckSubFolder.Enabled = bEnable;
            bCheckPrintPreview.Enabled = bEnable;
            this.CmbPrinter.Enabled = bEnable;
        }
        /// <summary>
        /// チェック状態を送ります。
        /// </summary>
        public Collection<int> RecvCheckFileCode()
        {
            try
            {
                // Cleared first so codes do not pile up across calls.
                CheckFileCode.Clear();
                //ファイルフィルタパターンでの検索が選択された場合は全てを対象として扱います。
                if (bCheckPattern.Checked)
                {
                    // In wildcard mode only the Pattern code is returned and the type checkboxes
                    // are ignored. Otherwise codes are added in Excel, Word, PowerPoint order:
                    // with Excel and PowerPoint checked the result is [Excel, PowerPt]. If none is
                    // checked, the result is empty.
                    CheckFileCode.Add((int)PatternCode.Pattern);
                }
                else
                {
                    if (bCheckExcel.Checked)
                    {
                        CheckFileCode.Add((int)PatternCode.Excel);
                    }
                    if (bCheckWord.Checked)
                    {
                        CheckFileCode.Add((int)PatternCode.Word);
                    }
                    if (bCheckPwPt.Checked)
                    {
                        CheckFileCode.Add((int)PatternCode.PowerPt);
                    }
                }
                return CheckFileCode;
            }
            catch (Exception ex)
            {
                // On failure the collection is returned with whatever was added before the
                // exception.
                MessageBox.Show(ex.Message);
                return CheckFileCode;
            }

        }
        /// <summary>
        /// サブフォルダ検出にチェックが入ってるか判定して返します。
        /// </summary>
        public bool RecvCheckSubFolder()
        {
            return bCheckSubFolder.Checked;
        }
        /// <summary>
        /// ワイルドカードによる検索を行います。
        /// </summary>
        public string EditFilePattern()
        {
            // Returns an empty string when wildcard mode is off; otherwise it records the current
            // text in the settings value and returns it.
            if (bCheckPattern.Checked)
            {
                Properties.Settings.Default.stWildCard = tbSearchFile.Text;
                return tbSearchFile.Text;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// ワイルドカードの文字を記録します。
        /// </summary>
        public void SetSettingsWildCard()
        {
            // Unlike EditFilePattern, this records the text whether or not wildcard mode is on.
            Properties.Settings.Default.stWildCard = this.tbSearchFile.Text;
        }
        /// <summary>
        /// サブフォルダを検索するのかどうかを格納します。
        /// </summary>
        private void bCheckSubFolder_Click(object sender, EventArgs e)
        {
            fm1.ChangeCheckSubFolder(this.bCheckSubFolder.Checked);
        }
        /// <summary>
        /// ワイルドカードを検索するのかどうか。
        /// </summary>
        private void bCheckPattern_CheckedChanged(object sender, EventArgs e)
        {
            // The form is notified before the enabled states change. This handler listens to
            // CheckedChanged, so it also runs when BCheckPattern is set in code; the other
            // checkboxes use Click, which does not fire when their properties are set in code.
            fm1.ChengeCheckFileSrchPattern(bCheckPattern.Checked);
            if (this.bCheckPattern.Checked)
            {
                this.bCheckExcel.Enabled = false;
                this.bCheckWord.Enabled = false;
                this.bCheckPwPt.Enabled = false;
                this.tbSearchFile.Enabled = true;
            }
            else
            {
                this.bCheckExcel.Enabled = true;
                this.bCheckWord.Enabled = true;
                this.bCheckPwPt.Enabled = true;
                this.tbSearchFile.Enabled = false;
            }
        }
        /// <summary>
        /// 印刷プレビューのチェック状態を取得
        /// </summary>
        private void bCheckPrintPreview_Click(object sender, EventArgs e)
        {
            fm1.ChangeCheckPrintPreview(bCheckPrintPreview.Checked);
        }
        /// <summary>
        /// コンボボックスにプリンター一覧を表示させます。
        /// </summary>
        private void CmbPrinterList()
        {
            try
            {
                // The system default printer name overwrites the stored setting before the list is
                // filled, so the preselected entry is the current default printer.
                Properties.Settings.Default.stCmbPrinterName = pd.PrinterSettings.PrinterName;
                //インストールされているプリンタを舐める
                foreach (string item in PrinterSettings.InstalledPrinters)
                {
                    this.CmbPrinter.Items.Add(item);
                }
                // FindStringExact returns -1 when the default name is not in the list, which
                // leaves nothing selected.
                this.CmbPrinter.SelectedIndex = this.CmbPrinter.FindStringExact(Properties.Settings.Default.stCmbPrinterName);//前方一致では名前の長い別のプリンタを選ぶ
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// プリンターの選択を値を取得します。
        /// </summary>
        public string GetPrinterName()
        {
            // Returns the combo box text, which is empty when nothing is selected and, with the
            // default editable style, may be typed text that does not match any listed printer.
            return this.CmbPrinter.Text;
        }
        /// <summary>
        /// Excelペインに変動が入ると、検出の方法を変更し、フォルダ上でEXCELのファイルを検索します。
        /// </summary>
        private void bCheckExcel_Click(object sender, EventArgs e)
        {
            // Click fires after the toggle, so the new checked state is passed.
            fm1.ChangeCheckExcelPattern(bCheckExcel.Checked);
        }
        /// <summary>
        /// WORDペインに変動が入ると、検出の方法を変更し、フォルダ上でワードのファイルを検索します。
        /// </summary>
        private void bCheckWord_Click(object sender, EventArgs e)
        {
            fm1.ChangeCheckWordPattern(bCheckWord.Checked);
        }
        /// <summary>
        /// PowerPointペインに変動が入ると、検出の方法を変更し、フォルダ上でパワーポイントのファイルを検索します。
        /// </summary>
        private void bCheckPwPt_Click(object sender, EventArgs e)
        {
            fm1.ChengeCheckPwPtPattern(bCheckPwPt.Checked);
        }
        /// <summary>
        /// 中止ボタンが押下された場合にバックグラウンドワーカーをキャンセルする。
        /// </summary>
        private void bInterrupt_Click(object sender, EventArgs e)
        {
            // bInterrupt is the only public control field, so the form can change it directly.
            fm1.ChangeBackgroundWorkerCancel();
        }
        #endregion
    }
}
