using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficePrinter.Properties;
using Xunit;

namespace OfficePrinter.Tests
{
    //検索、選択、部数、印刷、中止、ファイルを開く、リスト初期化、ファイル詳細
    //Office は stubs/Office の代替が NPOI で入力ファイルを読み、印刷をログに書く
    public class OfficeTests : FormTest, IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so stFolder already exists when
        /// stLogFile is built from it.
        /// </summary>
        private readonly string stFolder = NewFolder();
        private readonly string stLogFile;

        public OfficeTests()
        {
            stLogFile = Path.Combine(stFolder, "office-standin.log");
            // The spooler reads the variable on every write, so each PrintOut and Open line of
            // this test lands in this test's own file.
            Environment.SetEnvironmentVariable("OFFICE_STANDIN_LOG", stLogFile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("OFFICE_STANDIN_LOG", null);
            Directory.Delete(stFolder, true);
        }

        private string[] Log()
        {
            // A missing log means nothing was printed or opened, so an empty array is returned
            // instead of throwing.
            return File.Exists(stLogFile) ? File.ReadAllLines(stLogFile) : new string[0];
        }

        private static TreeView Tree(Form1 fm)
        {
            return Field<TreeView>(fm, "treeView1");
        }

        private static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        private static string Status(Form1 fm, string stLabel)
        {
            return Field<ToolStripStatusLabel>(fm, stLabel).Text;
        }

        //コマンドラインのファイルと同じようにツリーに加え、ノードを展開する
        private static Form1 OpenWith(params string[] astFiles)
        {
            Form1 fm = Open();
            foreach (string stFile in astFiles)
            {
                fm.CheckDragDropFiles(stFile);
            }
            // Expanding gives the sheet nodes real Bounds, which RightClick and the mouse tests
            // turn into click coordinates.
            Tree(fm).ExpandAll();
            Application.DoEvents();
            return fm;
        }

        //ノードを右クリックしてコンテキストメニューを出す
        private static ContextMenuStrip RightClick(Form1 fm, TreeNode node)
        {
            Tree(fm).SelectedNode = node;
            // A right-button event 2 pixels inside the node's bounds imitates a user click. The
            // menu field is returned whether or not it was shown, so callers can test Visible.
            Call(fm, "treeView1_MouseUp", Tree(fm), new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            return Field<ContextMenuStrip>(fm, "contextMenuStrip");
        }

        private static void ClickMenu(ContextMenuStrip menu, string stItem)
        {
            menu.Items[stItem].PerformClick();
            // Closing the menu after the click keeps it from staying open into the next
            // RightClick.
            menu.Close();
        }

        [Fact]
        public void FolderSearchListsSheetsAndDocuments()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1", "集計", "2024.04");
            string stDoc = TestFiles.Doc(stFolder, "report.doc");
            string stSlides = TestFiles.Pptx(stFolder, "slides.pptx", 2);
            // An owner file starting with ~$ lies next to the workbook, and the expected tree has
            // only the three real files.
            File.WriteAllText(Path.Combine(stFolder, "~$book.xls"), "owner");
            string stInner = TestFiles.Workbook(Directory.CreateDirectory(Path.Combine(stFolder, "sub")).FullName, "inner.xlsx", "内訳");
            OnUiThread(() =>
            {
                Settings.Default.stCurrentPath = stFolder;
                Form1 fm = Open();
                // The folder button opens a folder dialog, which the timer records and accepts.
                // The expected result is a search of the current path set just above.
                Call(Field<cOfficePrintControl>(fm, "opc"), "bFolder_MouseClick", fm, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));//開く: フォルダ指定ダイアログを OK
                WaitWorkers(fm);
                TreeView tree = Tree(fm);
                Assert.Equal(new[] { stBook, stDoc, stSlides }, Texts(tree.Nodes));
                Assert.Equal(new[] { "Sheet1", "集計", "2024.04" }, Texts(tree.Nodes[0].Nodes));//"." のあるシート名も拡張子とみなさない
                Assert.Equal(new[] { "report.doc" }, Texts(tree.Nodes[1].Nodes));
                Assert.Equal(new[] { "slides.pptx" }, Texts(tree.Nodes[2].Nodes));
                // Image indexes 0, 1 and 2 follow the three file kinds: workbook, document,
                // presentation.
                Assert.Equal(new[] { 0, 1, 2 }, tree.Nodes.Cast<TreeNode>().Select(node => node.ImageIndex));
                Assert.Equal("3", Status(fm, "StatusbNodeCount"));

                //Word と PowerPoint を外し、サブフォルダ検出を入れる
                Click(fm, "menuDeltNodes");
                // Clearing the list and then dropping two kinds and adding subfolder search means
                // the next search should find only workbooks, at both levels.
                Click(fm, "mItemWord");
                Click(fm, "mItemPwPt");
                Click(fm, "mItemSubFolder");
                SearchTyped(fm, stFolder);
                // Sorting by length puts the top-level path before the longer subfolder path,
                // whatever order the search produced.
                Assert.Equal(new[] { stBook, stInner }, Texts(tree.Nodes).OrderBy(st => st.Length));
                Assert.Equal(new[] { "内訳" }, Texts(tree.Nodes.Cast<TreeNode>().First(node => node.Text == stInner).Nodes));

                // A folder that does not exist brings up the designation error box, which is the
                // second modal checked after the body.
                SearchTyped(fm, Path.Combine(stFolder, "none"));
                fm.Close();
            });
            Assert.Equal(2, stcltModals.Count);
            // A dialog is recorded as its caption plus its control texts, so it only has to
            // contain the request text. The message box must match exactly.
            Assert.Contains(Settings.Default.stReqFolderDlg, stcltModals[0]);
            Assert.Equal(Settings.Default.stMsgdesignationErr, stcltModals[1]);
        }

        [Fact]
        public void WildcardSearch()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1");
            string stDoc = TestFiles.Doc(stFolder, "report.doc");
            OnUiThread(() =>
            {
                Form1 fm = Open();
                cOfficePrintControl opc = Field<cOfficePrintControl>(fm, "opc");
                Click(fm, "mItemSrchFiles");
                // Choosing file-name search disables all three kind checkboxes and enables the
                // pattern box.
                Assert.False(Field<CheckBox>(opc, "bCheckExcel").Enabled || Field<CheckBox>(opc, "bCheckWord").Enabled || Field<CheckBox>(opc, "bCheckPwPt").Enabled);
                TextBox tbSearchFile = Field<TextBox>(opc, "tbSearchFile");
                Assert.True(tbSearchFile.Enabled);
                tbSearchFile.Text = "*.doc";
                SearchTyped(fm, stFolder);
                Assert.Equal(new[] { stDoc }, Texts(Tree(fm).Nodes));
                Assert.Equal(new[] { "report.doc" }, Texts(Tree(fm).Nodes[0].Nodes));
                Assert.Equal("*.doc", Settings.Default.stWildCard);

                //大文字の拡張子は同じ種類、辞書に無い拡張子は加えない
                string stUpper = TestFiles.Doc(stFolder, "MEMO.DOC");
                File.WriteAllText(Path.Combine(stFolder, "notes.txt"), "notes");
                Click(fm, "menuDeltNodes");
                tbSearchFile.Text = "*";
                SearchTyped(fm, stFolder);
                // Ordinal order puts MEMO.DOC first, since 'M' sorts before 'b', and then book
                // before report. notes.txt is absent even though * matches it.
                Assert.Equal(new[] { stUpper, stBook, stDoc }, Texts(Tree(fm).Nodes).OrderBy(st => st, StringComparer.Ordinal));
                fm.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void FilesFromCommandLineAreAdded()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xltx", "表紙", "明細");
            string stSlides = TestFiles.Ppt(stFolder, "slides.ppt", 3);
            // Plain text under a .xls name stands for a broken workbook. It is listed without
            // sheets, and its error message is the one modal.
            string stBroken = TestFiles.Doc(stFolder, "broken.xls");
            OnUiThread(() =>
            {
                // The missing none.xls is passed last and never reaches the tree.
                Form1 fm = OpenWith(stBook, stSlides, stBroken, Path.Combine(stFolder, "none.xls"));
                TreeView tree = Tree(fm);
                Assert.Equal(new[] { stBook, stSlides, stBroken }, Texts(tree.Nodes));
                Assert.Equal(new[] { "表紙", "明細" }, Texts(tree.Nodes[0].Nodes));
                Assert.Equal(new[] { "slides.ppt" }, Texts(tree.Nodes[1].Nodes));
                Assert.Empty(tree.Nodes[2].Nodes);//ブックでないファイルはシート無し
                Assert.Equal("3", Status(fm, "StatusbNodeCount"));

                //2つのフォルダとファイルを一度に渡すと、検索が終わるのを待って順に加える
                string stBookA = TestFiles.Workbook(Directory.CreateDirectory(Path.Combine(stFolder, "A")).FullName, "a.xls", "Sheet1");
                string stBookB = TestFiles.Workbook(Directory.CreateDirectory(Path.Combine(stFolder, "B")).FullName, "b.xls", "Sheet1");
                Click(fm, "menuDeltNodes");
                fm.CheckDragDropFiles(Path.GetDirectoryName(stBookA));
                fm.CheckDragDropFiles(Path.GetDirectoryName(stBookB));
                fm.CheckDragDropFiles(stBook);
                // One wait covers both folder searches and the file, because WaitWorkers returns
                // only when both workers are idle.
                WaitWorkers(fm);
                Assert.Equal(new[] { stBookA, stBookB, stBook }, Texts(tree.Nodes));
                Assert.Equal(new[] { "表紙", "明細" }, Texts(tree.Nodes[2].Nodes));
                fm.Close();
            });
            Assert.Single(stcltModals);//ブックでないファイルの例外メッセージ
        }

        [Fact]
        public void CheckingFileChecksSheetsAndCounts()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1", "Sheet2");
            string stDoc = TestFiles.Doc(stFolder, "report.doc");
            OnUiThread(() =>
            {
                Form1 fm = OpenWith(stBook, stDoc);
                TreeView tree = Tree(fm);
                cOfficePrintControl opc = Field<cOfficePrintControl>(fm, "opc");
                //ファイル名のラベルをクリックするとチェックが入り、シートにも入る
                TreeNode tnBook = tree.Nodes[0];
                // A left press 2 pixels inside the file label checks the file and both of its
                // sheets.
                Call(fm, "treeView1_MouseDown", tree, new MouseEventArgs(MouseButtons.Left, 1, tnBook.Bounds.X + 2, tnBook.Bounds.Y + 2, 0));
                Assert.True(tnBook.Checked);
                Assert.True(tnBook.Nodes.Cast<TreeNode>().All(node => node.Checked));
                // The count is 2 with the workbook and both sheets checked, and 3 after checking
                // all (two sheets plus the document's child). So the expected count is of child
                // nodes, not file nodes.
                Assert.Equal("2", Status(fm, "StatusbCheckNodeCnt"));
                Assert.True(fm.BmItemPrint && opc.BPrint);

                // Unchecking the file node directly clears its sheets too, as the count of 0
                // shows. Printing is also disabled on both the form and the control.
                tnBook.Checked = false;
                Assert.Equal("0", Status(fm, "StatusbCheckNodeCnt"));
                Assert.False(fm.BmItemPrint || opc.BPrint);

                Click(fm, "menuAllNodeCheck");
                Assert.Equal("3", Status(fm, "StatusbCheckNodeCnt"));
                // After checking all, only "uncheck all" stays enabled; after unchecking all, only
                // "check all" does.
                Assert.True(fm.BmAllNodeNotCheck && !fm.BmAllNodeCheck && fm.BmItemPrint);
                Click(fm, "menuAllNodeNotCheck");
                Assert.Equal("0", Status(fm, "StatusbCheckNodeCnt"));
                Assert.True(fm.BmAllNodeCheck && !fm.BmAllNodeNotCheck && !fm.BmItemPrint);
                fm.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void CopiesPerSheet()
        {
            string stDoc = TestFiles.Doc(stFolder, "report.doc");
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1", "Sheet2");
            OnUiThread(() =>
            {
                Form1 fm = OpenWith(stDoc, stBook);
                TreeNode tnSheet2 = Tree(fm).Nodes[1].Nodes[1];
                tnSheet2.Checked = true;

                ContextMenuStrip menu = RightClick(fm, tnSheet2);
                Assert.True(menu.Items["ctMenuIncCopies"].Enabled);
                // On a checked sheet at one copy, increment is enabled, while decrement and file
                // opening are not.
                Assert.False(menu.Items["ctMenuDecCopies"].Enabled || menu.Items["cMenuFileOpen"].Enabled);
                ClickMenu(menu, "ctMenuIncCopies");
                ClickMenu(RightClick(fm, tnSheet2), "ctMenuIncCopies");
                // One copy shows the plain name. Two increments give Sheet2[2] and then Sheet2[3],
                // and two decrements return through Sheet2[2] to Sheet2.
                Assert.Equal("Sheet2[3]", tnSheet2.Text);

                menu = RightClick(fm, tnSheet2);
                Assert.True(menu.Items["ctMenuDecCopies"].Enabled);
                ClickMenu(menu, "ctMenuDecCopies");
                Assert.Equal("Sheet2[2]", tnSheet2.Text);
                ClickMenu(RightClick(fm, tnSheet2), "ctMenuDecCopies");
                Assert.Equal("Sheet2", tnSheet2.Text);
                // At one copy, decrement is disabled again.
                Assert.False(RightClick(fm, tnSheet2).Items["ctMenuDecCopies"].Enabled);
                Field<ContextMenuStrip>(fm, "contextMenuStrip").Close();
                // The sheet next to it keeps its plain name, so copies are counted per sheet.
                Assert.Equal("Sheet1", Tree(fm).Nodes[1].Nodes[0].Text);

                //チェックした後に加えたファイルのシートも、そのシートの部数を変える
                fm.CheckDragDropFiles(stDoc);
                fm.CheckDragDropFiles(stBook);
                Tree(fm).ExpandAll();
                // The files added a second time become nodes 2 and 3, so Nodes[3] is the second
                // workbook node. Its Sheet2 starts again at one copy and rises to 2.
                TreeNode tnLast = Tree(fm).Nodes[3].Nodes[1];
                tnLast.Checked = true;
                ClickMenu(RightClick(fm, tnLast), "ctMenuIncCopies");
                Assert.Equal("Sheet2[2]", tnLast.Text);
                fm.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void PrintCheckedSheetsOnChosenPrinter()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1", "集計");
            string stDoc = TestFiles.Doc(stFolder, "report.doc");
            string stSlides = TestFiles.Pptx(stFolder, "slides.pptx", 2);
            OnUiThread(() =>
            {
                Form1 fm = OpenWith(stBook, stDoc, stSlides);
                TreeView tree = Tree(fm);
                // Only the workbook's second sheet is checked, while the document and presentation
                // are checked as whole files. The sheet then gets one extra copy.
                tree.Nodes[0].Nodes[1].Checked = true;
                tree.Nodes[1].Checked = true;
                tree.Nodes[2].Checked = true;
                ClickMenu(RightClick(fm, tree.Nodes[0].Nodes[1]), "ctMenuIncCopies");
                // Preview is switched on, yet the expected presentation line still records False.
                Click(fm, "mItemPreviewTr");
                // The printer box takes a typed name, and every expected log line names it, so the
                // spooler's default printer held that name during printing.
                Field<ComboBox>(Field<cOfficePrintControl>(fm, "opc"), "CmbPrinter").Text = "事務所プリンタ";
                Click(fm, "menuPrint");
                WaitWorkers(fm);
                fm.Close();
            });
            // Fields are kind, printer, file, target, copies and preview. The workbook target is
            // the sheet with 2 copies, the document target is its file name, and two slides give
            // the range 1-2.
            Assert.Equal(new[]
            {
                "PrintOut\t事務所プリンタ\t" + stBook + "\t集計\t2\tTrue",
                "PrintOut\t事務所プリンタ\t" + stDoc + "\treport.doc\t1\tTrue",
                "PrintOut\t事務所プリンタ\t" + stSlides + "\t1-2\t1\tFalse",
            }, Log());
            Assert.Equal(new[] { Settings.Default.stMsgResult }, stcltModals);
            Assert.Equal("事務所プリンタ", Settings.Default.stCmbPrinterName);
            //既定のプリンタは元に戻る
            Assert.Equal(new PrinterSettings().PrinterName, Type.GetType("CSpooler, office").GetField("stDefaultPrinter", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        [Fact]
        public void InterruptSearchAndPrint()
        {
            for (int i = 0; i < 3; i++)
            {
                // Three workbooks give the folder search something to stop partway through.
                TestFiles.Workbook(stFolder, "book" + i + ".xls", "Sheet1");
            }
            OnUiThread(() =>
            {
                Form1 fm = Open();
                cOfficePrintControl opc = Field<cOfficePrintControl>(fm, "opc");
                fm.CheckDragDropFiles(stFolder);
                Assert.True(opc.bInterrupt.Enabled);
                opc.bInterrupt.PerformClick();
                WaitWorkers(fm);
                Assert.Single(Tree(fm).Nodes);//中止の前の1ファイルまで

                // The second search runs to the end, so all three workbooks are checked and
                // printing starts. Interrupting at once leaves exactly one PrintOut line, which is
                // asserted after the body.
                fm.CheckDragDropFiles(stFolder);
                WaitWorkers(fm);
                Click(fm, "menuAllNodeCheck");
                Click(fm, "menuPrint");
                opc.bInterrupt.PerformClick();
                WaitWorkers(fm);
                // With both workers stopped, the interrupt button is disabled again.
                Assert.False(opc.bInterrupt.Enabled);
                fm.Close();
            });
            // The modals are the search-interrupted and print-interrupted messages in that order,
            // with no print result message.
            Assert.Equal(new[] { Settings.Default.stMsgSrchInterrupt, Settings.Default.stMsgPrintInterrpt }, stcltModals);
            Assert.Single(Log());
        }

        [Fact]
        public void OpenFileInItsApplication()
        {
            string[] astFiles = { TestFiles.Workbook(stFolder, "book.xlsx", "Sheet1"), TestFiles.Doc(stFolder, "report.doc"), TestFiles.Ppt(stFolder, "slides.ppt", 1) };
            OnUiThread(() =>
            {
                Form1 fm = OpenWith(astFiles);
                foreach (TreeNode tnFile in Tree(fm).Nodes)
                {
                    Assert.False(RightClick(fm, tnFile).Visible);//チェックの無いファイルには出さない
                    tnFile.Checked = true;
                    ContextMenuStrip menu = RightClick(fm, tnFile);
                    // On a checked file node the open item is enabled and the copy item is
                    // disabled, the reverse of a checked sheet.
                    Assert.True(menu.Items["cMenuFileOpen"].Enabled);
                    Assert.False(menu.Items["ctMenuIncCopies"].Enabled);
                    ClickMenu(menu, "cMenuFileOpen");
                }
                fm.Close();
            });
            // Each open writes one Open line, in tree order, which is the order the files were
            // passed.
            Assert.Equal(astFiles.Select(stFile => "Open\t" + stFile), Log());
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void ClearList()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1");
            OnUiThread(() =>
            {
                Form1 fm = OpenWith(stBook);
                Click(fm, "menuAllNodeCheck");
                cOfficePrintControl opc = Field<cOfficePrintControl>(fm, "opc");
                // The clear button empties the tree, resets both counters to 0, and disables every
                // print, check and clear command on both the form and the control.
                Field<Button>(opc, "bDeltNodes").PerformClick();
                Assert.Empty(Tree(fm).Nodes);
                Assert.Equal("0", Status(fm, "StatusbNodeCount"));
                Assert.Equal("0", Status(fm, "StatusbCheckNodeCnt"));
                Assert.False(fm.BmItemPrint || fm.BmAllNodeCheck || fm.BmAllNodeNotCheck || fm.BmDeltNodes);
                Assert.False(opc.BPrint || opc.BAllCheckNode || opc.BResetCheck || opc.BDeltNodes);
                fm.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void FileDetails()
        {
            string stBook = TestFiles.Workbook(stFolder, "book.xls", "Sheet1");
            // A fixed modification time lets the status and tooltip texts be compared exactly.
            File.SetLastWriteTime(stBook, new DateTime(2026, 4, 1, 9, 30, 0));
            OnUiThread(() =>
            {
                Form1 fm = OpenWith(stBook);
                TreeNode tnBook = Tree(fm).Nodes[0];
                // Size is shown in whole kilobytes, rounded down by integer division: a 5,632-byte
                // file shows 5KB.
                string stSize = (new FileInfo(stBook).Length / 1024) + "KB";
                Tree(fm).SelectedNode = tnBook.Nodes[0];
                // The status bar uses a full-width colon after its label. The tooltip below uses
                // an ASCII colon and puts a newline between the time and the size.
                Assert.Equal("ファイル更新日時：" + new DateTime(2026, 4, 1, 9, 30, 0), Status(fm, "StatusbLastWriteTime"));
                // For a sheet node only the end of the size text is fixed. The file node gets the
                // exact size label.
                Assert.EndsWith(stSize, Status(fm, "StatusbFileSize"));
                Tree(fm).SelectedNode = tnBook;
                Assert.Equal("サイズ：" + stSize, Status(fm, "StatusbFileSize"));

                Call(fm, "treeView1_MouseMove", Tree(fm), new MouseEventArgs(MouseButtons.None, 0, tnBook.Bounds.X + 2, tnBook.Bounds.Y + 2, 0));
                Assert.Equal("ファイル更新日時:" + new DateTime(2026, 4, 1, 9, 30, 0) + "\nサイズ:" + stSize, tnBook.ToolTipText);

                File.Delete(stBook);//消したファイルに重ねても落ちない
                Call(fm, "treeView1_MouseMove", Tree(fm), new MouseEventArgs(MouseButtons.None, 0, tnBook.Bounds.X + 2, tnBook.Bounds.Y + 2, 0));
                fm.Close();
            });
            Assert.Empty(stcltModals);
        }
    }
}
