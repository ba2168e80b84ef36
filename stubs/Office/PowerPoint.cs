// Microsoft PowerPoint ("PowerPoint.Application") の代替: この環境には PowerPoint が無いため、CPresentation が呼ぶメンバーだけを持つ。
// スライド数は NPOI で読み(.pptx はスライドのパーツ、.ppt は文書の概要情報)、
// 印刷と開いたままのファイルは印刷スプーラーの代替(CSpooler)のログに書く。
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;
using NPOI.HPSF;
using NPOI.OpenXml4Net.OPC;
using NPOI.POIFS.FileSystem;

namespace Microsoft.Office.Interop.PowerPoint
{
    //プレゼンテーションを閉じたイベント(CPresentation.OpenFile がアプリケーションのアセンブリから名前で探す)
    public delegate void EApplication_PresentationCloseEventHandler(object Pres);
}

namespace PowerPoint
{
    public class Application
    {
        private readonly Presentations oPresentations = new Presentations();

        public Presentations Presentations { get { return oPresentations; } }
        public string Version { get { return "14.0"; } }
        public MsoTriState Visible { get; set; }

        //閉じるイベントの登録: 開いているプレゼンテーションを利用者に渡したものとして記録する
        public event Microsoft.Office.Interop.PowerPoint.EApplication_PresentationCloseEventHandler PresentationClose
        {
            // The handler is not kept or called here, unlike PowerPoint, which raises it when a
            // presentation closes; adding it only logs the opened file names.
            add { CSpooler.WriteOpen(oPresentations.stcltOpened); }
            remove { }
        }
    }

    public class Presentations
    {
        internal readonly List<string> stcltOpened = new List<string>();

        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            Presentation oPresentation = new Presentation(FileName);
            stcltOpened.Add(FileName);
            return oPresentation;
        }
    }

    public class Presentation
    {
        private readonly string stFileName;
        private readonly Slides oSlides = new Slides();
        private readonly PrintOptions oPrintOptions = new PrintOptions();

        internal Presentation(string stFileName)
        {
            this.stFileName = stFileName;
            if (Path.GetExtension(stFileName).ToLower() == ".pptx")
            {
                OPCPackage pkg = OPCPackage.Open(stFileName, PackageAccess.READ);
                oSlides.Count = pkg.GetPartsByContentType("application/vnd.openxmlformats-officedocument.presentationml.slide+xml").Count;
                pkg.Revert();
            }
            else
            {
                using (FileStream fs = new FileStream(stFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    POIFSFileSystem poifs = new POIFSFileSystem(fs);
                    DocumentSummaryInformation dsi = (DocumentSummaryInformation)PropertySetFactory.Create(poifs.Root, DocumentSummaryInformation.DEFAULT_STREAM_NAME);
                    oSlides.Count = dsi.SlideCount;
                }
            }
        }

        //拡張子付きのファイル名
        public string Name { get { return Path.GetFileName(stFileName); } }
        public Slides Slides { get { return oSlides; } }
        public PrintOptions PrintOptions { get { return oPrintOptions; } }

        public void PrintOut(int From, int To, string PrintToFile, int Copies, MsoTriState Collate)
        {
            // Nothing is printed and PrintToFile and Collate are ignored; only the page range,
            // such as "1-3", and the copies are logged.
            CSpooler.WritePrintOut(stFileName, From + "-" + To, Copies, false);
        }
    }

    public class Slides
    {
        public int Count { get; internal set; }
    }

    public class PrintOptions
    {
        public MsoTriState PrintInBackground { get; set; }
    }
}
