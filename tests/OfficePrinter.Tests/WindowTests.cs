/*
 * Checks the main window as a whole: loading applies saved settings and lays out the toolbar, a
 * second start finds the named mutex held, searched folders enter a history without repeats,
 * closing saves settings that the next form loads, the version dialog shows name and version, and
 * exit closes the window. Settings are changed on the UI thread before Open, so the form reads
 * them during Load. The base constructor restores defaults before each test.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OfficePrinter.Properties;
using Xunit;

namespace OfficePrinter.Tests
{
    //メインウィンドウ、履歴、設定、バージョン情報、終了
    public class WindowTests : FormTest
    {
        //プログラムの製品名(ミューテックス名、バージョン情報)
        private static readonly string stProductName = typeof(Form1).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;

        [Fact]
        public void LoadAppliesSettings()
        {
            OnUiThread(() =>
            {
                Settings.Default.bCheckWord = false;
                Settings.Default.bCheckSubFolder = true;
                Settings.Default.stWildCard = "*.doc";
                Form1 fm = Open();
                cOfficePrintControl opc = Field<cOfficePrintControl>(fm, "opc");
                // The workbook kind was not changed, so it stays at its default of checked on both
                // the control and the menu.
                Assert.True(opc.BCheckExcel && fm.BmItemChangeExcel);
                Assert.False(opc.BCheckWord || fm.BmItemChangeWord);
                Assert.True(opc.BCheckSubFolder && fm.BmItemSubFolder);
                Assert.Equal("*.doc", Field<TextBox>(opc, "tbSearchFile").Text);
                // Nothing is checked right after loading, so printing is disabled.
                Assert.False(opc.BPrint || fm.BmItemPrint);

                //ツールバーのユーザーコントロールが切れずに表示され、その下にパスボックスが見える
                ToolStrip toolStrip1 = Field<ToolStrip>(fm, "toolStrip1");
                foreach (Control ctl in new Control[] { Field<ComboBox>(opc, "CmbPrinter"), opc.bInterrupt, Field<Button>(opc, "bPrint") })
                {
                    // Each control's client rectangle is mapped to screen and back into toolbar
                    // coordinates, and must lie wholly inside the toolbar's client area.
                    Assert.True(toolStrip1.ClientRectangle.Contains(toolStrip1.RectangleToClient(ctl.RectangleToScreen(ctl.ClientRectangle))), ctl.Name);
                }
                ComboBox cmbPath = Field<ComboBox>(fm, "CmbFilePath");
                // In screen coordinates, the path box's top must be at or below the toolbar's
                // bottom, so the two do not overlap.
                Assert.True(cmbPath.RectangleToScreen(cmbPath.ClientRectangle).Top >= toolStrip1.RectangleToScreen(toolStrip1.ClientRectangle).Bottom);

                fm.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void SecondStartShowsProcessError()
        {
            using (ManualResetEvent evHeld = new ManualResetEvent(false))
            using (ManualResetEvent evDone = new ManualResetEvent(false))
            {
                //起動中のプログラムが名前付きミューテックスを持っている
                Thread thRunning = new Thread(() =>
                {
                    // A mutex is owned per thread and is reentrant for its owner, so only another
                    // thread can hold it against Main running on the UI thread.
                    using (Mutex mutex = new Mutex(false, stProductName))
                    {
                        mutex.WaitOne();
                        evHeld.Set();
                        evDone.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                thRunning.Start();
                // Main starts only after the other thread owns the mutex.
                evHeld.WaitOne();
                try
                {
                    // Main is private and static and takes the argument array. Running it on the
                    // UI thread lets the timer catch its error box.
                    OnUiThread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }));
                }
                finally
                {
                    // Signalling in finally lets the owner thread release the mutex even if Main
                    // fails, so later tests do not find it held.
                    evDone.Set();
                    thRunning.Join();
                }
            }
            Assert.Equal(new[] { Settings.Default.stProcessError }, stcltModals);
        }

        [Fact]
        public void SearchedFoldersEnterHistory()
        {
            string stFolderA = NewFolder();
            string stFolderB = NewFolder();
            OnUiThread(() =>
            {
                // A history holding only c:\ is the first-start placeholder, and loading empties
                // it.
                Settings.Default.stCltFileHistory = new StringCollection { @"c:\" };
                Form1 fm = Open();
                ToolStripComboBox mItemCbFileHistory = Field<ToolStripComboBox>(fm, "mItemCbFileHistory");
                ComboBox CmbFilePath = Field<ComboBox>(fm, "CmbFilePath");
                Assert.Empty(Settings.Default.stCltFileHistory);//初回起動時のプレースホルダは消える

                SearchTyped(fm, stFolderA);
                SearchTyped(fm, stFolderB);
                SearchTyped(fm, stFolderA);
                // Searching A again adds nothing, leaving A then B in both the menu combo and the
                // path box.
                Assert.Equal(new[] { stFolderA, stFolderB }, mItemCbFileHistory.Items.Cast<string>());
                Assert.Equal(new[] { stFolderA, stFolderB }, CmbFilePath.Items.Cast<string>());

                // Setting SelectedIndex alone starts a new search, which the busy worker shows
                // before the wait.
                mItemCbFileHistory.SelectedIndex = 1;//履歴から選ぶと再検索する
                Assert.True(Field<BackgroundWorker>(fm, "bgSrchFile").IsBusy);
                WaitWorkers(fm);
                Assert.Equal(stFolderB, CmbFilePath.Text);
                Assert.Equal(stFolderB, Settings.Default.stCurrentPath);

                // Deleting the history empties both lists and the saved collection.
                Click(fm, "mItemHistoryDelt");
                Assert.Empty(mItemCbFileHistory.Items);
                Assert.Empty(CmbFilePath.Items);
                Assert.Empty(Settings.Default.stCltFileHistory);
                fm.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void ClosingSavesSettingsForNextStart()
        {
            string stFolder = NewFolder();
            OnUiThread(() =>
            {
                Form1 fm = Open();
                SearchTyped(fm, stFolder);
                Click(fm, "mItemWord");
                Click(fm, "mItemSubFolder");
                Click(fm, "mItemPreviewTr");
                Field<TextBox>(Field<cOfficePrintControl>(fm, "opc"), "tbSearchFile").Text = "*.ppt";
                // Closing the form saves the settings that the second form must load.
                fm.Close();

                Settings.Default.Reload();//保存したファイルから読み直す
                Form1 fmNext = Open();
                cOfficePrintControl opc = Field<cOfficePrintControl>(fmNext, "opc");
                Assert.True(fmNext.BmItemChangeExcel && opc.BCheckExcel);
                Assert.False(fmNext.BmItemChangeWord || opc.BCheckWord);
                Assert.True(fmNext.BmItemSubFolder && opc.BCheckSubFolder);
                Assert.True(fmNext.BmItemPrintPreview && opc.BCheckPrintPreview);
                Assert.Equal("*.ppt", Field<TextBox>(opc, "tbSearchFile").Text);
                // The one searched folder is the whole saved history.
                Assert.Equal(new[] { stFolder }, Field<ToolStripComboBox>(fmNext, "mItemCbFileHistory").Items.Cast<string>());
                Assert.Equal(stFolder, Settings.Default.stCurrentPath);
                fmNext.Close();
            });
            Assert.Empty(stcltModals);
        }

        [Fact]
        public void VersionDialogShowsNameAndVersion()
        {
            OnUiThread(() =>
            {
                Form1 fm = Open();
                Click(fm, "menuVersion");
                fm.Close();
            });
            string stDialog = Assert.Single(stcltModals);
            // Dialogs are recorded as caption, colon and control texts, so the caption comes first
            // and the name with its version is among the control texts.
            Assert.StartsWith("バージョン情報:", stDialog);
            Assert.Contains("OfficePrinter  Version 1.0.0", stDialog);
        }

        [Fact]
        public void ExitClosesWindow()
        {
            OnUiThread(() =>
            {
                Form1 fm = Open();
                Click(fm, "menuEnd");
                // The exit item disposes the form directly, with no confirmation box.
                Assert.True(fm.IsDisposed);
            });
            Assert.Empty(stcltModals);
        }
    }
}
