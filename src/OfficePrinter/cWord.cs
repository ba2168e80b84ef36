/*
 * Drives Word through late-bound COM calls made with reflection to read a document's name, read
 * Word's version, print copies of a file, or open it for the user. Each public method creates its
 * own Word.Application from the type given by CPrinter.GetAplcType and keeps the application, its
 * Documents collection and the opened document in shared fields. The argument list for
 * Documents.Open is picked by the exact version string. GetSheetNames, GetVersion and PrintFile
 * close and release those fields in finally blocks; OpenFile leaves Word running and tries to
 * attach DocumentBeforeClose, which releases the same fields when the user closes the document.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OfficePrinter
{
    /// <summary>
    /// The fields below carry COM references between the steps of one call, so two calls running at
    /// once on the same instance would overwrite each other's application and document.
    /// </summary>
    public class cDocument : CPrinter
    {
        private System.Type tClassType;
        /// <summary>
        /// Missing.Value fills each optional COM parameter that should take Word's default while
        /// keeping the later arguments in their positions.
        /// </summary>
        private object oMissing = System.Reflection.Missing.Value;
        /// <summary>
        /// Boxed true and false, reused as argument values in the InvokeMember arrays.
        /// </summary>
        private object oTr = true;
        private object oFa = false;
        /// <summary>
        /// The application, its Documents collection and the opened document are set by each method
        /// and released and nulled in document, collection, application order.
        /// </summary>
        private object oWordAplc;
        private object oDocuments;
        private object oWordDoc;
        /// <summary>
        /// Word's Version property; its string form, such as "14.0", selects the Open argument
        /// list.
        /// </summary>
        private object oVersion;

        /// <summary>
        /// Opens stFileName in a hidden Word instance and returns a collection whose one entry is
        /// the document's Name, e.g. "report.docx" for a file at C:\docs\report.docx. Any exception
        /// is shown in a message box and an empty collection is returned instead of being thrown.
        /// </summary>
        public override StringCollection GetSheetNames(string stFileName)
        {
            // Set outside the try block, so an exception raised here reaches the caller without
            // the message box or the cleanup below.
            this.tClassType = CPrinter.GetAplcType("Word.Application");
            StringCollection scSheetNames = new StringCollection();
            try
            {
                // A new Word instance per call; nothing is shared with instances started by other
                // methods.
                this.oWordAplc = Activator.CreateInstance(this.tClassType);
                // Visible false keeps this instance off screen while only the name is read.
                this.oWordAplc.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                {
                    false
                });
                // Documents is kept in a field so the finally block can release its own COM
                // reference.
                this.oDocuments = this.oWordAplc.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, this.oWordAplc, null);
                this.oVersion = this.oWordAplc.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, this.oWordAplc, null);
                // ToString on the boxed Version gives strings such as "12.0" that the cases below
                // match exactly; a value such as "15.0" falls to the default case.
                string stVersion = this.oVersion.ToString();
                switch (stVersion)
                {
                    case "14.0":
                        // Third argument true opens the document read-only and the twelfth true is
                        // Open's Visible parameter; every other position takes Word's default
                        // through Missing.
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            stFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        break;
                    case "12.0":
                        // Same 16 arguments as the 14.0 branch.
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            stFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        break;
                    case "11.0":
                        // Same 16 arguments as the 14.0 branch.
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            stFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        break;
                    case "10.0":
                        // Same read-only and Visible values in a 15-element array, one trailing
                        // Missing fewer than the branches above.
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[15]
                        {
                            stFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        break;
                    case "9.0":
                        // Twelve arguments, with the twelfth left as Missing rather than true, so
                        // Visible takes Word's default for this version.
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[12]
                        {
                            stFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        break;
                    // Unrecognized versions only show a message and do not set oWordDoc; while it
                    // is null, the Name read below throws and the catch returns an empty
                    // collection.
                    default:
                        MessageBox.Show("対象バージョン(2007/2003/2002/2000）以外のバージョンです");
                        break;
                }
                // Name is read before the finally block closes the document; the resulting string
                // stays usable after the COM objects are released.
                object oDocName = this.oWordDoc.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, this.oWordDoc, null);
                string stDocName = (string)oDocName;
                scSheetNames.Add(stDocName);
                return scSheetNames;
            }
            catch (Exception ex)
            {
                // Any error from the COM calls is shown and swallowed, and Clear guarantees the
                // caller gets an empty collection.
                MessageBox.Show(ex.Message);
                scSheetNames.Clear();
                return scSheetNames;
            }
            finally
            {
                // Runs on success and on failure: Close with SaveChanges false discards any
                // changes, ReleaseComObject drops the runtime wrapper's reference, and nulling the
                // field keeps later checks from touching a released object.
                if (this.oWordDoc != null && Marshal.IsComObject(this.oWordDoc))
                {
                    this.oWordDoc.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, this.oWordDoc, new object[3]
                    {
                        this.oFa,
                        this.oMissing,
                        this.oMissing
                    });
                    Marshal.ReleaseComObject(this.oWordDoc);
                    this.oWordDoc = null;
                }
                // The Documents collection holds its own COM reference and is released before Word
                // is asked to quit.
                if (this.oDocuments != null && Marshal.IsComObject(this.oDocuments))
                {
                    Marshal.ReleaseComObject(this.oDocuments);
                    this.oDocuments = null;
                }
                if (this.oWordAplc != null && Marshal.IsComObject(this.oWordAplc))
                {
                    // Quit with SaveChanges false asks the Word instance started above to exit
                    // without saving, so it does not stay running hidden.
                    this.oWordAplc.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.oWordAplc, new object[3]
                    {
                        this.oFa,
                        this.oMissing,
                        this.oMissing
                    });
                    Marshal.ReleaseComObject(this.oWordAplc);
                    this.oWordAplc = null;
                }
            }
        }

        /// <summary>
        /// Starts a hidden Word instance only to read Application.Version, e.g. "14.0", then quits
        /// it in the finally block; on any exception it shows the message and returns string.Empty.
        /// </summary>
        public override string GetVersion()
        {
            try
            {
                // Unlike GetSheetNames, the type lookup sits inside the try, so its failures are
                // also shown and turned into an empty string.
                this.tClassType = CPrinter.GetAplcType("Word.Application");
                this.oWordAplc = Activator.CreateInstance(this.tClassType);
                this.oWordAplc.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                {
                    false
                });
                this.oVersion = this.oWordAplc.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, this.oWordAplc, null);
                // The string is produced before the finally block quits Word and releases the
                // application object.
                return this.oVersion.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return string.Empty;
            }
            finally
            {
                if (this.oWordAplc != null && Marshal.IsComObject(this.oWordAplc))
                {
                    this.oWordAplc.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.oWordAplc, new object[3]
                    {
                        this.oFa,
                        this.oMissing,
                        this.oMissing
                    });
                    Marshal.ReleaseComObject(this.oWordAplc);
                    this.oWordAplc = null;
                }
            }
        }

        /// <summary>
        /// Opens StFileName in a visible Word instance, sets print preview from bPrintEdit, turns
        /// off background printing and prints NFileCopies copies through SetPrint. There is no
        /// catch, so exceptions not handled inside SetPrint reach the caller after the finally
        /// block has cleaned up.
        /// </summary>
        public override void PrintFile(bool bPrintEdit)
        {
            try
            {
                this.tClassType = CPrinter.GetAplcType("Word.Application");
                int nSheetNumber = this.NSheetNumber;
                // For any other NSheetNumber nothing is opened, but the finally block still runs
                // and closes whatever Word objects the fields already hold, such as those left by
                // an earlier OpenFile on this instance.
                if (nSheetNumber == 1)
                {
                    this.oWordAplc = Activator.CreateInstance(this.tClassType);
                    // Visible true here, unlike GetSheetNames, so a print preview switched on
                    // below is shown on screen.
                    this.oWordAplc.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                    {
                        true
                    });
                    this.oDocuments = this.oWordAplc.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, this.oWordAplc, null);
                    this.oVersion = this.oWordAplc.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, this.oWordAplc, null);
                    string stVersion = this.oVersion.ToString();
                    switch (stVersion)
                    {
                        case "14.0":
                            // Same Open arguments as in GetSheetNames: read-only and Visible true,
                            // everything else Missing.
                            this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                            {
                                this.StFileName,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing
                            });
                            break;
                        case "12.0":
                            this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                            {
                                this.StFileName,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing
                            });
                            break;
                        case "11.0":
                            this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                            {
                                this.StFileName,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing
                            });
                            break;
                        case "10.0":
                            this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[15]
                            {
                                this.StFileName,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing
                            });
                            break;
                        case "9.0":
                            this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[12]
                            {
                                this.StFileName,
                                this.oMissing,
                                this.oTr,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing,
                                this.oMissing
                            });
                            break;
                        // For unrecognized versions oWordDoc is not set; while it is null, the
                        // PrintOut call inside SetPrint fails within its own catch and the finally
                        // block still quits Word.
                        default:
                            MessageBox.Show("対象バージョン(2007/2003/2002/2000）以外のバージョンです");
                            break;
                    }
                    // Application.PrintPreview switches Word's print preview on when bPrintEdit is
                    // true and off when it is false.
                    this.oWordAplc.GetType().InvokeMember("PrintPreview", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                    {
                        bPrintEdit
                    });
                    // With background printing off, PrintOut returns only after Word has spooled
                    // the job, which matters because the finally block closes the document and
                    // quits Word right after SetPrint.
                    object oOptions = this.oWordAplc.GetType().InvokeMember("Options", BindingFlags.GetProperty, null, this.oWordAplc, null);
                    oOptions.GetType().InvokeMember("PrintBackground", BindingFlags.SetProperty, null, oOptions, new object[1]
                    {
                        false
                    });
                    // oWordDoc is passed by reference but SetPrint does not replace it, so the
                    // finally block still sees and closes the same document.
                    this.SetPrint(ref this.oWordDoc);
                }
            }
            finally
            {
                // Runs after printing or after an exception, in the same document, collection,
                // application order as GetSheetNames.
                if (this.oWordDoc != null && Marshal.IsComObject(this.oWordDoc))
                {
                    this.oWordDoc.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, this.oWordDoc, new object[3]
                    {
                        this.oFa,
                        this.oMissing,
                        this.oMissing
                    });
                    Marshal.ReleaseComObject(this.oWordDoc);
                    this.oWordDoc = null;
                }
                if (this.oDocuments != null && Marshal.IsComObject(this.oDocuments))
                {
                    Marshal.ReleaseComObject(this.oDocuments);
                    this.oDocuments = null;
                }
                if (this.oWordAplc != null && Marshal.IsComObject(this.oWordAplc))
                {
                    this.oWordAplc.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.oWordAplc, new object[3]
                    {
                        this.oFa,
                        this.oMissing,
                        this.oMissing
                    });
                    Marshal.ReleaseComObject(this.oWordAplc);
                    this.oWordAplc = null;
                }
            }
        }

        /// <summary>
        /// Calls Document.PrintOut with every argument left as Missing except the eighth, Copies,
        /// which takes NFileCopies; e.g. NFileCopies 3 prints three copies with Word's defaults for
        /// range and printer. Exceptions are shown in a message box and not rethrown, so PrintFile
        /// always goes on to its cleanup.
        /// </summary>
        private void SetPrint(ref object oWordDoc)
        {
            try
            {
                oWordDoc.GetType().InvokeMember("PrintOut", BindingFlags.InvokeMethod, null, oWordDoc, new object[18]
                {
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.NFileCopies,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Has the shape of Word's DocumentBeforeClose event (document, ref cancel) so OpenFile can
        /// bind it with Delegate.CreateDelegate. It releases the closing document's wrapper and the
        /// Documents collection, then quits Word without saving; bCancel is left unchanged, so the
        /// close goes ahead.
        /// </summary>
        public void DocumentBeforeClose(object oDocument, ref bool bCancel)
        {
            if (oDocument != null && Marshal.IsComObject(oDocument))
            {
                Marshal.ReleaseComObject(oDocument);
                // Only the parameter is cleared; the oWordDoc field keeps its own reference.
                oDocument = null;
            }
            if (this.oDocuments != null && Marshal.IsComObject(this.oDocuments))
            {
                Marshal.ReleaseComObject(this.oDocuments);
                this.oDocuments = null;
            }
            // Returns early when no application is held, e.g. when an earlier call already quit
            // and cleared it.
            if (this.oWordAplc == null || !Marshal.IsComObject(this.oWordAplc))
                return;
            this.oWordAplc.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.oWordAplc, new object[3]
            {
        this.oFa,
        this.oMissing,
        this.oMissing
            });
            Marshal.ReleaseComObject(this.oWordAplc);
            this.oWordAplc = null;
        }

        /// <summary>
        /// Opens StFileName in a visible Word instance and leaves it running for the user, keeping
        /// the application, Documents and document in the fields. It also tries to attach
        /// DocumentBeforeClose so those references get released when the user closes the document.
        /// </summary>
        public override void OpenFile()
        {
            // Outside the try block, so a failure in the type lookup reaches the caller without
            // the message box.
            this.tClassType = CPrinter.GetAplcType("Word.Application");
            try
            {
                this.oWordAplc = Activator.CreateInstance(this.tClassType);
                // Looked up once before the version switch; when GetEvent returns null, no branch
                // attaches a handler.
                EventInfo eventInfo = this.oWordAplc.GetType().GetEvent("DocumentBeforeClose");
                System.Type type = typeof(cDocument);
                // Found by name with GetMethod(string), which sees only public methods, so
                // DocumentBeforeClose must stay public for this lookup to succeed.
                MethodInfo method = type.GetMethod(nameof(DocumentBeforeClose));
                this.oWordAplc.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                {
                    true
                });
                this.oDocuments = this.oWordAplc.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, this.oWordAplc, null);
                this.oVersion = this.oWordAplc.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, this.oWordAplc, null);
                string stVersion = this.oVersion.ToString();
                switch (stVersion)
                {
                    case "14.0":
                        // Same read-only and Visible arguments as the other methods, but this
                        // document is not closed here.
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            this.StFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        // The delegate type is looked up by name in the assembly that defines the
                        // application object's runtime type; versions 11.0 to 14.0 use the
                        // ApplicationEvents4 handler, 10.0 uses ApplicationEvents3 and 9.0 uses
                        // ApplicationEvents2.
                        System.Type typeHandler14 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && typeHandler14 != null)
                        {//遅延バインディングの COM オブジェクトの型にはイベントもハンドラの型も無いので、ある時だけ登録する
                            // CreateDelegate throws if DocumentBeforeClose's signature does not
                            // fit the handler type, and that exception lands in the catch below.
                            Delegate dHandler14 = Delegate.CreateDelegate(typeHandler14, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, dHandler14);
                        }
                        break;
                    case "12.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            this.StFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        System.Type typeHandler12 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && typeHandler12 != null)
                        {
                            Delegate dHandler12 = Delegate.CreateDelegate(typeHandler12, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, dHandler12);
                        }
                        break;
                    case "11.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            this.StFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        System.Type typeHandler11 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && typeHandler11 != null)
                        {
                            Delegate dHandler11 = Delegate.CreateDelegate(typeHandler11, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, dHandler11);
                        }
                        break;
                    case "10.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[15]
                        {
                            this.StFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        // Version 10.0 looks up the ApplicationEvents3 handler type instead.
                        System.Type typeHandler10 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents3_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && typeHandler10 != null)
                        {
                            Delegate dHandler10 = Delegate.CreateDelegate(typeHandler10, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, dHandler10);
                        }
                        break;
                    case "9.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[12]
                        {
                            this.StFileName,
                            this.oMissing,
                            this.oTr,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing,
                            this.oMissing
                        });
                        // Version 9.0 uses the ApplicationEvents2 handler type with the
                        // 12-argument Open, whose Visible stays Missing.
                        System.Type typeHandler9 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents2_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && typeHandler9 != null)
                        {
                            Delegate dHandler9 = Delegate.CreateDelegate(typeHandler9, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, dHandler9);
                        }
                        break;
                    default:
                        // No document is opened and no handler is attached, but Word stays running
                        // and visible with the application and Documents fields still set.
                        MessageBox.Show("対象バージョン(2007/2003/2002/2000）以外のバージョンです");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Objects created before the failure stay in the fields and an already started
                // Word instance keeps running; this catch only shows the message.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
