namespace OfficePrinter
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusbNodeCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusbCheckNodeCnt = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusbLastWriteTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusbFileSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.ctMenuIncCopies = new System.Windows.Forms.ToolStripMenuItem();
            this.ctMenuDecCopies = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStripFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePattern = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemPwPt = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemSrchFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemCbFileHistory = new System.Windows.Forms.ToolStripComboBox();
            this.mItemHistoryDelt = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemSubFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAllNodeCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAllNodeNotCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeltNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemPreviewTr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bgSrchFile = new System.ComponentModel.BackgroundWorker();
            this.bgPrintFile = new System.ComponentModel.BackgroundWorker();
            this.CmbFilePath = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.CmbFilePath);
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Location = new System.Drawing.Point(0, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1064, 371);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.CheckBoxes = true;
            this.treeView1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(2, 43);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(1058, 322);
            this.treeView1.TabIndex = 2;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterChecked);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseMove);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Excel.png");
            this.imageList1.Images.SetKeyName(1, "Word.png");
            this.imageList1.Images.SetKeyName(2, "PowerPoint.png");
            this.imageList1.Images.SetKeyName(3, "UtilityText.ico");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusProgressBar,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel1,
            this.StatusbNodeCount,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.StatusbCheckNodeCnt,
            this.toolStripStatusLabel5,
            this.StatusbLastWriteTime,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel6,
            this.StatusbFileSize});
            this.statusStrip1.Location = new System.Drawing.Point(0, 503);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1064, 23);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusProgressBar
            // 
            this.StatusProgressBar.MarqueeAnimationSpeed = 10;
            this.StatusProgressBar.Name = "StatusProgressBar";
            this.StatusProgressBar.Size = new System.Drawing.Size(100, 17);
            this.StatusProgressBar.Step = 1;
            this.StatusProgressBar.Visible = false;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(32, 18);
            this.toolStripStatusLabel4.Text = "\u3000\u3000";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(140, 18);
            this.toolStripStatusLabel1.Text = "検出したファイルの数：";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusbNodeCount
            // 
            this.StatusbNodeCount.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StatusbNodeCount.Name = "StatusbNodeCount";
            this.StatusbNodeCount.Size = new System.Drawing.Size(15, 18);
            this.StatusbNodeCount.Text = "0";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(56, 18);
            this.toolStripStatusLabel2.Text = "\u3000\u3000\u3000\u3000";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(92, 18);
            this.toolStripStatusLabel3.Text = "印刷する個数：";
            // 
            // StatusbCheckNodeCnt
            // 
            this.StatusbCheckNodeCnt.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StatusbCheckNodeCnt.Name = "StatusbCheckNodeCnt";
            this.StatusbCheckNodeCnt.Size = new System.Drawing.Size(15, 18);
            this.StatusbCheckNodeCnt.Text = "0";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(116, 18);
            this.toolStripStatusLabel5.Text = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
            // 
            // StatusbLastWriteTime
            // 
            this.StatusbLastWriteTime.Name = "StatusbLastWriteTime";
            this.StatusbLastWriteTime.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new System.Drawing.Size(116, 18);
            this.toolStripStatusLabel7.Text = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(56, 18);
            this.toolStripStatusLabel6.Text = "\u3000\u3000\u3000\u3000";
            // 
            // StatusbFileSize
            // 
            this.StatusbFileSize.Name = "StatusbFileSize";
            this.StatusbFileSize.Size = new System.Drawing.Size(0, 18);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMenuFileOpen,
            this.ctMenuIncCopies,
            this.ctMenuDecCopies});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(180, 70);
            // 
            // cMenuFileOpen
            // 
            this.cMenuFileOpen.Enabled = false;
            this.cMenuFileOpen.Name = "cMenuFileOpen";
            this.cMenuFileOpen.Size = new System.Drawing.Size(179, 22);
            this.cMenuFileOpen.Text = "ファイルを開く(&O)";
            this.cMenuFileOpen.Click += new System.EventHandler(this.ctMenuFileOpen_Click);
            // 
            // ctMenuIncCopies
            // 
            this.ctMenuIncCopies.Name = "ctMenuIncCopies";
            this.ctMenuIncCopies.Size = new System.Drawing.Size(179, 22);
            this.ctMenuIncCopies.Text = "部数追加(&A)";
            this.ctMenuIncCopies.Click += new System.EventHandler(this.ctMenuIncCopies_Click);
            // 
            // ctMenuDecCopies
            // 
            this.ctMenuDecCopies.Enabled = false;
            this.ctMenuDecCopies.Name = "ctMenuDecCopies";
            this.ctMenuDecCopies.Size = new System.Drawing.Size(179, 22);
            this.ctMenuDecCopies.Text = "部数削減(&S)";
            this.ctMenuDecCopies.Click += new System.EventHandler(this.ctMenuDecCopies_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripFile,
            this.編集EToolStripMenuItem,
            this.menuStripPrint,
            this.menuStripHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1064, 28);
            this.menuStrip1.TabIndex = 17;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuStripFile
            // 
            this.menuStripFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFolder,
            this.menuFilePattern,
            this.menuFileHistory,
            this.mItemHistoryDelt,
            this.mItemSubFolder,
            this.menuEnd});
            this.menuStripFile.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuStripFile.Name = "menuStripFile";
            this.menuStripFile.Size = new System.Drawing.Size(92, 24);
            this.menuStripFile.Text = "ファイル(&F)";
            // 
            // menuFolder
            // 
            this.menuFolder.Image = ((System.Drawing.Image)(resources.GetObject("menuFolder.Image")));
            this.menuFolder.Name = "menuFolder";
            this.menuFolder.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuFolder.Size = new System.Drawing.Size(229, 24);
            this.menuFolder.Text = "フォルダ指定(&O)";
            this.menuFolder.Click += new System.EventHandler(this.menuFolder_Click);
            // 
            // menuFilePattern
            // 
            this.menuFilePattern.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mItemExcel,
            this.mItemWord,
            this.mItemPwPt,
            this.mItemSrchFiles});
            this.menuFilePattern.Name = "menuFilePattern";
            this.menuFilePattern.Size = new System.Drawing.Size(229, 24);
            this.menuFilePattern.Text = "検出ファイル設定";
            // 
            // mItemExcel
            // 
            this.mItemExcel.Name = "mItemExcel";
            this.mItemExcel.Size = new System.Drawing.Size(214, 24);
            this.mItemExcel.Text = "Excel(&E)";
            this.mItemExcel.Click += new System.EventHandler(this.mItemExcel_Click);
            // 
            // mItemWord
            // 
            this.mItemWord.Name = "mItemWord";
            this.mItemWord.Size = new System.Drawing.Size(214, 24);
            this.mItemWord.Text = "Word(&W)";
            this.mItemWord.Click += new System.EventHandler(this.mItemWord_Click);
            // 
            // mItemPwPt
            // 
            this.mItemPwPt.Name = "mItemPwPt";
            this.mItemPwPt.Size = new System.Drawing.Size(214, 24);
            this.mItemPwPt.Text = "PowerPoint(&P)";
            this.mItemPwPt.Click += new System.EventHandler(this.mItemPwPt_Click);
            // 
            // mItemSrchFiles
            // 
            this.mItemSrchFiles.Name = "mItemSrchFiles";
            this.mItemSrchFiles.Size = new System.Drawing.Size(214, 24);
            this.mItemSrchFiles.Text = "ワイルドカード検索(&F)";
            this.mItemSrchFiles.CheckedChanged += new System.EventHandler(this.mItemSrchFiles_CheckedChanged);
            this.mItemSrchFiles.Click += new System.EventHandler(this.mItemSrchFiles_Click);
            // 
            // menuFileHistory
            // 
            this.menuFileHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mItemCbFileHistory});
            this.menuFileHistory.Name = "menuFileHistory";
            this.menuFileHistory.Size = new System.Drawing.Size(229, 24);
            this.menuFileHistory.Text = "履歴(&H)";
            // 
            // mItemCbFileHistory
            // 
            this.mItemCbFileHistory.Name = "mItemCbFileHistory";
            this.mItemCbFileHistory.Size = new System.Drawing.Size(350, 26);
            this.mItemCbFileHistory.SelectedIndexChanged += new System.EventHandler(this.mItemCbFileHistory_SelectedIndexChanged);
            // 
            // mItemHistoryDelt
            // 
            this.mItemHistoryDelt.Name = "mItemHistoryDelt";
            this.mItemHistoryDelt.Size = new System.Drawing.Size(229, 24);
            this.mItemHistoryDelt.Text = "履歴の削除(&D)";
            this.mItemHistoryDelt.Click += new System.EventHandler(this.mItemHistoryDelt_Click);
            // 
            // mItemSubFolder
            // 
            this.mItemSubFolder.Name = "mItemSubFolder";
            this.mItemSubFolder.Size = new System.Drawing.Size(229, 24);
            this.mItemSubFolder.Text = "サブフォルダ検出(&S)";
            this.mItemSubFolder.ToolTipText = "ファイルの検出をサブフォルダ内もする場合は\r\nチェックをして下さい。";
            this.mItemSubFolder.Click += new System.EventHandler(this.mItemSubFolder_Click);
            // 
            // menuEnd
            // 
            this.menuEnd.Name = "menuEnd";
            this.menuEnd.Size = new System.Drawing.Size(229, 24);
            this.menuEnd.Text = "終了(&X)";
            this.menuEnd.Click += new System.EventHandler(this.menuEnd_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAllNodeCheck,
            this.menuAllNodeNotCheck,
            this.menuDeltNodes});
            this.編集EToolStripMenuItem.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.Size = new System.Drawing.Size(67, 24);
            this.編集EToolStripMenuItem.Text = "編集(&E)";
            // 
            // menuAllNodeCheck
            // 
            this.menuAllNodeCheck.Enabled = false;
            this.menuAllNodeCheck.Image = ((System.Drawing.Image)(resources.GetObject("menuAllNodeCheck.Image")));
            this.menuAllNodeCheck.Name = "menuAllNodeCheck";
            this.menuAllNodeCheck.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuAllNodeCheck.Size = new System.Drawing.Size(242, 24);
            this.menuAllNodeCheck.Text = "全ファイル選択(&A)";
            this.menuAllNodeCheck.Click += new System.EventHandler(this.menuAllNodeCheck_Click);
            // 
            // menuAllNodeNotCheck
            // 
            this.menuAllNodeNotCheck.Enabled = false;
            this.menuAllNodeNotCheck.Image = ((System.Drawing.Image)(resources.GetObject("menuAllNodeNotCheck.Image")));
            this.menuAllNodeNotCheck.Name = "menuAllNodeNotCheck";
            this.menuAllNodeNotCheck.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuAllNodeNotCheck.Size = new System.Drawing.Size(242, 24);
            this.menuAllNodeNotCheck.Text = "全ファイル解除(&C)";
            this.menuAllNodeNotCheck.Click += new System.EventHandler(this.menuAllNodeNotCheck_Click);
            // 
            // menuDeltNodes
            // 
            this.menuDeltNodes.Enabled = false;
            this.menuDeltNodes.Image = ((System.Drawing.Image)(resources.GetObject("menuDeltNodes.Image")));
            this.menuDeltNodes.Name = "menuDeltNodes";
            this.menuDeltNodes.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.menuDeltNodes.Size = new System.Drawing.Size(242, 24);
            this.menuDeltNodes.Text = "リストの初期化(&D)";
            this.menuDeltNodes.Click += new System.EventHandler(this.menuDeltNodes_Click);
            // 
            // menuStripPrint
            // 
            this.menuStripPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mItemPreviewTr,
            this.menuPrint});
            this.menuStripPrint.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuStripPrint.Name = "menuStripPrint";
            this.menuStripPrint.Size = new System.Drawing.Size(67, 24);
            this.menuStripPrint.Text = "印刷(&P)";
            // 
            // mItemPreviewTr
            // 
            this.mItemPreviewTr.Name = "mItemPreviewTr";
            this.mItemPreviewTr.Size = new System.Drawing.Size(215, 24);
            this.mItemPreviewTr.Text = "印刷プレビュー有効(&T)";
            this.mItemPreviewTr.ToolTipText = "印刷プレビューを表示して印刷する場合には\r\n選択して下さい(※PowerPointは除く)";
            this.mItemPreviewTr.Click += new System.EventHandler(this.mItemPreviewTr_Click);
            // 
            // menuPrint
            // 
            this.menuPrint.Enabled = false;
            this.menuPrint.Image = ((System.Drawing.Image)(resources.GetObject("menuPrint.Image")));
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.menuPrint.Size = new System.Drawing.Size(215, 24);
            this.menuPrint.Text = "印刷(&P)";
            this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // menuStripHelp
            // 
            this.menuStripHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVersion});
            this.menuStripHelp.Name = "menuStripHelp";
            this.menuStripHelp.Size = new System.Drawing.Size(75, 24);
            this.menuStripHelp.Text = "ヘルプ(&H)";
            // 
            // menuVersion
            // 
            this.menuVersion.Name = "menuVersion";
            this.menuVersion.Size = new System.Drawing.Size(178, 22);
            this.menuVersion.Text = "バージョン情報(&A)";
            this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Location = new System.Drawing.Point(0, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(111, 25);
            this.toolStrip1.TabIndex = 18;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bgSrchFile
            // 
            this.bgSrchFile.WorkerSupportsCancellation = true;
            this.bgSrchFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgSrchFile_DoWork);
            this.bgSrchFile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgSrchFile_RunWorkerCompleted);
            // 
            // bgPrintFile
            // 
            this.bgPrintFile.WorkerReportsProgress = true;
            this.bgPrintFile.WorkerSupportsCancellation = true;
            this.bgPrintFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgPrintFile_DoWork);
            this.bgPrintFile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgPrintFile_RunWorkerCompleted);
            this.bgPrintFile.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgPrintFile_ProgressChanged);
            // 
            // CmbFilePath
            // 
            this.CmbFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CmbFilePath.FormattingEnabled = true;
            this.CmbFilePath.Location = new System.Drawing.Point(5, 18);
            this.CmbFilePath.Name = "CmbFilePath";
            this.CmbFilePath.Size = new System.Drawing.Size(1058, 20);
            this.CmbFilePath.TabIndex = 1;
            this.CmbFilePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CmbFilePath_KeyDown);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 526);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "OfficePrinter";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel StatusbNodeCount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel StatusbCheckNodeCnt;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar StatusProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ctMenuIncCopies;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuStripFile;
        private System.Windows.Forms.ToolStripMenuItem menuFolder;
        private System.Windows.Forms.ToolStripMenuItem menuFilePattern;
        private System.Windows.Forms.ToolStripMenuItem mItemExcel;
        private System.Windows.Forms.ToolStripMenuItem mItemWord;
        private System.Windows.Forms.ToolStripMenuItem mItemPwPt;
        private System.Windows.Forms.ToolStripMenuItem mItemSrchFiles;
        private System.Windows.Forms.ToolStripMenuItem menuEnd;
        private System.Windows.Forms.ToolStripMenuItem menuStripPrint;
        private System.Windows.Forms.ToolStripMenuItem menuPrint;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem 編集EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuAllNodeCheck;
        private System.Windows.Forms.ToolStripMenuItem menuAllNodeNotCheck;
        private System.Windows.Forms.ToolStripMenuItem ctMenuDecCopies;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem menuDeltNodes;
        private System.ComponentModel.BackgroundWorker bgSrchFile;
        private System.ComponentModel.BackgroundWorker bgPrintFile;
        private System.Windows.Forms.ToolStripMenuItem menuStripHelp;
        private System.Windows.Forms.ToolStripMenuItem menuVersion;
        private System.Windows.Forms.ToolStripMenuItem cMenuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mItemPreviewTr;
        private System.Windows.Forms.ToolStripMenuItem mItemSubFolder;
        private System.Windows.Forms.ToolStripStatusLabel StatusbLastWriteTime;
        private System.Windows.Forms.ToolStripStatusLabel StatusbFileSize;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripMenuItem menuFileHistory;
        private System.Windows.Forms.ToolStripComboBox mItemCbFileHistory;
        private System.Windows.Forms.ToolStripMenuItem mItemHistoryDelt;
        private System.Windows.Forms.ComboBox CmbFilePath;
    }
}
