/*
 * Drives Excel through late-bound COM to list sheets, print or open workbooks, picks which files
 * in a folder to handle, and switches the default printer. CPattern must first be filled by
 * InitDictionary: CFolder.GetFiles takes its wildcard lists to gather paths, and RecvObject maps
 * each path's extension to a CPrinter subclass. Callers set StFileName, NSheetNumber and
 * NFileCopies on that object before calling PrintFile or OpenFile. CWorkbook starts its own Excel
 * for each call, keeps the COM objects in fields and releases them in finally blocks or a close
 * handler. CSetPrinter changes the system default printer for a print run and restores it
 * afterwards, and most methods show errors in a message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace OfficePrinter
{
    //Generic class
    public class CPrinter
    {
        private string stFileName = string.Empty;

        /// <summary>
        /// Path of the document that CWorkbook opens in PrintFile and OpenFile; those methods read
        /// it once at the start of the call.
        /// </summary>
        public string StFileName

        {
            get { return stFileName; }
            set { stFileName = value; }

        }

        private int nSheetNumber;

        /// <summary>
        /// Passed unchanged to Worksheets.Item in CWorkbook.PrintFile, where an int picks a sheet
        /// by 1-based position, so 1 is the first sheet.
        /// </summary>
        public int NSheetNumber

        {
            get { return nSheetNumber; }
            set { nSheetNumber = value; }

        }

        private int nFileCopies;
        /// <summary>
        /// Number of copies that CWorkbook.setPrint passes to PrintOut as its Copies argument.
        /// </summary>
        public int NFileCopies

        {
            get { return nFileCopies; }
            set { nFileCopies = value; }

        }

        /// <summary>
        /// Holds a sheet name for callers; the Excel printing path selects the sheet by
        /// NSheetNumber instead.
        /// </summary>
        public string StSheetName

        {
            get { return stSheetName; }
            set { stSheetName = value; }

        }

        private string stSheetName;

        /// <summary>
        /// The default does nothing; CWorkbook overrides it to print StFileName.
        /// </summary>
        public virtual void PrintFile(bool bPrintEdits)
        {

        }

        public virtual void OpenFile()
        {

        }

        /// <summary>
        /// The base version returns a new empty collection, the same result CWorkbook gives after
        /// an error, so callers can treat empty as nothing to list.
        /// </summary>
        public virtual StringCollection GetSheetNames(string stFileName)
        {
            StringCollection scSheetNames = new StringCollection();
            return scSheetNames;
        }

        /// <summary>
        /// The base version returns an empty string, matching what CWorkbook.GetVersion returns
        /// when Excel can't be started.
        /// </summary>
        public virtual string GetVersion()
        {
            string stVersion = "";
            return stVersion;
        }

        //Office アプリケーション、WScript の COM タイプを取得する
        //COM を起動できない環境(Mono)では、代替アセンブリ office から ProgID と同じ名前のタイプを取得する
        public static Type GetAplcType(string stProgID)
        {
            try
            {
                return Type.GetTypeFromProgID(stProgID);
            }
            catch (NotImplementedException)
            {
                // Type.GetType returns null when no such type exists; Activator.CreateInstance
                // then throws on that null inside each caller's try block, and that block shows
                // the message.
                return Type.GetType(stProgID + ", office");
            }
        }
    }

    /// <summary>
    /// Each public call creates its own Excel instance and keeps its COM objects in the fields
    /// below while it runs. It releases them children first and quits Excel last. The fields stay
    /// set after a call only while a workbook opened by OpenFile is in use.
    /// </summary>
    public class CWorkbook : CPrinter
    {

        /// <summary>
        /// The COM type for Excel.Application, looked up again at the start of every call.
        /// </summary>
        private Type tClassType;
        private Object oExcelAplc;
        private Object oWorkBooks;
        private Object oWorkBook;
        private Object oSheets;
        private Object oVersion;

        /// <summary>
        /// Opens the file read-only in a hidden Excel and reads each worksheet's Name in order. On
        /// any error it shows the message and returns an empty collection. The finally block closes
        /// without saving and quits Excel either way.
        /// </summary>
        public override StringCollection GetSheetNames(string stFileName)
        {
            StringCollection scSheetNames = new StringCollection();
            tClassType = CPrinter.GetAplcType("Excel.Application");
            String stExcelVer;
            Object objCnt, objItem, objWsName;
            string stSheetName;

            try
            {
                oExcelAplc = Activator.CreateInstance(tClassType);
                oWorkBooks = oExcelAplc.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                oVersion = oExcelAplc.GetType().InvokeMember("Version", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                stExcelVer = oVersion.ToString();
                // Excel events are off while the file is opened and read, so the workbook's own
                // event code does not run; they are switched back on before the names are
                // returned.
                oExcelAplc.GetType().InvokeMember("EnableEvents", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { false });
                // Version "9.0" gets the 13-argument Open and every other version the 15-argument
                // one; in both calls the third argument, true, opens the workbook read-only.
                if (stExcelVer.Equals("9.0")) {
                    oWorkBook = oWorkBooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBooks, new Object[] { stFileName, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing });
                }
                else 
                {
                    oWorkBook = oWorkBooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBooks, new Object[] { stFileName, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing});
                }        
                

                // Keeps this instance hidden and not under user control, so it stays an
                // automation-only process that Quit in the finally block ends.
                oExcelAplc.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { false });
                oExcelAplc.GetType().InvokeMember("UserControl", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { false });

                oSheets = oWorkBook.GetType().InvokeMember("Worksheets", System.Reflection.BindingFlags.GetProperty, null, oWorkBook, null);
                objCnt = oSheets.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, oSheets, null);

                // Count comes back boxed as an int. Worksheet items are 1-based, so with Count 3
                // the loop asks for Item 1, 2 and 3.
                for (int i = 0; i < (int)objCnt; i++)
                {
                    objItem = oSheets.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, oSheets, new Object[] { i + 1 });
                    objWsName = objItem.GetType().InvokeMember("Name", System.Reflection.BindingFlags.GetProperty, null, objItem, null);
                    stSheetName = (string)objWsName;
                    scSheetNames.Add(stSheetName);

                    // Each sheet's wrapper is released inside the loop, so only one is held at a
                    // time.
                    if (objItem != null && Marshal.IsComObject(objItem))
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(objItem);
                    objItem = null;
                }

                oExcelAplc.GetType().InvokeMember("EnableEvents", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { true });

                return scSheetNames;
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Drops any names gathered before the error, so callers get no partial list.
                scSheetNames.Clear();
                return scSheetNames;

            }
            finally
            {
                // Releases children before parents: sheets, then the workbook after closing it
                // with SaveChanges false, then Workbooks, then Quit and release the application.
                if (oSheets != null && Marshal.IsComObject(oSheets))
                {
                    Marshal.ReleaseComObject(oSheets);
                    oSheets = null;
                }

                if (oWorkBook != null && Marshal.IsComObject(oWorkBook))
                {
                    oWorkBook.GetType().InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBook, new Object[] { false, Type.Missing, Type.Missing });
                    Marshal.ReleaseComObject(oWorkBook);
                    oWorkBook = null;
                }

                if (oWorkBooks != null && Marshal.IsComObject(oWorkBooks))
                {
                    Marshal.ReleaseComObject(oWorkBooks);
                    oWorkBooks = null;
                }

                if (oExcelAplc != null && Marshal.IsComObject(oExcelAplc))
                {
                    // Quit is called before ReleaseComObject because the wrapper can't be used
                    // once it is released.
                    oExcelAplc.GetType().InvokeMember("Quit",System.Reflection.BindingFlags.InvokeMethod, null, oExcelAplc, null);
                    Marshal.ReleaseComObject(oExcelAplc);
                    oExcelAplc = null;
                }
            }

        }

        /// <summary>
        /// Starts a hidden Excel only to read its Version string and quits it in finally; an error
        /// gives an empty string.
        /// </summary>
        public override string GetVersion()
        {
            string stVer;

            try
            {
                tClassType = CPrinter.GetAplcType("Excel.Application");
                oExcelAplc = Activator.CreateInstance(tClassType);
                oExcelAplc.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { false });
                oVersion = oExcelAplc.GetType().InvokeMember("Version", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                stVer = oVersion.ToString();
                return stVer;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return string.Empty;
            }
            finally
            {
                if (oExcelAplc != null && Marshal.IsComObject(oExcelAplc))
                {
                    oExcelAplc.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, oExcelAplc, null);
                    Marshal.ReleaseComObject(oExcelAplc);
                    oExcelAplc = null;
                }
            }

        }
        /// <summary>
        /// Opens StFileName read-only, takes the worksheet at NSheetNumber and hands it to
        /// setPrint, then closes without saving and quits Excel. Errors are shown, not thrown, so a
        /// failed print returns normally to the caller.
        /// </summary>
        public override void PrintFile(bool bPrintEdit)
        {
            Object oSheet = null;
            tClassType = CPrinter.GetAplcType("Excel.Application");

            try
            {
                String stFileName = this.StFileName;
                int nSheetNumber = this.NSheetNumber;
                oExcelAplc = Activator.CreateInstance(tClassType);
                oWorkBooks = oExcelAplc.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                oVersion = oExcelAplc.GetType().InvokeMember("Version", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                string stExcelVer;
                stExcelVer = oVersion.ToString();
  
                // Events stay off while the file opens and prints, and are switched back on only
                // when the try block reaches its end.
                oExcelAplc.GetType().InvokeMember("EnableEvents", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { false });

                if (stExcelVer.Equals("9.0"))
                {
                    oWorkBook = oWorkBooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBooks, new Object[] { stFileName, Type.Missing, true, Type.Missing,  Type.Missing, Type.Missing,  Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing});
                }
                else
                {
                    oWorkBook = oWorkBooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBooks, new Object[] { stFileName, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing });
                }



                oSheets = oWorkBook.GetType().InvokeMember("Worksheets", System.Reflection.BindingFlags.GetProperty, null, oWorkBook, null);
                oSheet = oSheets.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, oSheets, new Object[] { nSheetNumber });

                // Passed by ref so setPrint works on the same objects. setPrint catches its own
                // errors, so a failed PrintOut still reaches the release code below.
                setPrint(ref oExcelAplc, ref oSheet, bPrintEdit);

                oExcelAplc.GetType().InvokeMember("EnableEvents", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { true });

                // The sheet wrappers are released here when printing succeeds; the finally block
                // handles them only when an exception skipped this point.
                if (oSheets != null && Marshal.IsComObject(oSheets))
                    Marshal.ReleaseComObject(oSheets);
                if (oSheet != null && Marshal.IsComObject(oSheet))
                    Marshal.ReleaseComObject(oSheet);
                oSheets = null;//解放したシートを finally で再び解放しない
                oSheet = null;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            finally
            {
               if (oSheet != null && Marshal.IsComObject(oSheet))
                {
                    Marshal.ReleaseComObject(oSheet);
                }

               if (oSheets != null && Marshal.IsComObject(oSheets))
                {
                    Marshal.ReleaseComObject(oSheets);
                }

                if (oWorkBook != null && Marshal.IsComObject(oWorkBook))
                {
                    oWorkBook.GetType().InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBook, new Object[] { false, Type.Missing, Type.Missing });
                    Marshal.ReleaseComObject(oWorkBook);
                    oWorkBook = null;
                }

                if (oWorkBooks != null && Marshal.IsComObject(oWorkBooks))
                {
                    Marshal.ReleaseComObject(oWorkBooks);
                }

                if (oExcelAplc != null && Marshal.IsComObject(oExcelAplc))
                {
                    oExcelAplc.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, oExcelAplc, null);
                    Marshal.ReleaseComObject(oExcelAplc);
                    oExcelAplc = null;
                }
            }
        }

        /// <summary>
        /// When bPrintEdit is true, Excel is shown and handed to the user, and the same flag goes
        /// to PrintOut's fourth argument, Preview, so a print preview opens before printing. When
        /// it is false, the sheet prints directly while Excel stays hidden. The number of copies
        /// comes from NFileCopies.
        /// </summary>
        public void setPrint(ref Object oExcelAplc, ref Object oSheet, bool bPrintEdit)
        {
            try {
                int nCopies = NFileCopies;

                oExcelAplc.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { bPrintEdit });
                oExcelAplc.GetType().InvokeMember("UserControl", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { bPrintEdit });

                oSheet.GetType().InvokeMember("PrintOut", System.Reflection.BindingFlags.InvokeMethod, null, oSheet, new Object[] { Type.Missing, Type.Missing, nCopies, bPrintEdit, Type.Missing, Type.Missing, Type.Missing, Type.Missing });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
    
        }

        /// <summary>
        /// OpenFile registers this as the handler for Excel's WorkbookBeforeClose, and its catch
        /// block also calls it directly with a null workbook. It releases the workbook passed in
        /// and the one held in the field, then Workbooks, then quits and releases Excel. It never
        /// changes Cancel, so the close goes ahead.
        /// </summary>
        public void WorkbookBeforeClosed(Object oWorkBook, ref bool Cancel)
        {
            if (oWorkBook != null && Marshal.IsComObject(oWorkBook))
            {
                Marshal.ReleaseComObject(oWorkBook);
                oWorkBook = null;
            }

            if (this.oWorkBook != null && Marshal.IsComObject(this.oWorkBook))
            {//引数と同じ名前のフィールド(開いたブック)の参照も解放する
                Marshal.ReleaseComObject(this.oWorkBook);
                this.oWorkBook = null;
            }

            if (oWorkBooks != null && Marshal.IsComObject(oWorkBooks))
            {
                Marshal.ReleaseComObject(oWorkBooks);
                oWorkBooks = null;
            }

            // Quit runs inside the close event, so the user closing the workbook also ends this
            // Excel instance.
            if (oExcelAplc != null && Marshal.IsComObject(oExcelAplc))
            {
                oExcelAplc.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, oExcelAplc, null);
                Marshal.ReleaseComObject(oExcelAplc);
                oExcelAplc = null;
            }
        }

        /// <summary>
        /// Opens StFileName read-only in a visible Excel left under user control and returns at
        /// once. The COM objects stay in the fields until WorkbookBeforeClosed releases them.
        /// </summary>
        public override void OpenFile()
        {
            tClassType = CPrinter.GetAplcType("Excel.Application");
            string stTempFilePath = this.StFileName;

            try
            {
                oExcelAplc = Activator.CreateInstance(tClassType);
                oWorkBooks = oExcelAplc.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                oVersion = oExcelAplc.GetType().InvokeMember("Version", System.Reflection.BindingFlags.GetProperty, null, oExcelAplc, null);
                string stExcelVer;
                stExcelVer = oVersion.ToString();

                // Uses the same version split as GetSheetNames: 13 arguments for "9.0" and 15 for
                // every other version.
                if (stExcelVer.Equals("9.0"))
                {
                    oWorkBook = oWorkBooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBooks, new Object[] { stTempFilePath, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing });
                }
                else
                {
                    oWorkBook = oWorkBooks.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oWorkBooks, new Object[] { stTempFilePath, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing });
                }

                // Finds the event, this handler and the interop delegate type by reflection. The
                // delegate type is looked up in the assembly that defines the Excel object's
                // runtime type.
                System.Reflection.EventInfo eWorkbookBeforeClose = oExcelAplc.GetType().GetEvent("WorkbookBeforeClose");
                Type thisType = typeof(CWorkbook);
                System.Reflection.MethodInfo methodWorkbookBeforeClosed = thisType.GetMethod("WorkbookBeforeClosed");
                Type delWORKBOOKBEFORECLOSE = oExcelAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Excel.AppEvents_WorkbookBeforeCloseEventHandler");
                if (eWorkbookBeforeClose != null && delWORKBOOKBEFORECLOSE != null)
                {//遅延バインディングの COM オブジェクトの型にはイベントもハンドラの型も無いので、ある時だけ登録する
                    Delegate dWORKBOOKBEFORECLOSE = System.Delegate.CreateDelegate(delWORKBOOKBEFORECLOSE, this, methodWorkbookBeforeClosed);
                    eWorkbookBeforeClose.AddEventHandler(oExcelAplc, dWORKBOOKBEFORECLOSE);
                }

                // Excel is shown and handed to the user only after the handler is hooked, so a
                // close by the user can reach WorkbookBeforeClosed.
                oExcelAplc.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { true });
                oExcelAplc.GetType().InvokeMember("UserControl", System.Reflection.BindingFlags.SetProperty, null, oExcelAplc, new Object[] { true });

            }

            catch (Exception exXlsx)
            {
                MessageBox.Show(exXlsx.Message);
                bool bCancel = false;//開けなかったブックと見えない Excel を、閉じた時と同じように解放して終了する
                WorkbookBeforeClosed(null, ref bCancel);
            }

        }
    }




    //Folder path and file path settings
    public class CFolder
    {
        /// <summary>
        /// Public fields for callers; GetFiles takes parameters with the same names and does not
        /// read these.
        /// </summary>
        public string stFolderPath;

        public int nFilePatternCode;


        /// <summary>
        /// Collects matching file paths from one folder, or from the folder and all its subfolders,
        /// then filters them by the stTempFile setting. An empty stFilePattern means one search per
        /// wildcard registered for nFilePatternCode; any other pattern is used as the only search.
        /// Errors from Directory.GetFiles, such as a missing folder, are not caught here.
        /// </summary>
        internal StringCollection GetFiles(string stFolderPath, string stFilePattern, int nFilePatternCode, bool bCheckSubFolder)
        {

            string stTempFilePath = string.Empty;
            string[] asFileNames;
            string[] asFileNamesExt;

            StringCollection stcTempFilePath = new StringCollection();
            StringCollection stcTempFilePathRtn = new StringCollection();

            if (bCheckSubFolder == true)
            {

                // For example, with the Excel code the wildcards are "*.xls*" and "*.xltx", so
                // Directory.GetFiles runs twice and the two result arrays are appended in that
                // order.
                if (stFilePattern == "")
                {
                    asFileNamesExt = CPattern.FileExtensionPattern(nFilePatternCode);
                    for (int i = 0; i < asFileNamesExt.Length; i++)
                    {
                        asFileNames = Directory.GetFiles(stFolderPath, asFileNamesExt[i], SearchOption.AllDirectories);
                        stcTempFilePath.AddRange(asFileNames);
                    }
                }
                else
                {
                    asFileNames = Directory.GetFiles(stFolderPath, stFilePattern, SearchOption.AllDirectories);
                    stcTempFilePath.AddRange(asFileNames);

                }
            }
            else
            {
                if (stFilePattern == "")
                {
                    asFileNamesExt = CPattern.FileExtensionPattern(nFilePatternCode);
                    for (int i = 0; i < asFileNamesExt.Length; i++)
                    {
                        asFileNames = Directory.GetFiles(stFolderPath, asFileNamesExt[i]);
                        stcTempFilePath.AddRange(asFileNames);
                    }
                }
                else
                {
                    asFileNames = Directory.GetFiles(stFolderPath, stFilePattern);
                    stcTempFilePath.AddRange(asFileNames);
                }
            }

            foreach (string stpath in stcTempFilePath)
            {
                // IndexOf returns -1 when the setting is not in the path, and such paths are kept.
                // A path where it starts at index 0 is kept too, and one where it appears later is
                // dropped.
                if (0 >= stpath.IndexOf(Properties.Settings.Default.stTempFile))
                {
                    stcTempFilePathRtn.Add(stpath);
                }
            }

            return stcTempFilePathRtn;
        }
    }




    //File extension and pattern settings
    public class CPattern
    {

        /// <summary>
        /// Maps a pattern code to the search wildcards used by GetFiles; only InitDictionary fills
        /// it.
        /// </summary>
        public static Dictionary<int, string[]> FilePatternCode = new Dictionary<int, string[]>();
        /// <summary>
        /// Maps a lower-case extension, dot included, to a pattern code for RecvFileCode.
        /// </summary>
        public static Dictionary<string, int> ExtPatternCode = new Dictionary<string, int>();

        /// <summary>
        /// RecvFileCode sets this as a side effect, and RecvObject reads it right after.
        /// </summary>
        private int nFileCode;

        /// <summary>
        /// Must run before any lookup. A second call throws on the first duplicate key, which is
        /// caught and shown, and both dictionaries stay as the first call filled them.
        /// </summary>
        public static void InitDictionary()
        {
            //Windows では "*.xls" が .xlsx にも一致する(3文字の拡張子)。Mono でも同じになるよう末尾に * を付ける
            string[] sExtensionXls = { "*.xls*", "*.xltx" };
            string[] sExtensionDoc = { "*.doc*" };
            string[] sExtensionPpt = { "*.ppt*" };


            try
            {
                //filetype dictionary
                FilePatternCode.Add((int)PatternCode.Excel, sExtensionXls);
                FilePatternCode.Add((int)PatternCode.Word, sExtensionDoc);
                FilePatternCode.Add((int)PatternCode.PowerPt, sExtensionPpt);


                //file extension dictonary
                ExtPatternCode.Add(".xls", (int)PatternCode.Excel);
                ExtPatternCode.Add(".xlsx", (int)PatternCode.Excel);
                ExtPatternCode.Add(".xltx", (int)PatternCode.Excel);
                // Path.GetExtension returns "" for a name with no extension, so such files count
                // as Excel workbooks.
                ExtPatternCode.Add("", (int)PatternCode.Excel);
                ExtPatternCode.Add(".doc", (int)PatternCode.Word);
                ExtPatternCode.Add(".docx", (int)PatternCode.Word);
                ExtPatternCode.Add(".ppt", (int)PatternCode.PowerPt);
                ExtPatternCode.Add(".pptx", (int)PatternCode.PowerPt);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for any code that is not registered, including
        /// every code before InitDictionary has run.
        /// </summary>
        public static string[] FileExtensionPattern(int nFilePatternCode)
        {
            string[] asFileExtension = FilePatternCode[nFilePatternCode];
            return asFileExtension;
        }

        /// <summary>
        /// For example, "Budget.XLSX" gives ".xlsx", the Excel code, and so a new CWorkbook.
        /// "macro.xlsm" is not in ExtPatternCode, so it gets -1, falls to default and returns null;
        /// callers therefore receive null for files they can't handle.
        /// </summary>
        public object RecvObject(String stFile)
        {
            nFileCode = RecvFileCode(stFile);

            switch (nFileCode)
            {
                case (int)PatternCode.Excel:
                    return new CWorkbook();
                case (int)PatternCode.Word:
                    return new cDocument();
                case (int)PatternCode.PowerPt:
                    return new CPresentation();
                default:
                    return null;
            }

        }

        public int RecvFileCode(String stFile)
        {
            String stFileExt = Path.GetExtension(stFile).ToLower();//大文字の拡張子も同じ種類
            if (!ExtPatternCode.TryGetValue(stFileExt, out nFileCode))
            {//辞書に無い拡張子(マクロ有効、バイナリなど)は印刷する種類ではない
                nFileCode = -1;
            }
            return nFileCode;
        }


    }


    //Default printer reset
    public class CSetPrinter
    {
        /// <summary>
        /// The default printer name saved by SetPrinter and restored by SetDefaultPrinterName; it
        /// stays null until SetPrinter has run.
        /// </summary>
        private string stDefaultPrinterName;

        /// <summary>
        /// A new PrintDocument starts with the system default printer, so its PrinterName gives the
        /// current default.
        /// </summary>
        PrintDocument pd = new PrintDocument();

        /// <summary>
        /// Changes the system default printer through the WScript.Network COM object. Failures are
        /// shown, not thrown, so callers can't tell whether the switch took effect.
        /// </summary>
        private void PrinterSettings(string stPrinterName)
        {
            try
            {
                Type typeWshnw = CPrinter.GetAplcType("WScript.Network");
                Object objWshnw = Activator.CreateInstance(typeWshnw);
                typeWshnw.InvokeMember("SetDefaultPrinter", System.Reflection.BindingFlags.InvokeMethod, null, objWshnw, new Object[] { stPrinterName });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        //stPrinterName: Printer name to be temporarily set (instead of default printer)
        public void SetPrinter(string stPrinterName)
        {
            try
            {
                // Saves the current default before any change, and skips the COM call when the
                // requested printer is already the default.
                stDefaultPrinterName = GetDefaultPrinterName();
                if (stPrinterName != stDefaultPrinterName)
                {
                    PrinterSettings(stPrinterName);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //Retrieve name of default printer
        public string GetDefaultPrinterName()
        {
            try
            {
                // This local shadows the field, so reading the name does not change the saved
                // default.
                String stDefaultPrinterName = pd.PrinterSettings.PrinterName;
                return stDefaultPrinterName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // On error returns the field: the name saved by the last SetPrinter, or null if
                // SetPrinter never ran.
                return stDefaultPrinterName;
            }
        }

        //Restore the saved default printer
        public void SetDefaultPrinterName(string stPrinterName)
        {
            try
            {
                // For example, SetPrinter("A") saved "B" as the default;
                // SetDefaultPrinterName("A") differs from "B", so "B" is set back. Passing the
                // saved name itself skips the switch.
                if (stPrinterName != stDefaultPrinterName)
                {
                    PrinterSettings(stDefaultPrinterName);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }

}
