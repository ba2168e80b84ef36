// Microsoft Excel ("Excel.Application") の代替: この環境には Excel が無いため、CWorkbook が呼ぶメンバーだけを持つ。
// ブックは NPOI で読み、印刷と開いたままのファイルは印刷スプーラーの代替(CSpooler)のログに書く。
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    //ブックを閉じる前のイベント(CWorkbook.OpenFile がアプリケーションのアセンブリから名前で探す)
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(object Wb, ref bool Cancel);
}

namespace Excel
{
    public class Application
    {
        private readonly Workbooks oWorkbooks = new Workbooks();

        public Workbooks Workbooks { get { return oWorkbooks; } }
        /// <summary>
        /// The value is fixed in this stub, whereas Excel reports the installed version.
        /// </summary>
        public string Version { get { return "14.0"; } }
        public bool EnableEvents { get; set; }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }

        //閉じるイベントの登録: 開いているブックを利用者に渡したものとして記録する
        public event Microsoft.Office.Interop.Excel.AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose
        {
            // The handler is not kept and is never raised here, unlike Excel, which calls it
            // before a workbook closes; adding it only writes the opened file names to the spooler
            // log.
            add { CSpooler.WriteOpen(oWorkbooks.stcltOpened); }
            remove { }
        }
    }

    public class Workbooks
    {
        internal readonly List<string> stcltOpened = new List<string>();

        //Excel 2010 の Open: 引数はファイル名のほかに14個(使わない)
        public Workbook Open(string Filename, params object[] aoOptions)
        {
            Workbook oWorkbook = new Workbook(Filename);
            stcltOpened.Add(Filename);
            return oWorkbook;
        }
    }

    public class Workbook
    {
        private readonly Sheets oSheets = new Sheets();

        //ブックでないファイルは NPOI が例外にする
        internal Workbook(string stFileName)
        {
            using (FileStream fs = new FileStream(stFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                IWorkbook iWorkbook = WorkbookFactory.Create(fs);
                for (int i = 0; i < iWorkbook.NumberOfSheets; i++)
                {
                    oSheets.cltSheets.Add(new Worksheet(stFileName, iWorkbook.GetSheetName(i)));
                }
            }
        }

        public Sheets Worksheets { get { return oSheets; } }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> cltSheets = new List<Worksheet>();

        public int Count { get { return cltSheets.Count; } }

        //シート番号は1から
        public Worksheet this[int Index] { get { return cltSheets[Index - 1]; } }
    }

    public class Worksheet
    {
        private readonly string stFileName;

        internal Worksheet(string stFileName, string stName)
        {
            this.stFileName = stFileName;
            Name = stName;
        }

        public string Name { get; private set; }

        //Excel の PrintOut: 引数は省略できる(Type.Missing)
        public void PrintOut(object From = null, object To = null, object Copies = null, object Preview = null, object ActivePrinter = null, object PrintToFile = null, object Collate = null, object PrToFileName = null)
        {
            CSpooler.WritePrintOut(stFileName, Name, (int)Copies, (bool)Preview);
        }
    }
}
