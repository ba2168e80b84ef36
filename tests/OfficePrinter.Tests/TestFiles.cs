/*
 * Writes the small input files that the tests search, list and print, each into the given folder,
 * and returns its full path. Workbook and Doc replace an existing file of the same name through
 * File.Create and File.WriteAllText.
 */
using System.IO;
using NPOI.HPSF;
using NPOI.OpenXml4Net.OPC;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace OfficePrinter.Tests
{
    //テストの入力ファイルを NPOI で書く
    internal static class TestFiles
    {
        //ブック(.xls は HSSF、それ以外は XSSF)
        public static string Workbook(string stFolder, string stName, params string[] astSheets)
        {
            string stPath = Path.Combine(stFolder, stName);
            // EndsWith is case-sensitive, so only a lower-case .xls gets the binary format. Names
            // like .xlsx, .xltx or upper-case ones get the XML format.
            IWorkbook iWorkbook = stName.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            foreach (string stSheet in astSheets)
            {
                // Each sheet holds its own name in cell A1, so no sheet is empty.
                iWorkbook.CreateSheet(stSheet).CreateRow(0).CreateCell(0).SetCellValue(stSheet);
            }
            using (FileStream fs = File.Create(stPath))
            {
                iWorkbook.Write(fs);
            }
            return stPath;
        }

        //スライド数を文書の概要情報に持つ .ppt
        public static string Ppt(string stFolder, string stName, int nSlides)
        {
            string stPath = Path.Combine(stFolder, stName);
            POIFSFileSystem poifs = new POIFSFileSystem();
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            // The file holds only the summary stream with this count, with no slide data at all.
            dsi.SlideCount = nSlides;
            dsi.Write(poifs.Root, DocumentSummaryInformation.DEFAULT_STREAM_NAME);
            using (FileStream fs = File.Create(stPath))
            {
                poifs.WriteFileSystem(fs);
            }
            return stPath;
        }

        //スライドのパーツを持つ .pptx
        public static string Pptx(string stFolder, string stName, int nSlides)
        {
            string stPath = Path.Combine(stFolder, stName);
            // Close saves the package to stPath. Two slides give slide1.xml and slide2.xml, which
            // the print test expects as the range 1-2, and each part holds just an empty root
            // element.
            OPCPackage pkg = OPCPackage.Create(stPath);
            for (int i = 1; i <= nSlides; i++)
            {
                PackagePart part = pkg.CreatePart(PackagingUriHelper.CreatePartName("/ppt/slides/slide" + i + ".xml"), "application/vnd.openxmlformats-officedocument.presentationml.slide+xml");
                using (StreamWriter sw = new StreamWriter(part.GetOutputStream()))
                {
                    sw.Write("<p:sld xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"/>");
                }
            }
            pkg.Close();
            return stPath;
        }

        //Word の代替はファイルがあれば開く
        public static string Doc(string stFolder, string stName)
        {
            string stPath = Path.Combine(stFolder, stName);
            // Plain text content, so only the name decides what the program makes of it. That is
            // how a broken workbook is built.
            File.WriteAllText(stPath, "document");
            return stPath;
        }
    }
}
