/*
 * All UI work runs on one long-lived background STA thread, which takes queued actions from a
 * blocking collection. OnUiThread queues a test body there, blocks the test thread until the body
 * ends, and rethrows any exception the body threw. While the body runs, a 50 ms timer records the
 * text of every visible form other than Form1 in stcltModals and closes it with OK, so modal boxes
 * never stall a test. The other helpers reach private fields and handlers by reflection, pump
 * messages until the background workers are idle, and reset user settings for each test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using OfficePrinter.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OfficePrinter.Tests
{
    //<summary>
    //Form1 をプログラムと同じように開き、UI スレッドでメッセージを回すテストの基底クラス
    //</summary>
    public abstract class FormTest
    {
        //閉じたモーダル画面(メッセージボックス、ダイアログ)の文字列
        protected readonly List<string> stcltModals = new List<string>();

        protected FormTest()
        {
            // xUnit builds a new instance for every test, so every test starts from default
            // settings.
            DefaultSettings();
        }

        //Mono の WinForms は最初にフォームを作ったスレッドでメッセージを受けるので、UI はすべて1つのスレッドで動かす
        private static readonly BlockingCollection<Action> cltUiWork = new BlockingCollection<Action>();
        private static readonly Thread thUi = StartUiThread();

        private static Thread StartUiThread()
        {
            Thread th = new Thread(() =>
            {
                // Installing the WinForms context lets BackgroundWorker completion callbacks come
                // back to this thread, where DoEvents runs them.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action work in cltUiWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            th.IsBackground = true;
            // The apartment state must be set before Start, because it cannot change once the
            // thread is running.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            return th;
        }

        //UI スレッドで body を実行する。開いたモーダル画面はタイマーで記録して OK で閉じる
        protected void OnUiThread(Action body)
        {
            Exception exc = null;
            using (ManualResetEventSlim evDone = new ManualResetEventSlim())
            {
                cltUiWork.Add(() =>
                {
                    // A WinForms timer ticks on this thread whenever body pumps messages,
                    // including inside a ShowDialog loop.
                    System.Windows.Forms.Timer tmModal = new System.Windows.Forms.Timer { Interval = 50 };
                    tmModal.Tick += (s, e) =>
                    {
                        foreach (Form fm in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && f.Visible).ToList())
                        {
                            // A form with a private msgbox_text field is recorded with that text
                            // as it is. Any other form is recorded as its caption, a colon, then
                            // its top-level control texts joined by spaces. For example, a dialog
                            // titled A with controls OK and B gives "A:OK B".
                            FieldInfo fiText = fm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            stcltModals.Add(fiText != null ? (string)fiText.GetValue(fm) : fm.Text + ":" + string.Join(" ", fm.Controls.Cast<Control>().Select(c => c.Text)));
                            fm.DialogResult = DialogResult.OK;
                        }
                    };
                    tmModal.Start();
                    try { body(); }
                    catch (Exception e) { exc = e; }
                    finally
                    {
                        // Disposing the timer in finally stops it even when body throws, so no
                        // Tick can close forms during the next test.
                        tmModal.Dispose();
                        evDone.Set();
                    }
                });
                evDone.Wait();
            }
            if (exc != null)
            {
                // Bodies that call through reflection throw TargetInvocationException. Unwrapping
                // it keeps the real exception type and stack trace for xUnit.
                ExceptionDispatchInfo.Capture(exc is TargetInvocationException ? exc.InnerException : exc).Throw();
            }
        }

        //プログラムは1プロセスで Form1 を1度だけ読み込むので、パターン辞書を空にしてから開く
        protected static Form1 Open()
        {
            // Both dictionaries are static, so an earlier test's entries would otherwise still be
            // present when this form loads.
            CPattern.FilePatternCode.Clear();
            CPattern.ExtPatternCode.Clear();
            Form1 fm = new Form1();
            fm.Show();
            // DoEvents lets Load and the first layout run before the test inspects the form.
            Application.DoEvents();
            return fm;
        }

        //このテストの利用者設定ファイル(user.config)を消して読み直し、初めての起動と同じ既定値にする
        protected static void DefaultSettings()
        {
            foreach (string stFile in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories))
            {
                // Only user.config files whose path contains the test assembly name followed by an
                // underscore are deleted. Reload then drops the in-memory values.
                if (stFile.Contains(typeof(FormTest).Assembly.GetName().Name + "_"))
                {
                    File.Delete(stFile);
                }
            }
            Settings.Default.Reload();
        }

        protected static void Pump(Func<bool> bDone)
        {
            // The condition gets up to 60 seconds, checked every 10 ms after pumping. A stuck
            // worker then fails the test with TimeoutException instead of hanging it.
            DateTime dtLimit = DateTime.Now.AddSeconds(60);
            while (!bDone())
            {
                if (DateTime.Now > dtLimit)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        //検索、印刷のバックグラウンドワーカーが終わるまでメッセージを回す
        protected static void WaitWorkers(Form1 fm)
        {
            // The busy flags are cleared by callbacks posted to this thread, so they are polled
            // between DoEvents calls rather than waited on.
            Pump(() => !Field<BackgroundWorker>(fm, "bgSrchFile").IsBusy && !Field<BackgroundWorker>(fm, "bgPrintFile").IsBusy);
        }

        //パスボックスにフォルダを入力して Enter を押す
        protected static void SearchTyped(Form1 fm, string stFolder)
        {
            Field<ComboBox>(fm, "CmbFilePath").Text = stFolder;
            // The private KeyDown handler is called directly with Return, as the form would be on
            // Enter, and then any started worker is awaited.
            Call(fm, "CmbFilePath_KeyDown", fm, new KeyEventArgs(Keys.Return));
            WaitWorkers(fm);
        }

        protected static string NewFolder()
        {
            string stFolder = Path.Combine(Path.GetTempPath(), "OfficePrinterTest", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(stFolder);
            return stFolder;
        }

        protected static T Field<T>(object obj, string stName)
        {
            // An unknown name makes GetField return null, which ends here in
            // NullReferenceException. Private fields of base classes are not found.
            return (T)obj.GetType().GetField(stName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(obj);
        }

        protected static object Call(object obj, string stName, params object[] args)
        {
            return obj.GetType().GetMethod(stName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(obj, args);
        }

        protected static void Click(Form1 fm, string stMenuItem)
        {
            // PerformClick does nothing on a disabled item, so clicking a disabled command is
            // silently ignored.
            Field<ToolStripMenuItem>(fm, stMenuItem).PerformClick();
        }
    }
}
