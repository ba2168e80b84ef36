using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OfficePrinter
{
    public class cDocument : CPrinter
    {
        private System.Type tClassType;
        private object oMissing = System.Reflection.Missing.Value;
        private object oTr = true;
        private object oFa = false;
        private object oWordAplc;
        private object oDocuments;
        private object oWordDoc;
        private object oVersion;

        public override StringCollection GetSheetNames(string stFileName)
        {
            this.tClassType = CPrinter.GetAplcType("Word.Application");
            StringCollection stringCollection = new StringCollection();
            try
            {
                object objectValue = stFileName;
                this.oWordAplc = Activator.CreateInstance(this.tClassType);
                this.oWordAplc.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                {
                    false
                });
                this.oDocuments = this.oWordAplc.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, this.oWordAplc, null);
                this.oVersion = this.oWordAplc.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, this.oWordAplc, null);
                string stVersion = this.oVersion.ToString();
                switch (stVersion)
                {
                    case "14.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            objectValue,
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
                            objectValue,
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
                            objectValue,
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
                            objectValue,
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
                            objectValue,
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
                    default:
                        MessageBox.Show("対象バージョン(2007/2003/2002/2000）以外のバージョンです");
                        break;
                }
                object objectValue1 = this.oWordDoc.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, this.oWordDoc, null);
                string str = (string)objectValue1;
                stringCollection.Add(str);
                return stringCollection;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                stringCollection.Clear();
                return stringCollection;
            }
            finally
            {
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

        public override string GetVersion()
        {
            try
            {
                this.tClassType = CPrinter.GetAplcType("Word.Application");
                this.oWordAplc = Activator.CreateInstance(this.tClassType);
                this.oWordAplc.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                {
                    false
                });
                this.oVersion = this.oWordAplc.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, this.oWordAplc, null);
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

        public override void PrintFile(bool bPrintEdit)
        {
            try
            {
                this.tClassType = CPrinter.GetAplcType("Word.Application");
                int NSheetNumber = this.NSheetNumber;
                object objectValue = this.StFileName;
                if (NSheetNumber == 1)
                {
                    this.oWordAplc = Activator.CreateInstance(this.tClassType);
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
                            this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                            {
                                objectValue,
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
                                objectValue,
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
                                objectValue,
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
                                objectValue,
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
                                objectValue,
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
                        default:
                            MessageBox.Show("対象バージョン(2007/2003/2002/2000）以外のバージョンです");
                            break;
                    }
                    this.oWordAplc.GetType().InvokeMember("PrintPreview", BindingFlags.SetProperty, null, this.oWordAplc, new object[1]
                    {
                        bPrintEdit
                    });
                    object objectValue1 = this.oWordAplc.GetType().InvokeMember("Options", BindingFlags.GetProperty, null, this.oWordAplc, null);
                    objectValue1.GetType().InvokeMember("PrintBackground", BindingFlags.SetProperty, null, objectValue1, new object[1]
                    {
                        false
                    });
                    this.SetPrint(ref this.oWordDoc);
                }
            }
            finally
            {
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

        private void SetPrint(ref object oWordDoc)
        {
            try
            {
                object objectValue = this.NFileCopies;
                oWordDoc.GetType().InvokeMember("PrintOut", BindingFlags.InvokeMethod, null, oWordDoc, new object[18]
                {
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    this.oMissing,
                    objectValue,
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

        public void DocumentBeforeClose(object oDocument, ref bool bCancel)
        {
            if (oDocument != null && Marshal.IsComObject(oDocument))
            {
                Marshal.ReleaseComObject(oDocument);
                oDocument = null;
            }
            if (this.oDocuments != null && Marshal.IsComObject(this.oDocuments))
            {
                Marshal.ReleaseComObject(this.oDocuments);
                this.oDocuments = null;
            }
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

        public override void OpenFile()
        {
            this.tClassType = CPrinter.GetAplcType("Word.Application");
            object objectValue = this.StFileName;
            try
            {
                this.oWordAplc = Activator.CreateInstance(this.tClassType);
                EventInfo eventInfo = this.oWordAplc.GetType().GetEvent("DocumentBeforeClose");
                System.Type type = typeof(cDocument);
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
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            objectValue,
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
                        System.Type type1 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && type1 != null)
                        {//遅延バインディングの COM オブジェクトの型にはイベントもハンドラの型も無いので、ある時だけ登録する
                            Delegate d1 = Delegate.CreateDelegate(type1, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, d1);
                        }
                        break;
                    case "12.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            objectValue,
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
                        System.Type type2 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && type2 != null)
                        {
                            Delegate d2 = Delegate.CreateDelegate(type2, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, d2);
                        }
                        break;
                    case "11.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[16]
                        {
                            objectValue,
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
                        System.Type type3 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && type3 != null)
                        {
                            Delegate d3 = Delegate.CreateDelegate(type3, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, d3);
                        }
                        break;
                    case "10.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[15]
                        {
                            objectValue,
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
                        System.Type type4 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents3_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && type4 != null)
                        {
                            Delegate d4 = Delegate.CreateDelegate(type4, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, d4);
                        }
                        break;
                    case "9.0":
                        this.oWordDoc = this.oDocuments.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.oDocuments, new object[12]
                        {
                            objectValue,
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
                        System.Type type5 = this.oWordAplc.GetType().Assembly.GetType("Microsoft.Office.Interop.Word.ApplicationEvents2_DocumentBeforeCloseEventHandler");
                        if (eventInfo != null && type5 != null)
                        {
                            Delegate d5 = Delegate.CreateDelegate(type5, this, method);
                            eventInfo.AddEventHandler(this.oWordAplc, d5);
                        }
                        break;
                    default:
                        MessageBox.Show("対象バージョン(2007/2003/2002/2000）以外のバージョンです");
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
