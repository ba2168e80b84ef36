/*
 * Lists Office files in a tree and prints the sheets the user checks. Files come from a folder
 * search, a dropped item or a command-line argument, and each file gets a parent node with one
 * checkable child node per sheet. Every node has a matching CPrinter in the flat cltObjects list,
 * and cltNodeCnt holds running sheet totals so a node's position maps to its list index. Folder
 * searches and print runs each run on a BackgroundWorker, which calls back to the UI thread
 * through Invoke. Menu states are mirrored into the hosted cOfficePrintControl, and settings are
 * loaded in Form1_Load and saved when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace OfficePrinter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// These wrappers expose the Checked state of the file-type, wildcard, subfolder and
        /// preview menu items. The Change* methods below set each one together with the matching
        /// opc flag, so the menu and the hosted control stay in step.
        /// </summary>
        public bool BmItemChangeExcel
        {
            set { mItemExcel.Checked = value; }
            get { return mItemExcel.Checked; }
        }
        public bool BmItemChangeWord
        {
            set { mItemWord.Checked = value; }
            get { return mItemWord.Checked; }
        }
        public bool BmItemChangePwPt
        {
            set { mItemPwPt.Checked = value; }
            get { return mItemPwPt.Checked; }
        }
        public bool BmItemChangePattern
        {
            set { mItemSrchFiles.Checked = value; }
            get { return mItemSrchFiles.Checked; }
        }
        public bool BmItemSubFolder
        {
            set { mItemSubFolder.Checked = value; }
            get { return mItemSubFolder.Checked; }
        }
        /// <summary>
        /// Unlike the Checked wrappers above, these map to the Enabled state of the select-all,
        /// deselect-all, clear-list and print menu items. Callers normally go through the Change*
        /// methods so that opc gets the same value.
        /// </summary>
        public bool BmAllNodeCheck
        {
            set { menuAllNodeCheck.Enabled = value; }
            get { return menuAllNodeCheck.Enabled; }
        }
        public bool BmAllNodeNotCheck
        {
            set { menuAllNodeNotCheck.Enabled = value; }
            get { return menuAllNodeNotCheck.Enabled; }
        }
        public bool BmDeltNodes
        {
            set { menuDeltNodes.Enabled = value; }
            get { return menuDeltNodes.Enabled; }
        }
        public bool BmItemPrintPreview
        {
            set { mItemPreviewTr.Checked = value; }
            get { return mItemPreviewTr.Checked; }
        }
        public bool BmItemPrint
        {
            set { menuPrint.Enabled = value;}
            get { return menuPrint.Enabled; }
        }

        #region　デリゲート

        /// <summary>
        /// Each delegate matches one form method (NodeAdd, GetCmbPrinter, ChangeTemporaryEnable,
        /// SetProgressbar, SetmItemCbFileHistory), so the worker threads can run it on the UI
        /// thread through Control.Invoke.
        /// </summary>
        private delegate void NodeDelegate(StringCollection stcltSheetName, string stFile);
        private delegate string CmbPrinterDelegate();
        private delegate void ChangeEnableDelegate(bool bEnable);
        private delegate void ProgressDelegate(int nCheckNodeCnt);
        private delegate void CmbFileHistoryDelegate(string stFileName);

        #endregion

        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Used by the print worker, which selects the chosen printer before printing and passes
        /// the same name to SetDefaultPrinterName when the run ends or is cancelled.
        /// </summary>
        CSetPrinter printer = new CSetPrinter();
        FolderBrowserDialog fbd = new FolderBrowserDialog();
        /// <summary>
        /// Flat list in tree order: each file's own object is followed by one object per sheet.
        /// Example: file A with 3 sheets and file B with 2 sheets gives [A, A1, A2, A3, B, B1, B2],
        /// with B at index 4.
        /// </summary>
        Collection<CPrinter> cltObjects = new Collection<CPrinter>();//要素型がCPrinterであるコレクション
        /// <summary>
        /// Receives the file-type codes from opc at the start of a search, one GetFiles call per
        /// code. It is cleared again in the finally blocks.
        /// </summary>
        Collection<int> cltCheckFileCode = new Collection<int>();
        /// <summary>
        /// Entry p is the number of sheets in all files before parent p. It starts as [0], and each
        /// added file appends the new running total. For the A/B example it becomes [0, 3, 5], so
        /// B's object sits at 1 + 3 = 4.
        /// </summary>
        Collection<int> cltNodeCnt = new Collection<int>();
        /// <summary>
        /// Running total of sheet nodes since the last InitValue. Its value after each file is
        /// appended to cltNodeCnt.
        /// </summary>
        int nNodeCount;
        /// <summary>
        /// The user control hosted in toolStrip1. It holds the buttons, printer choice and search
        /// options that mirror the menus.
        /// </summary>
        cOfficePrintControl opc;
        ToolStripControlHost tschUserControl1;
        /// <summary>
        /// Shared scratch collections written by the search worker and AddDragDropFile. Both are
        /// cleared in their finally blocks once a search has run.
        /// </summary>
        StringCollection stcltDetectFileNames;
        StringCollection stcltDetectSheetName;
        StringCollection stcltPendingFiles = new StringCollection();//検索中に渡されたフォルダ、ファイル(検索が終わってから加える)

        /// <summary>
        /// ShowNodeToolTips lets the tooltips built in treeView1_MouseMove appear. HideSelection =
        /// false keeps the selected node highlighted when focus leaves the tree.
        /// </summary>
        public Form1()//初期処理
        {
            InitializeComponent();
            this.MinimumSize = new System.Drawing.Size( 1080,200);
            treeView1.ShowNodeToolTips = true;
            treeView1.HideSelection = false;
        }

        private void Form1_Load(object sender, EventArgs e)//フォームを開いた時の処理
        {
            // opc must exist before InitValue and SetSettings below, because every Change* method
            // they call writes to it.
            opc = new cOfficePrintControl(this);//外部ユーザーコントロールのインスタンス生成
            tschUserControl1 = new ToolStripControlHost(opc);//外部ユーザーコントロールのコントロールホストを作成            
            toolStrip1.Items.Add(tschUserControl1);//ホストをツールストリップに追加
            tschUserControl1.Font = this.Font;//ツールストリップのフォントで拡大されないようにフォームのフォントで表示
            toolStrip1.AutoSize = false;//ツールストリップはホストに合わせて伸びないので、ユーザーコントロール全体が見える大きさにする
            // The six extra pixels give the strip some room around the control's preferred height,
            // since the strip is no longer auto-sized.
            toolStrip1.Size = new Size(ClientSize.Width, opc.PreferredSize.Height + 6);
            tschUserControl1.AutoSize = false;
            tschUserControl1.Size = opc.PreferredSize;

            #region　オブジェクト作成
            // Empties the tree and the index lists, puts the [0] sentinel in cltNodeCnt, and
            // disables the list and print commands before settings are applied.
            InitValue();
            SetSettings();//設定情報の変更
            // Registers the file-type dictionary before any command-line path is handled, because
            // CheckDragDropFiles and AddDragDropFile rely on CPattern to recognise files.
            CPattern.InitDictionary();//ハッシュへのキーと種類の登録

            #region　コマンドライン引数によるファイルのドラッグドロップ
            // Element 0 is the program path, so the loop starts at 1. Each further argument is
            // handled as if it had been dropped: a folder starts a search, and any later arguments
            // are queued until that search finishes.
            string[] arg = Environment.GetCommandLineArgs();
            if (arg.Length > 1)
            {
                for (int i = 1; i < arg.Length; i++)
                {
                    CheckDragDropFiles(arg[i]);
                }
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Restores the saved menu checks through the Change* methods, so opc gets the same values,
        /// then fills both history lists.
        /// </summary>
        private void SetSettings()
        {
            ChangeCheckExcelPattern(Properties.Settings.Default.bCheckExcel);
            ChangeCheckWordPattern(Properties.Settings.Default.bCheckWord);
            ChengeCheckPwPtPattern(Properties.Settings.Default.bCheckPwPt);
            ChengeCheckFileSrchPattern(Properties.Settings.Default.bCheckSrchFile);
            ChangeCheckSubFolder(Properties.Settings.Default.bCheckSubFolder);
            ChangeCheckPrintPreview(Properties.Settings.Default.bCheckPrintPreview);
            AddCmbFileHistory();
        }

        /// <summary>
        /// Rebuilds the history drop-down in the menu and the path combo box from the stored string
        /// collection. Both lists are cleared first, so repeated calls do not duplicate entries.
        /// </summary>
        private void AddCmbFileHistory()
        {
            mItemCbFileHistory.Items.Clear();
            CmbFilePath.Items.Clear();
            for (int i = 0; i < Properties.Settings.Default.stCltFileHistory.Count; i++)
            {
                // If the first stored entry is exactly c:\, the whole stored history is discarded
                // and nothing is added to either list.
                if (Properties.Settings.Default.stCltFileHistory[0] == @"c:\")
                {
                    Properties.Settings.Default.stCltFileHistory.Clear();
                    return;
                }
                mItemCbFileHistory.Items.Add(Properties.Settings.Default.stCltFileHistory[i]);
                CmbFilePath.Items.Add(Properties.Settings.Default.stCltFileHistory[i]);
            }
        }

        /// <summary>
        /// Cancels only one worker per call, giving the search priority. The workers notice the
        /// request only at their next CancellationPending check.
        /// </summary>
        public void ChangeBackgroundWorkerCancel()
        {
            if (bgSrchFile.IsBusy)
            {
                bgSrchFile.CancelAsync();
                return;
            }
            if (bgPrintFile.IsBusy)
            {
                bgPrintFile.CancelAsync();
            }
        }

        /// <summary>
        /// Opens the folder dialog at the last used path. On OK, the chosen path goes into the
        /// combo box (which StartbgSrchFile reads) and into the settings. On cancel or error it
        /// returns an empty string and blanks the combo box.
        /// </summary>
        public string OpenFolderDialog()//検索フォルダ指定ダイアログの表示
        {
            try
            {
                fbd.Description = Properties.Settings.Default.stReqFolderDlg;
                fbd.SelectedPath = Properties.Settings.Default.stCurrentPath;
                fbd.ShowNewFolderButton = false;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {//OKボタンをクリックした時
                    CmbFilePath.Text = fbd.SelectedPath;
                    Properties.Settings.Default.stCurrentPath = fbd.SelectedPath;
                    return fbd.SelectedPath;
                }
                // The empty return tells SetFiles that the user cancelled.
                CmbFilePath.Text = string.Empty;
                return string.Empty;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                CmbFilePath.Text = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// Recounts the checked sheet nodes after any check change and sets the print, select-all
        /// and deselect-all commands to match. Only child nodes count. Example: files with 3 and 2
        /// sheets give 7 nodes in all minus 2 parents, so 5 sheets; 5 checked means all are
        /// selected, and 2 checked enables both commands.
        /// </summary>
        private void treeView1_AfterChecked(object sender, TreeViewEventArgs e)
        {
            try
            {
                //シートのノード数(全ノード数から親ノード数を引く)
                int nSheetNodeCount = treeView1.GetNodeCount(true) - treeView1.GetNodeCount(false);
                //親ノードから子ノードにチェックを継承
                foreach (TreeNode node in e.Node.Nodes)
                {
                    // Setting a child's Checked raises AfterCheck again for that child. Children
                    // have no children, so the nested call only recounts and returns.
                    node.Checked = e.Node.Checked;
                }               
                //チェックしたノード数を数える(nNodeCount はシート数の累計なので使わない)
                int nCheckNodeCnt = CheckNodeCount();
                //ノード数による印刷ボタンの使用許可を決める
                if (nCheckNodeCnt == 0)
                {//ノード数が０の時
                    ChangeCheckPrint(false);
                    ChangeCheckAllNodeCheck(true);
                    ChangeCheckAllNodeNotCheck(false);
                }
                else if (nCheckNodeCnt > 0)
                {//ノード数が１以上の時
                    ChangeCheckPrint(true);
                    // Everything is checked, so only deselect-all stays useful. A count of -1 from
                    // CheckNodeCount matches neither branch and leaves the buttons unchanged.
                    if (nCheckNodeCnt == nSheetNodeCount)
                    {//全シートがチェックされている時
                        ChangeCheckAllNodeCheck(false);
                        ChangeCheckAllNodeNotCheck(true);
                    }
                    else
                    {//一部だけチェックされている時は全選択も全解除もできる
                        ChangeCheckAllNodeCheck(true);
                        ChangeCheckAllNodeNotCheck(true);
                    }
                }
                // The status bar shows the checked-sheet count.
                StatusbCheckNodeCnt.Text = nCheckNodeCnt.ToString();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// A left click on a node's text or icon toggles its checkbox, so the user need not hit the
        /// small box itself. A click on empty space clears the selection and the file details in
        /// the status bar.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    TreeViewHitTestInfo info = treeView1.HitTest(e.Location);
                    if (info.Node != null)
                    {
                        if (info.Location == TreeViewHitTestLocations.Label ||
                            info.Location == TreeViewHitTestLocations.Image)
                        {
                            // The tree's SelectedImageIndex is 0, so without this a selected node
                            // would show the first icon instead of its own.
                            info.Node.SelectedImageIndex = info.Node.ImageIndex;
                            // Toggling Checked raises treeView1_AfterChecked, which cascades to
                            // the sheets and updates the counts.
                            info.Node.Checked = (!info.Node.Checked);
                            treeView1.SelectedNode = info.Node;
                        }
                    }
                    else
                    {
                        treeView1.SelectedNode = null;
                        StatusbLastWriteTime.Text = string.Empty;
                        StatusbFileSize.Text = string.Empty;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Builds a tooltip with the last-write time and size for top-level (file) nodes only,
        /// while the pointer is over the node text or icon.
        /// </summary>
        private void treeView1_MouseMove(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo info = treeView1.HitTest(e.Location);
            if (info.Node != null)
            {
                if (info.Node.Parent == null)
                {
                    if (info.Location == TreeViewHitTestLocations.Label
                        || info.Location == TreeViewHitTestLocations.Image)
                    {
                        FileInfo fInfo = new FileInfo(info.Node.Text);
                        if (fInfo.Exists)
                        {//消されたり移されたりしたファイルにはサイズが無い
                            // Size uses integer division by 1024: 1500 bytes shows as 1KB and
                            // anything under 1024 bytes as 0KB. A file that no longer exists keeps
                            // whatever tooltip it had before.
                            info.Node.ToolTipText = "ファイル更新日時:" + System.IO.File.GetLastWriteTime(info.Node.Text) + "\nサイズ:" + (fInfo.Length / 1024).ToString() + "KB";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the context menu on a right click, but only while no search is running and only on
        /// a checked node. The menu items are enabled according to whether the node is a sheet or a
        /// file.
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e)//ファイルを右クリックした際と詳細表示をしている時の処理
        {
            try
            {
                if (e.Button == MouseButtons.Right && !bgSrchFile.IsBusy)
                {
                    treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);//右クリックしたノードで判定する
                    if (treeView1.SelectedNode != null)
                    {
                        // Right-clicking an unchecked node shows no menu.
                        if (treeView1.SelectedNode.Checked)
                        {
                            treeView1.SelectedNode.SelectedImageIndex = treeView1.SelectedNode.ImageIndex;
                            CPrinter obj;
                            if (treeView1.SelectedNode.Parent != null)
                            {
                                int nIdxParent = treeView1.SelectedNode.Parent.Index;
                                // Sheet index = parent index + sheet index + 1 + sheets before
                                // this parent. For sheet B2 in the A/B example: 1 + (1 + 1 + 3) =
                                // 6, the last list entry.
                                int nIdxChild = treeView1.SelectedNode.Index + 1 + cltNodeCnt[nIdxParent];
                                int Idx = nIdxParent + nIdxChild;
                                obj = cltObjects[Idx];
                                // Decrement is offered only from 2 copies upward, so the menu
                                // cannot take a sheet below one copy.
                                if (obj.NFileCopies >= 2)
                                {//2部以上印刷させたい時
                                    ctMenuDecCopies.Enabled = true;
                                }
                                else
                                {
                                    ctMenuDecCopies.Enabled = false;
                                }
                                cMenuFileOpen.Enabled = false;
                                ctMenuIncCopies.Enabled = true;
                            }
                            else if (treeView1.SelectedNode.Parent == null)
                            {
                                // A file's own object sits at its parent index plus the sheets
                                // before it. For B: 1 + 3 = 4.
                                int nIdxParent = treeView1.SelectedNode.Index;
                                int nIdxChild = cltNodeCnt[nIdxParent];
                                int Idx = nIdxParent + nIdxChild;
                                obj = cltObjects[Idx];
                                string stappMark = obj.GetVersion();
                                bool bJudgementappMark = false;
                                // Open-file is enabled only when the object's version string
                                // equals one of the stored version strings. The copy commands do
                                // not apply to file nodes.
                                for (int i = 0; i < Properties.Settings.Default.stCltOfficeVersion.Count; i++)
                                {//特定のエクセルのバージョンのときだけ表示
                                    if (stappMark == Properties.Settings.Default.stCltOfficeVersion[i])
                                    {
                                        bJudgementappMark = true;
                                    }
                                }
                                cMenuFileOpen.Enabled = bJudgementappMark;
                                ctMenuIncCopies.Enabled = false;
                                ctMenuDecCopies.Enabled = false;
                            }
                            contextMenuStrip.Show(treeView1, new Point(e.X, e.Y));
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                    
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts checked nodes at the second level only, so checked file nodes never add to the
        /// total. Returns -1 after showing the message if the walk throws.
        /// </summary>
        private int CheckNodeCount()//チェックボックスの個数を数える処理
        {
            int nNodeCnt = 0;
            try
            {
                TreeNodeCollection tnc = treeView1.Nodes;
                foreach (TreeNode tnParent in tnc)
                {
                    TreeNodeCollection tncChild = tnParent.Nodes;
                    foreach (TreeNode tnChild in tncChild)
                    {
                        if (tnChild.Checked)
                        {
                            nNodeCnt++;
                        }
                    }
                }          
                return nNodeCnt;
             }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                nNodeCnt = -1;
                return nNodeCnt;
            }
        }

        private void ctMenuIncCopies_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeCopies((int)fluctuateCopies.IncrementCopy);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void ctMenuDecCopies_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeCopies((int)fluctuateCopies.DecrementCopy);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Adds nCopies to the selected sheet's copy count and relabels the node. The selected node
        /// must be a sheet: on a file node, Parent is null and the resulting exception is shown in
        /// a message box.
        /// </summary>
        public void ChangeCopies(int nCopies)
        {
            try
            {
                int nIdxParent = treeView1.SelectedNode.Parent.Index;
                int nIdxChild = treeView1.SelectedNode.Index + 1 + cltNodeCnt[nIdxParent];
                int Idx = nIdxParent + nIdxChild;
                CPrinter obj = cltObjects[Idx];
                obj.NFileCopies = obj.NFileCopies + nCopies;
                cltObjects[Idx] = obj;
                // Counts above 1 are shown after the sheet name, for example Sheet1[3]. At 1 the
                // plain sheet name is restored.
                if (obj.NFileCopies > 1)
                {//部数が2以上から[2]を加える(2を要素追加)
                    string stNFileCopies = obj.NFileCopies.ToString();
                    string stnewMessage = obj.StSheetName + "[" + stNFileCopies + "]";
                    treeView1.SelectedNode.Text = stnewMessage;
                }
                else
                {
                    cltObjects[Idx] = obj;
                    treeView1.SelectedNode.Text = obj.StSheetName;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// nIdxChild - 1 works out to parent index + sheets before it, the same file-object index
        /// that treeView1_MouseUp uses. This relies on the menu being enabled only for file nodes.
        /// </summary>
        private void ctMenuFileOpen_Click(object sender, EventArgs e)
        {
            try
            {
                int nIdxParent = treeView1.SelectedNode.Index;
                int nIdxChild = treeView1.SelectedNode.Index + 1 + cltNodeCnt[nIdxParent];
                CPrinter obj = cltObjects[nIdxChild - 1];
                obj.OpenFile();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        #region 変数初期化

        /// <summary>
        /// Resets the tree, the counters and both index lists to the empty state, and disables
        /// every command that needs nodes. cltNodeCnt must get its 0 sentinel again, or the first
        /// file's index lookup would fail.
        /// </summary>
        public void InitValue()
        {
            treeView1.Nodes.Clear();
            nNodeCount = 0;
            StatusbCheckNodeCnt.Text = 0.ToString();
            StatusbNodeCount.Text = 0.ToString();
            cltObjects.Clear();
            cltNodeCnt.Clear();
            // Parent 0 has no sheets before it. Each later file appends its running total after
            // this entry.
            cltNodeCnt.Add(0);
            menuFolder.Enabled = true;
            ChangeCheckAllNodeCheck(false);
            ChangeCheckAllNodeNotCheck(false);
            ChangeCheckDeltNodes(false);
            ChangeCheckPrint(false);
            menuEnd.Enabled = true;
            menuVersion.Enabled = true;
        }

        #endregion

        private void menuFolder_Click(object sender, EventArgs e)
        {
            SetFiles();
        }

        /// <summary>
        /// A folder picked in the dialog replaces the current list. Typing a path, choosing history
        /// or dropping a folder instead adds to the list.
        /// </summary>
        public void SetFiles()
        {
            try
            {
                string stFileName = OpenFolderDialog();
                if (stFileName != string.Empty && Directory.Exists(stFileName))
                {
                    // Clears the old list before the worker starts, so the new files index from
                    // zero.
                    InitValue();
                    StartbgSrchFile();
                }
                else if (stFileName == string.Empty)
                {//OpenFolderDialogでキャンセルした時
                    return;
                }
            }
            catch
            {
            }
        }

        //パターンメニューをクリック
        private void mItemExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Menu clicks do not toggle Checked by themselves here, so the handler flips it
                // and then mirrors the new state into opc.
                mItemExcel.Checked = ChangeboolMenuItem(mItemExcel.Checked);
                ChangeCheckExcelPattern(mItemExcel.Checked);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Sets the flag in opc and the menu check together. The Word, PowerPoint, wildcard,
        /// subfolder and preview variants below follow the same pattern.
        /// </summary>
        public void ChangeCheckExcelPattern(bool bCheckExcel)
        {
            opc.BCheckExcel = bCheckExcel;
            BmItemChangeExcel = bCheckExcel;
        }
        
        //パターンメニューをクリック
        private void mItemWord_Click(object sender, EventArgs e)
        {
            try
            {
                mItemWord.Checked = ChangeboolMenuItem(mItemWord.Checked);
                ChangeCheckWordPattern(mItemWord.Checked);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        public void ChangeCheckWordPattern(bool bCheckWord)
        {
            opc.BCheckWord = bCheckWord;
            BmItemChangeWord = bCheckWord;
        }

        //パターンメニューをクリックした時
        private void mItemPwPt_Click(object sender, EventArgs e)
        {
            try
            {
                mItemPwPt.Checked = ChangeboolMenuItem(mItemPwPt.Checked);
                ChengeCheckPwPtPattern(mItemPwPt.Checked);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        public void ChengeCheckPwPtPattern(bool bCheckPwPt)
        {
            opc.BCheckPwPt = bCheckPwPt;
            BmItemChangePwPt = bCheckPwPt;
        }
        /// <summary>
        /// Returns the opposite of bCheck. The catch cannot be reached by a plain negation.
        /// </summary>
        private bool ChangeboolMenuItem(bool bCheck)
        {
            try
            {
                if (bCheck)
                {
                    bCheck = false;
                }
                else
                {
                    bCheck = true;
                }
                return bCheck;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return bCheck;
            }
        }

        private void mItemSrchFiles_Click(object sender, EventArgs e)
        {
            try
            {                
                mItemSrchFiles.Checked = ChangeboolMenuItem(mItemSrchFiles.Checked);
                ChengeCheckFileSrchPattern(mItemSrchFiles.Checked);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        /// <summary>
        /// Empties both visible history lists and the stored collection. The empty collection is
        /// written to disk only when the form closes.
        /// </summary>
        private void mItemHistoryDelt_Click(object sender, EventArgs e)
        {
            mItemCbFileHistory.Items.Clear();
            CmbFilePath.Items.Clear();
            Properties.Settings.Default.stCltFileHistory.Clear();
        }
        public void ChengeCheckFileSrchPattern(bool bPattern)
        {
            opc.BCheckPattern = bPattern;
            BmItemChangePattern = bPattern;
        }

        private void menuEnd_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Sets every checkbox, and each change raises AfterChecked, which already recomputes the
        /// buttons. The explicit calls then leave select-all off and deselect-all on.
        /// </summary>
        private void menuAllNodeCheck_Click(object sender, EventArgs e)
        {
            ChangeCheckPrint(true);
            AllNodeCheckChange(true);
            ChangeCheckAllNodeCheck(false);
            ChangeCheckAllNodeNotCheck(true);
        }

        private void menuAllNodeNotCheck_Click(object sender, EventArgs e)
        {
            ChangeCheckPrint(false);
            AllNodeCheckChange(false);
            ChangeCheckAllNodeNotCheck(false);
            ChangeCheckAllNodeCheck(true);
        }

        /// <summary>
        /// Turns the folder, pattern, subfolder, preview, select-all, clear-list, exit and version
        /// commands on or off together. Deselect-all and print are not touched here.
        /// </summary>
        public void ChengeEnable(bool bEnable)
        {            
            menuFolder.Enabled = bEnable;
            menuFilePattern.Enabled = bEnable;
            mItemSubFolder.Enabled = bEnable;
            mItemPreviewTr.Enabled = bEnable;
            ChangeCheckAllNodeCheck(bEnable);
            ChangeCheckDeltNodes(bEnable);
            menuEnd.Enabled = bEnable;
            menuVersion.Enabled = bEnable;
        }

        /// <summary>
        /// Sets parents and their sheets alike. Each set raises AfterChecked, so the count and
        /// status text are recalculated once per node.
        /// </summary>
        public void AllNodeCheckChange(bool bCheckChange)
        {
            try
            {
                TreeNodeCollection tnc = treeView1.Nodes;
                foreach (TreeNode tnParent in tnc)
                {
                    tnParent.Checked = bCheckChange;
                    TreeNodeCollection tncChild = tnParent.Nodes;
                    foreach (TreeNode tnChild in tncChild)
                    {
                        tnChild.Checked = bCheckChange;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void mItemPreviewTr_Click(object sender, EventArgs e)
        {
            try
            {
                mItemPreviewTr.Checked = ChangeboolMenuItem(mItemPreviewTr.Checked);
                ChangeCheckPrintPreview(mItemPreviewTr.Checked);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        #region　ボタンの状態を変更する箇所

        // 全選択ボタンのチェックを変える  
        public void ChangeCheckAllNodeCheck(bool bAllNodeCheck)
        {
            // The same value goes to the opc button state and to the menu item's Enabled state.
            // The other ChangeCheck methods in this region do the same for their pair.
            opc.BAllCheckNode = bAllNodeCheck;
            BmAllNodeCheck = bAllNodeCheck;
        }

        // 全解除ボタンのチェックを変える  
        public void ChangeCheckAllNodeNotCheck(bool bAllNodeCheck)
        {
            opc.BResetCheck = bAllNodeCheck;
            BmAllNodeNotCheck = bAllNodeCheck;
        }

        // 削除ボタンのチェックを変える   
        public void ChangeCheckDeltNodes(bool bDeltNodes)
        {
            opc.BDeltNodes = bDeltNodes;
            BmDeltNodes = bDeltNodes;
        }

        // プレビュー印刷ボタンのチェックを変える   
        public void ChangeCheckPrintPreview(bool bPreview)
        {
            opc.BCheckPrintPreview = bPreview;
            BmItemPrintPreview = bPreview;
        }

        // 印刷ボタンのチェックを変える　    
        public void ChangeCheckPrint(bool bPrint)
        {
            opc.BPrint = bPrint;
            BmItemPrint = bPrint;
        }

        #endregion

        private void menuPrint_Click(object sender, EventArgs e)
        {
            SetPrint();
        }

        /// <summary>
        /// Enables the control's interrupt button, which can cancel the worker, before starting the
        /// print run. The worker disables the rest of the UI itself.
        /// </summary>
        public void SetPrint()
        {
            opc.bInterrupt.Enabled = true;
            bgPrintFile.RunWorkerAsync();
        }

        /// <summary>
        /// With wildcard search on, the three file-type items are disabled so the pattern alone
        /// drives the search. Turning it off enables them again.
        /// </summary>
        private void mItemSrchFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mItemSrchFiles.Checked)
                {
                    mItemExcel.Enabled = false;
                    mItemWord.Enabled = false;
                    mItemPwPt.Enabled = false;
                }
                else
                {
                    mItemExcel.Enabled = true;
                    mItemWord.Enabled = true;
                    mItemPwPt.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Every dropped path goes through CheckDragDropFiles. Folders start or queue a search,
        /// files are added directly, and paths that do not exist are ignored.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            string[] stDragDrops = (string[])e.Data.GetData(DataFormats.FileDrop);//ドラッグドロップされた全ファイルを取得
            foreach (string stDragDrop in stDragDrops)
            {
                CheckDragDropFiles(stDragDrop);
            }
        }

        /// <summary>
        /// Shows the copy cursor only if at least one dropped item is a folder or a file that
        /// CPattern can turn into a printer object. Otherwise Effect stays at its default and the
        /// drop is refused.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            CPattern pt = new CPattern();
            string[] stDragDrops = (string[])e.Data.GetData(DataFormats.FileDrop);//ドラッグドロップされたファイルを全て取得する
            foreach (string stDragDrop in stDragDrops)
            {
                if (Directory.Exists(stDragDrop))//ドロップオブジェクトがディレクトリだったら
                {
                    e.Effect = DragDropEffects.Copy;//ドロップを許可
                    break;
                }
                else if (File.Exists(stDragDrop))//ドロップオブジェクトがファイルだったら
                {
                    object _obj = pt.RecvObject(stDragDrop);//ファイルのコード識別
                    if (_obj != null)
                    {
                        e.Effect = DragDropEffects.Copy;//ドロップを許可
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one file and its sheets on the UI thread in the same layout the search builds: file
        /// object first, then one object per sheet. It then appends the new running total to
        /// cltNodeCnt.
        /// </summary>
        private void AddDragDropFile(string stFile)//ドラッグファイルをタブに追加する
        {
            try
            {
                CPattern pt = new CPattern();
                CPrinter obj = new CPrinter();
                TreeNode tnParent = new TreeNode(stFile);
                int nSheetCnt = 1;
                if (cltNodeCnt == null)
                {
                    cltNodeCnt.Add(0);
                }
                // For an unsupported file, RecvObject returns null and the property assignment
                // below throws before anything is added. CheckDragDropFiles swallows the
                // exception, so the list stays consistent.
                object _obj = pt.RecvObject(stFile);
                tnParent.ImageIndex = pt.RecvFileCode(stFile);
                obj = (CPrinter)_obj;
                obj.StFileName = stFile;
                obj.StSheetName = stFile;
                obj.NFileCopies = 1;
                stcltDetectSheetName = obj.GetSheetNames(stFile);
                obj.NSheetNumber = (int)SheetNumCode.NotSheetNum;
                treeView1.Nodes.Add(tnParent);
                // The file's object must go in before its sheets, because the index lookups assume
                // the file object comes first.
                cltObjects.Add(obj);
                foreach (string stSheetName in stcltDetectSheetName)
                {
                    TreeNode tnChild = new TreeNode(stSheetName);
                    CPrinter objChild = new CPrinter();
                    _obj = pt.RecvObject(stFile);//シートはファイルの種類で印刷する(シート名の "." は拡張子ではない)
                    tnChild.ImageIndex = 3;
                    objChild = (CPrinter)_obj;
                    objChild.StFileName = stFile;
                    objChild.NFileCopies = 1;
                    objChild.StSheetName = stSheetName;
                    tnParent.Nodes.Add(tnChild);
                    objChild.NSheetNumber = nSheetCnt;
                    cltObjects.Add(objChild);
                    nSheetCnt++;
                    nNodeCount++;
                }
                // Records the running sheet total for the next parent, which keeps the cltNodeCnt
                // invariant.
                cltNodeCnt.Add(nNodeCount);
                int Cnt = treeView1.Nodes.Count;
                StatusbNodeCount.Text = Cnt.ToString();
                // A file added this way enables printing and the list commands straight away,
                // without waiting for the user to check anything.
                ChangeCheckPrint(true);
                ChengeEnable(true);
                ChangeCheckAllNodeCheck(true);
                ChangeCheckDeltNodes(true);
            }
            finally
            {
                // Guarded on stcltDetectFileNames, which stays null until the first folder search
                // has run.
                if (stcltDetectFileNames != null)
                {
                    cltCheckFileCode.Clear();
                    stcltDetectFileNames.Clear();
                    stcltDetectSheetName.Clear();
                }
            }
        }
        private void mItemSubFolder_Click(object sender, EventArgs e)
        {
            mItemSubFolder.Checked = ChangeboolMenuItem(mItemSubFolder.Checked);
            ChangeCheckSubFolder(mItemSubFolder.Checked);
        }

        public void ChangeCheckSubFolder(bool bCheckSubFolder)
        {
            BmItemSubFolder = bCheckSubFolder;
            opc.BCheckSubFolder = bCheckSubFolder;
        }

        /// <summary>
        /// Copies the current menu checks into the settings, lets opc store its wildcard text, then
        /// writes everything with Save. History and current-path changes made during the session
        /// are persisted only here.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)//formを閉じる処理
        {
            try
            {
                Properties.Settings.Default.bCheckExcel = mItemExcel.Checked;
                Properties.Settings.Default.bCheckWord = mItemWord.Checked;
                Properties.Settings.Default.bCheckPwPt = mItemPwPt.Checked;
                Properties.Settings.Default.bCheckSubFolder = mItemSubFolder.Checked;
                Properties.Settings.Default.bCheckPrintPreview = mItemPreviewTr.Checked;
                Properties.Settings.Default.bCheckSrchFile = mItemSrchFiles.Checked;
                // Stores the control's wildcard text into the settings before they are saved.
                opc.SetSettingsWildCard();
                Properties.Settings.Default.stCltFileHistory = Properties.Settings.Default.stCltFileHistory;//Mono は中身だけ変えたコレクションを保存しないので入れ直す
                Properties.Settings.Default.Save();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void menuDeltNodes_Click(object sender, EventArgs e)
        {
            InitValue();
        }

        /// <summary>
        /// On Enter, searches the trimmed path. Unlike the folder dialog, this does not call
        /// InitValue, so the results are added to the existing list.
        /// </summary>
        private void CmbFilePath_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    CmbFilePath.Text = CmbFilePath.Text.Trim();
                    // The path is stored as the current folder even when it does not exist, so the
                    // next folder dialog opens there.
                    Properties.Settings.Default.stCurrentPath = CmbFilePath.Text;
                    if (CmbFilePath.Text != string.Empty && Directory.Exists(CmbFilePath.Text))
                    {
                        // An empty box does nothing, and a missing folder shows the designation
                        // error from the settings.
                        StartbgSrchFile();
                    }
                    else if (CmbFilePath.Text == string.Empty)
                    {
                        return;
                    }
                    else if (!Directory.Exists(CmbFilePath.Text))
                    {
                        MessageBox.Show(this, Properties.Settings.Default.stMsgdesignationErr, Properties.Settings.Default.stAplcName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// The bar's maximum is the number of checked sheets, matching the 1-based counts the print
        /// worker reports.
        /// </summary>
        public void SetProgressbar(int nCheckNodeCnt)
        {
            StatusProgressBar.Minimum = 0;
            StatusProgressBar.Maximum = nCheckNodeCnt;
            StatusProgressBar.Visible = true;
        }

        /// <summary>
        /// Combines the form's menu switches with the hosted control's own enable logic. The
        /// workers call it through Invoke.
        /// </summary>
        public void ChangeTemporaryEnable(bool bEnable)
        {
            ChengeEnable(bEnable);
            opc.ChangeTemporaryEnable(bEnable);
        }

        /// <summary>
        /// Called through Invoke from the print worker so the control's printer choice is read on
        /// the UI thread.
        /// </summary>
        public string GetCmbPrinter()
        {
            string stCmbPrinterName = opc.GetPrinterName();
            return stCmbPrinterName;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the search worker. It builds the file node and
        /// its sheet nodes and appends the sheet objects. The worker has already added the file's
        /// own object, so the list order matches the tree.
        /// </summary>
        public void NodeAdd(StringCollection stcltSheetName, string stFile)
        {
            CPattern pt = new CPattern();
            int nSheetCnt = 1;
            TreeNode tnParent = new TreeNode(stFile);
            tnParent.ImageIndex = pt.RecvFileCode(stFile);
            treeView1.Nodes.Add(tnParent);
            foreach (string stSheetName in stcltSheetName)
            {
                TreeNode tnChild = new TreeNode(stSheetName);
                CPrinter objChild = new CPrinter();
                object _obj = pt.RecvObject(stFile);//シートはファイルの種類で印刷する(シート名の "." は拡張子ではない)
                tnChild.ImageIndex = 3;
                objChild = (CPrinter)_obj;
                objChild.StFileName = stFile;
                objChild.NFileCopies = 1;
                objChild.StSheetName = stSheetName;
                tnParent.Nodes.Add(tnChild);
                objChild.NSheetNumber = nSheetCnt;
                cltObjects.Add(objChild);
                nSheetCnt++;
                nNodeCount++;
            }
            // The running total after this file becomes the next parent's entry in cltNodeCnt.
            cltNodeCnt.Add(nNodeCount);
            int Cnt = treeView1.Nodes.Count;
            StatusbNodeCount.Text = Cnt.ToString();
        }

        /// <summary>
        /// Adds a searched folder to the stored history only if an identical string is not already
        /// there (case-sensitive comparison), then rebuilds both history lists.
        /// </summary>
        private void SetmItemCbFileHistory( string FileName)
        {
            bool bAddHistory = false;
            foreach (string stHistoryPath in Properties.Settings.Default.stCltFileHistory)
            {
                if (stHistoryPath == FileName)
                {
                    bAddHistory = true;
                }
            }
            if (!bAddHistory)
            {
                Properties.Settings.Default.stCltFileHistory.Add(FileName);
                AddCmbFileHistory();
            }
        }

        /// <summary>
        /// Search worker. It disables the UI, records the folder in the history, then for each
        /// selected file-type code lists the matching files and adds each printable file and its
        /// sheets. Cancellation is checked after each file.
        /// </summary>
        private void bgSrchFile_DoWork(object sender, DoWorkEventArgs e)//検索時の処理
        {
            ChangeEnableDelegate ChangeEnable = new ChangeEnableDelegate(ChangeTemporaryEnable);
            // Invoke blocks until the UI thread has run the delegate, so the UI is disabled before
            // any file is added.
            Invoke(ChangeEnable, false);
            try
            {
                // The folder path passed to RunWorkerAsync, taken from CmbFilePath or from a
                // dropped folder.
                string stFileName = (string)e.Argument;
                CmbFileHistoryDelegate StartCmbFileHistory = new CmbFileHistoryDelegate(SetmItemCbFileHistory);
                Invoke(StartCmbFileHistory, stFileName);
                CFolder Folder = new CFolder();
                CPattern pt = new CPattern();
                cltCheckFileCode = opc.RecvCheckFileCode();
                bool bCheckSubFolder = opc.RecvCheckSubFolder();
                string stCheckPattern = opc.EditFilePattern();
                // One GetFiles call per selected file-type code, using the wildcard pattern and
                // the subfolder flag read from opc.
                for (int i = 0; i < cltCheckFileCode.Count; i++)//選択した拡張子数だけカウンタがまわる
                {
                    stcltDetectFileNames = Folder.GetFiles(stFileName,stCheckPattern,cltCheckFileCode[i],bCheckSubFolder);
                    foreach (string stFile in stcltDetectFileNames)
                    {
                        CPrinter obj = new CPrinter();
                        object _obj = pt.RecvObject(stFile);
                        // The wildcard can find other extensions, and RecvObject returns null for
                        // these, so they are skipped.
                        if (_obj == null)
                        {//印刷できない種類のファイル(ワイルドカードで見つかった他の拡張子)は加えない
                            continue;
                        }
                        obj = (CPrinter)_obj;
                        obj.StFileName = stFile;
                        obj.StSheetName = stFile;
                        obj.NFileCopies = 1;
                        stcltDetectSheetName = obj.GetSheetNames(stFile);
                        obj.NSheetNumber = (int)SheetNumCode.NotSheetNum;
                        // The file object is added here on the worker thread, and its sheets are
                        // added by NodeAdd through the blocking Invoke. Together they keep the
                        // file-then-sheets order.
                        cltObjects.Add(obj);
                        NodeDelegate Nodes = new NodeDelegate(NodeAdd);
                        // Because Invoke waits, NodeAdd has finished with stcltDetectSheetName
                        // before the next file replaces it.
                        Invoke(Nodes, stcltDetectSheetName, stFile);
                        // Checked only after a whole file has been added, so cancelling never
                        // leaves a file without its sheets.
                        if (bgSrchFile.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The message box is shown from the worker thread. The run then ends as a normal
                // completion, not as an error.
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // Clears the shared collections only when both were set, that is, when at least
                // one file was processed.
                if (stcltDetectFileNames != null && stcltDetectSheetName != null)
                {
                    cltCheckFileCode.Clear();
                    stcltDetectFileNames.Clear();
                    stcltDetectSheetName.Clear();
                }
            }
        }

        /// <summary>
        /// Re-enables the UI and the menus, disables the interrupt button, then handles any paths
        /// that arrived during the search.
        /// </summary>
        private void bgSrchFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ChangeTemporaryEnable(true);
            opc.bInterrupt.Enabled = false;
            if (e.Cancelled)
            {
                // Dropped items are discarded when the user cancels the search.
                stcltPendingFiles.Clear();//中止した時は待っているフォルダ、ファイルも加えない
                MessageBox.Show(Properties.Settings.Default.stMsgSrchInterrupt, Properties.Settings.Default.stAplcName, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            // Items are processed in arrival order until one starts a new search. Example:
            // [a.xlsx, FolderB, c.docx] adds a.xlsx, starts FolderB's search and stops; c.docx
            // then waits for that search to complete.
            while (stcltPendingFiles.Count > 0 && !bgSrchFile.IsBusy)
            {//検索中に渡されたフォルダ、ファイルを順に加える
                string stFile = stcltPendingFiles[0];
                stcltPendingFiles.RemoveAt(0);
                CheckDragDropFiles(stFile);
            }
        }

        /// <summary>
        /// Print worker. It counts the checked sheets, shows the progress bar and disables the UI,
        /// then walks the tree in the same order as cltObjects. It prints each checked sheet with
        /// the preview flag and can be cancelled between sheets.
        /// </summary>
        private void bgPrintFile_DoWork(object sender, DoWorkEventArgs e)//印刷処理
        {
            // With no checked sheets the body is skipped, and the run still completes with the
            // success message.
            int nCheckNodeCnt = CheckNodeCount();
            ProgressDelegate Progress = new ProgressDelegate(SetProgressbar);
            // Sets the bar's maximum to the sheet count through the UI thread before any progress
            // is reported.
            Invoke(Progress, nCheckNodeCnt);
            ChangeEnableDelegate ChangeEnable = new ChangeEnableDelegate(ChangeTemporaryEnable);
            Invoke(ChangeEnable, false);
            try
            {
                if (nCheckNodeCnt > 0)
                {
                    CPrinter obj;
                    TreeNodeCollection tnc = treeView1.Nodes;
                    int nPrintCnt = 1;
                    int nObjectCount = 0;
                    string stCmbPrinterName;
                    CmbPrinterDelegate CmbPrinter = new CmbPrinterDelegate(GetCmbPrinter);
                    // The printer name is read from the control through the UI thread.
                    stCmbPrinterName = (string)Invoke(CmbPrinter);
                    // The chosen printer is remembered in the settings but written to disk only
                    // when the form closes.
                    Properties.Settings.Default.stCmbPrinterName = stCmbPrinterName; //印刷した時の印刷先プリンタを記憶しておく
                    printer.SetPrinter(stCmbPrinterName);//印刷先を指定する
                    foreach (TreeNode tnParent in tnc)
                    {
                        // Skips the file's own object. In the A/B example, A moves the counter to
                        // 1 (A1), its three sheets take it to 4, and B moves it past index 4 to B1
                        // at 5.
                        nObjectCount++;
                        TreeNodeCollection tncChild = tnParent.Nodes;
                        foreach (TreeNode tnChild in tncChild)
                        {
                            if (tnChild.Checked)
                            {
                                obj = cltObjects[nObjectCount];
                                // Reports the 1-based number of the sheet about to print. The
                                // value is a count, not a percentage, and matches the bar maximum
                                // set above.
                                bgPrintFile.ReportProgress(nPrintCnt);
                                obj.PrintFile(mItemPreviewTr.Checked);
                                nObjectCount++;
                                nPrintCnt++;
                            }
                            else
                            {
                                nObjectCount++;
                            }
                            // Cancellation is seen only after the current sheet has printed. The
                            // printer name is passed to SetDefaultPrinterName on this path too.
                            if (bgPrintFile.CancellationPending)
                            {
                                e.Cancel = true;
                                printer.SetDefaultPrinterName(stCmbPrinterName);
                                return;
                            }
                        }
                    }
                    // Called with the chosen printer name once every checked sheet has printed.
                    printer.SetDefaultPrinterName(stCmbPrinterName);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                // Rethrowing makes RunWorkerCompleted receive e.Error, so the error message is
                // shown instead of the success message.
                throw;//印刷の終了を知らせず、エラーとして完了させる
            }
        }

        /// <summary>
        /// Re-enables the UI, disables the interrupt button and hides the progress bar. It then
        /// shows the interrupted, error or success message from the settings, depending on how the
        /// worker ended.
        /// </summary>
        private void bgPrintFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ChangeTemporaryEnable(true);
            opc.bInterrupt.Enabled = false;
            if (e.Cancelled)
            {
                StatusProgressBar.Value = StatusProgressBar.Minimum;
                StatusProgressBar.Visible = false;
                MessageBox.Show(Properties.Settings.Default.stMsgPrintInterrpt, Properties.Settings.Default.stAplcName, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else if (e.Error != null)
            {
                StatusProgressBar.Visible = false;
                MessageBox.Show(Properties.Settings.Default.stMsgError, Properties.Settings.Default.stAplcName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                StatusProgressBar.Visible = false;
                MessageBox.Show(Properties.Settings.Default.stMsgResult, Properties.Settings.Default.stAplcName, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// ProgressPercentage carries the sheet count from ReportProgress and stays within 1 to the
        /// bar maximum.
        /// </summary>
        private void bgPrintFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            StatusProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// The dialog is disposed right after it closes, because ShowDialog does not dispose it.
        /// </summary>
        private void menuVersion_Click(object sender, EventArgs e)
        {
            VersionDialog version = new VersionDialog();
            version.ShowDialog();
            version.Dispose();
        }

        /// <summary>
        /// Shows the last-write time and size of the selected node's file: the file node's own
        /// path, or the parent's path for a sheet. Size is integer KB.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
                if (e.Node != null && e.Node.Parent == null)
                {
                    FileInfo fInfo = new FileInfo(e.Node.Text);
                    StatusbLastWriteTime.Text = "ファイル更新日時：" + System.IO.File.GetLastWriteTime(e.Node.Text);
                    // FileInfo.Length throws for a file that has been moved or deleted, so the
                    // exception message is shown instead.
                    StatusbFileSize.Text = "サイズ：" + (fInfo.Length / 1024).ToString() + "KB";
                }
                else if (e.Node != null)
                {
                    // A sheet node has no file path of its own, so the parent node's text supplies
                    // it.
                    FileInfo fInfo = new FileInfo(e.Node.Parent.Text);
                    StatusbLastWriteTime.Text = "ファイル更新日時：" + System.IO.File.GetLastWriteTime(e.Node.Parent.Text);
                    StatusbFileSize.Text = "サイズ:" + (fInfo.Length / 1024).ToString() + "KB";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Choosing a history entry sets it as the current path and starts a search. The results
        /// are added to the existing list.
        /// </summary>
        private void mItemCbFileHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CmbFilePath.Text = (string)mItemCbFileHistory.SelectedItem;
                Properties.Settings.Default.stCurrentPath = (string)mItemCbFileHistory.SelectedItem;
                StartbgSrchFile();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Searches whatever is in CmbFilePath, so callers set the text first.
        /// </summary>
        private void StartbgSrchFile()
        {
            try
            {
                opc.bInterrupt.Enabled = true;
                // RunWorkerAsync throws while a search is running, and the empty catch drops the
                // request.
                bgSrchFile.RunWorkerAsync(CmbFilePath.Text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Single entry point for dropped paths and command-line paths. While a search runs the
        /// path is queued. Otherwise a folder starts a search and a file is added at once.
        /// </summary>
        public void CheckDragDropFiles(string stFile)
        {
            try
            {
                if (bgSrchFile.IsBusy)
                {//検索中は検索のコレクションとオブジェクトの並びを変えないよう、検索が終わってから加える
                    // Keeps a concurrent addition from interleaving objects with a running search,
                    // which would break the cltObjects and cltNodeCnt layout.
                    stcltPendingFiles.Add(stFile);
                }
                else if (Directory.Exists(stFile))
                {
                    CmbFilePath.Text = stFile;
                    Properties.Settings.Default.stCurrentPath = stFile;
                    opc.bInterrupt.Enabled = true;
                    // Starts the worker directly with the dropped folder and shows it in the combo
                    // box. The current list is kept, not cleared.
                    bgSrchFile.RunWorkerAsync(stFile);
                }
                else if (File.Exists(stFile))
                {//ドロップされた要素がファイルだったら
                    // Adds the file on the UI thread. An unsupported file throws inside
                    // AddDragDropFile, and the empty catch ignores it.
                    AddDragDropFile(stFile);//ドラッグドロップしたファイルをタブに追加する処理
                }
            }
            catch
            {
            }
        }
    }
}
