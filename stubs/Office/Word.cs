// Microsoft Word ("Word.Application") の代替: この環境には Word が無いため、cDocument が呼ぶメンバーだけを持つ。
// 文書はファイルがあれば開けるものとし、印刷と開いたままのファイルは印刷スプーラーの代替(CSpooler)のログに書く。
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    //文書を閉じる前のイベント(cDocument.OpenFile がアプリケーションのアセンブリから名前で探す)
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(object Doc, ref bool Cancel);
}

namespace Word
{
    public class Application
    {
        private readonly Documents oDocuments;
        private readonly Options oOptions = new Options();

        public Application()
        {
            oDocuments = new Documents(this);
        }

        public Documents Documents { get { return oDocuments; } }
        public Options Options { get { return oOptions; } }
        public string Version { get { return "14.0"; } }
        public bool Visible { get; set; }
        public bool PrintPreview { get; set; }

        //閉じるイベントの登録: 開いている文書を利用者に渡したものとして記録する
        public event Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose
        {
            // The handler is never stored or raised here, unlike Word, which calls it before a
            // document closes; adding it only logs the opened files.
            add { CSpooler.WriteOpen(oDocuments.stcltOpened); }
            remove { }
        }
    }

    public class Options
    {
        public bool PrintBackground { get; set; }
    }

    public class Documents
    {
        private readonly Application oWordAplc;
        internal readonly List<string> stcltOpened = new List<string>();

        internal Documents(Application oWordAplc)
        {
            this.oWordAplc = oWordAplc;
        }

        //Word 2010 の Open: 引数はファイル名のほかに15個(使わない)
        public Document Open(string FileName, params object[] aoOptions)
        {
            if (!File.Exists(FileName))
            {
                throw new FileNotFoundException("ファイルが見つかりません。", FileName);
            }
            Document oDocument = new Document(oWordAplc, FileName);
            stcltOpened.Add(FileName);
            return oDocument;
        }
    }

    public class Document
    {
        private readonly Application oWordAplc;
        private readonly string stFileName;

        internal Document(Application oWordAplc, string stFileName)
        {
            this.oWordAplc = oWordAplc;
            this.stFileName = stFileName;
        }

        //拡張子付きのファイル名
        public string Name { get { return Path.GetFileName(stFileName); } }

        //Word の PrintOut: 8番目の引数が部数
        public void PrintOut(params object[] aoArgs)
        {
            // Only the copies argument and PrintPreview are read, and nothing is printed.
            CSpooler.WritePrintOut(stFileName, Name, (int)aoArgs[7], oWordAplc.PrintPreview);
        }
    }
}
