/*
 * Drives PowerPoint through late-bound COM calls, using Type.InvokeMember on an object built from
 * the "PowerPoint.Application" type, to read a presentation's name, read the application version,
 * print a presentation or open it visibly for the user. Each public method creates its own
 * application instance and stores it in the shared fields oPwPtAplc, oPresentations and
 * oPresentation, so two calls running at once on one instance would overwrite each other's
 * references. GetSheetNames, GetVersion and PrintFile tear everything down in their finally blocks
 * in a fixed order: close the presentation, release its wrappers, then Quit and release the
 * application. OpenFile instead leaves the application running, and when the close event can be
 * found by reflection, shutdown is left to PresentationClose.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

using Microsoft.Office.Core;


namespace OfficePrinter
{ 
    //パワーポイントクラス
    public class CPresentation : CPrinter
    {
        //パワーポイントのタイプインフォメーション
        private System.Type tClassType        = null;
        //パワーポイントアプリケーションクラス
        private Object oPwPtAplc              = null;

        //パワーポイントコレクションのオブジェクトダイナミック
        private Object oPresentations         = null;

        //プレゼンテーションのオブジェクトダイナミック
        private Object oPresentation          = null;

        //オフィスバージョンのオブジェクトダイナミック
        private Object oVersion               = null;

//<summary>
//GetSheetNamesメソッドのオーバーライド
//<param name="stFileName">プレゼンテーションのファイル名を指定する</param>
//<returns>プレゼンテーション名称のリスト</returns>
//</summary>
        public override StringCollection GetSheetNames( string stFileName )
        {
             // Holds at most one entry, the presentation's Name; the caller gets an empty
             // collection when anything in the try block throws.
             StringCollection stsReturn = new StringCollection();
        
            // GetAplcType and CreateInstance sit inside this try, so their failures are also
            // reported by message box. Presentations.Open takes FileName, ReadOnly, Untitled and
            // WithWindow in that order, so the file opens read-only, titled and with no window.
            try
            {
                //パワーポイントのタイプを生成する
                tClassType = CPrinter.GetAplcType("PowerPoint.Application");

                // アプリケーションプロセスを生成
                oPwPtAplc = System.Activator.CreateInstance(tClassType);

                //パワーポイントのプレゼンテーションを取得する
                oPresentations = oPwPtAplc.GetType().InvokeMember( 
                                                               "Presentations",
                                                                 System.Reflection.BindingFlags.GetProperty, 
                                                                 null,
                                                                 oPwPtAplc,
                                                                 null);

                //Version情報を取得する
                oVersion = oPwPtAplc.GetType().InvokeMember("Version", 
                                                               System.Reflection.BindingFlags.GetProperty, 
                                                               null, 
                                                               oPwPtAplc, 
                                                               null);
                //OfficeのバージョンはVersionから判定できる
                // Office2000 9.0
                // OfficeXP   10.0
                // Office2003 11.0
                // Office2007 12.0
                // Office2010 14.0
                string stVersion = oVersion.ToString();

               //パワーポイントを不可視にする
               try
            　　{
                   // Hiding the window is best-effort: a failure here is swallowed so the read
                   // still goes on. Visible takes an MsoTriState rather than a bool, hence
                   // msoFalse.
                   oPwPtAplc.GetType().InvokeMember("Visible", 
                                               System.Reflection.BindingFlags.SetProperty,
                                               null, 
                                               oPwPtAplc, 
                                               new object[] { Microsoft.Office.Core.MsoTriState.msoFalse });
               }
               catch
               {} //エラーは無視する

               //プレゼンテーションを開く
               oPresentation = oPresentations.GetType().InvokeMember("Open",
                                                              System.Reflection.BindingFlags.InvokeMethod,
   												              null,
															  oPresentations,
                                                              new object[] { stFileName, 
                                                                             Microsoft.Office.Core.MsoTriState.msoTrue,
                                                                             Microsoft.Office.Core.MsoTriState.msoFalse,
                                                                             Microsoft.Office.Core.MsoTriState.msoFalse });

               //プレゼンテーションの名前を取得する
               Object oPresentationName = oPresentation.GetType().InvokeMember("Name",
                                                                System.Reflection.BindingFlags.GetProperty,
                                                                null,
															    oPresentation,
																null);
               // Name is the file name without its folder, so a path ending in deck.pptx yields
               // "deck.pptx". If the property returned anything other than a string, the cast
               // would throw and the catch would empty the list.
               string stPresentationName = (string)oPresentationName;

               //プレゼンテーション名を追加
               stsReturn.Add( stPresentationName );
            }
            catch( Exception e )
            {
                
                //例外メッセージボックス表示
                MessageBox.Show( e.Message );
            
                //空にして返す
                stsReturn.Clear();
            
        	}
            finally
            {
                //プレゼンテーションを終了する
                if( oPresentation != null && Marshal.IsComObject(oPresentation) )
                {
                    //プレゼンテーションを終了する
                    oPresentation.GetType().InvokeMember("Close",
                                                         System.Reflection.BindingFlags.InvokeMethod,
                                                         null,
                                                         oPresentation,
                                                         null);
                    
                    // Close must run before ReleaseComObject, because a released wrapper can no
                    // longer forward calls. The null and IsComObject checks turn this block into a
                    // no-op when Open never returned.
                    Marshal.ReleaseComObject( oPresentation );
                    // Nulling the field keeps a later call from touching a released wrapper, which
                    // would raise InvalidComObjectException.
                    oPresentation = null;
                }

                //プレゼンテーションオブジェクトを破棄する
                if( oPresentations != null && Marshal.IsComObject(oPresentations) )
                {
                    // The collection has no document of its own to close here, so it is only
                    // released.
                    Marshal.ReleaseComObject( oPresentations );
                    oPresentations = null;
                }


                //パワーポイントアプリケーションプロセスを開放する
                if( oPwPtAplc != null && Marshal.IsComObject(oPwPtAplc) )
                {
                    //最後に明示的にパワーポイントを終了する
                    oPwPtAplc.GetType().InvokeMember(
                                                     "Quit",
                                                     System.Reflection.BindingFlags.InvokeMethod,
                                                     null,
                                                     oPwPtAplc,
                                                     null);

                    // Quit is sent before the wrapper is released, because after release there is
                    // no reference left through which to send it.
                    Marshal.ReleaseComObject( oPwPtAplc );
                    oPwPtAplc = null;
                }
            }
    	
            // Reached only after finally has run, so the PowerPoint instance has already been shut
            // down when the caller reads the list.
            return stsReturn;
        }

//<summary>
//GetVersionメソッドのオーバーライド
//<returns>プレゼンテーションバージョン</returns>
//</summary>
        public override string GetVersion( )
        {
            // Only the Application object is needed, so no presentation is opened and the finally
            // block has just the application to shut down.
            try
            {
                //パワーポイントのタイプを生成する
                tClassType = CPrinter.GetAplcType("PowerPoint.Application");

                // パワーポイントアプリケーションプロセスを生成
                oPwPtAplc = System.Activator.CreateInstance(tClassType);

               //パワーポイントを不可視にする
               try
            　　{
                   // Visibility is set before Version is read. A failure to set it is ignored so
                   // the version can still be returned.
                   oPwPtAplc.GetType().InvokeMember("Visible", 
                                               System.Reflection.BindingFlags.SetProperty,
                                               null, 
                                               oPwPtAplc, 
                                               new object[] { Microsoft.Office.Core.MsoTriState.msoFalse });
               }
               catch
               {} //エラーは無視する


               //Version情報を取得する
               oVersion = oPwPtAplc.GetType().InvokeMember("Version", 
                                                               System.Reflection.BindingFlags.GetProperty, 
                                                               null, 
                                                               oPwPtAplc, 
                                                               null);
               //OfficeのバージョンはVersionから判定できる
               // Office2000 9.0
               // OfficeXP   10.0
               // Office2003 11.0
               // Office2007 12.0
               // Office2010 14.0
               string stVersion = oVersion.ToString();

               // The version is already copied into a managed string before finally sends Quit and
               // releases the application, so the shutdown cannot change what is returned.
               return stVersion;
            }
            catch( Exception e )
            {
                
                //例外メッセージボックス表示
                MessageBox.Show( e.Message );
            
                //空にして返す
                return string.Empty;    
        	}
            finally
            {
                //パワーポイントアプリケーションプロセスを開放する
                if( oPwPtAplc != null && Marshal.IsComObject(oPwPtAplc) )
                {
                    //最後に明示的にパワーポイントを終了する
                    oPwPtAplc.GetType().InvokeMember(
                                                     "Quit",
                                                     System.Reflection.BindingFlags.InvokeMethod,
                                                     null,
                                                     oPwPtAplc,
                                                     null);

                    // Runs on both paths; on failure the caller receives string.Empty after the
                    // message box has been dismissed.
                    Marshal.ReleaseComObject( oPwPtAplc );
                    oPwPtAplc = null;
                }
            }
        }

//<summary>
//PrintFileメソッドのオーバーライド
//<param name="bPrintEdit">プレゼンテーション印刷指定</param>
//</summary>
        public override void PrintFile( bool bPrintEdit )
        {
            //パワーポイントのタイプを生成する
            tClassType = CPrinter.GetAplcType("PowerPoint.Application");

            //パワーポイントオブジェクト
            Object oPresentationSlides = null;

            //パワーポイントの印刷オプション
            Object oPresentationPrintOptions = null;

            // StFileName and NFileCopies come from the CPrinter base and must be set before this
            // call. GetAplcType was called above, outside this try, so an exception from it is not
            // caught here and shows no message box.
            try
            {
                //ファイル名称
                string stFile = StFileName;
                    
                //複写部数
                int nCopy = NFileCopies;

                // パワーポイントアプリケーションプロセスを生成
                oPwPtAplc = System.Activator.CreateInstance(tClassType);

                //パワーポイントのプレゼンテーションを取得する
                oPresentations = oPwPtAplc.GetType().InvokeMember( 
                                                               "Presentations",
                                                                 System.Reflection.BindingFlags.GetProperty, 
                                                                 null,
                                                                 oPwPtAplc,
                                                                 null);

                //Version情報を取得する
                oVersion = oPwPtAplc.GetType().InvokeMember("Version", 
                                                               System.Reflection.BindingFlags.GetProperty, 
                                                               null, 
                                                               oPwPtAplc, 
                                                               null);
                //OfficeのバージョンはVersionから判定できる
                // Office2000 9.0
                // OfficeXP   10.0
                // Office2003 11.0
                // Office2007 12.0
                // Office2010 14.0
                string stVersion = (string)oVersion;

                //パワーポイントを不可視にする
                try
            　　{
                   // As in the other methods, a failure to hide the window does not stop the
                   // print.
                   oPwPtAplc.GetType().InvokeMember("Visible", 
                                                    System.Reflection.BindingFlags.SetProperty,
                                                    null, 
                                                    oPwPtAplc, 
                                                    new object[] { Microsoft.Office.Core.MsoTriState.msoFalse });
               }
               catch
               {} //エラーは無視する


                //プレゼンテーションを開く
                oPresentation = oPresentations.GetType().InvokeMember("Open",
                                                                        System.Reflection.BindingFlags.InvokeMethod,
   												                       null,
															           oPresentations,
                                                                       new object[] { stFile, 
                                                                                      Microsoft.Office.Core.MsoTriState.msoTrue,
                                                                                      Microsoft.Office.Core.MsoTriState.msoFalse,
                                                                                      Microsoft.Office.Core.MsoTriState.msoFalse } );

                //プレゼンテーションのスライドを取得する
                oPresentationSlides = oPresentation.GetType().InvokeMember("Slides",
                                                                System.Reflection.BindingFlags.GetProperty,
                                                                null,
															    oPresentation,
                                                                null);

                // スライド枚数をカウントする
                Object oPresentationCount = oPresentationSlides.GetType().InvokeMember("Count",
                                                                                       System.Reflection.BindingFlags.GetProperty,
                                                                                       null,
                                                                                       oPresentationSlides,
                                                                                       null);

                // Slides.Count comes back boxed, and unboxing it gives the last slide number for
                // PrintOut. For example, 12 slides give the range 1 to 12. An empty presentation
                // gives 0, and that value is passed on as it is.
                int nPresentationCount = (int)oPresentationCount;
                
                // 印刷オプションを取得する
                oPresentationPrintOptions = oPresentation.GetType().InvokeMember("PrintOptions",
                                                                                 System.Reflection.BindingFlags.GetProperty,
                                                                                 null,
                                                                  			     oPresentation,
                                                                                 null);

                
                // With PrintInBackground off, PrintOut returns only after PowerPoint has spooled
                // the job, so the Close and Quit in finally do not cut it short. PrintOut then
                // takes From, To, PrintToFile, Copies and Collate in that order. With 12 slides
                // and NFileCopies of 3, slides 1 to 12 go to the printer three times, uncollated,
                // rather than to a file.
                oPresentationPrintOptions.GetType().InvokeMember("PrintInBackground",
                                                               System.Reflection.BindingFlags.SetProperty,
                                                               null,
                                                               oPresentationPrintOptions,
                                                               new object[] { Microsoft.Office.Core.MsoTriState.msoFalse });


                //印刷を実行
                oPresentation.GetType().InvokeMember("PrintOut",
                                                       System.Reflection.BindingFlags.InvokeMethod,
                                                       null,
                                                       oPresentation,
                                                       new object[]{ 1, nPresentationCount, "", nCopy, Microsoft.Office.Core.MsoTriState.msoFalse });
			}
	            catch( Exception e )
            {
                
                //例外メッセージボックス表示
                MessageBox.Show( e.Message );
        	}
            finally
            {
                //プレゼンテーションを終了する
                if( oPresentation != null && Marshal.IsComObject(oPresentation) )
                {
                    //プレゼンテーションを終了する
                    oPresentation.GetType().InvokeMember("Close",
                                                         System.Reflection.BindingFlags.InvokeMethod,
                                                         null,
                                                         oPresentation,
                                                         null);
                    
                    // The presentation is closed before the Slides and PrintOptions wrappers are
                    // released; those wrappers are only references into it.
                    Marshal.ReleaseComObject( oPresentation );
                    oPresentation = null;
                }

                // Slides and PrintOptions are locals of this method, so they are released here and
                // not in the shared fields. Either may still be null if the try block failed
                // before fetching it.
                if( oPresentationSlides != null && Marshal.IsComObject(oPresentationSlides) )
                {
                    Marshal.ReleaseComObject( oPresentationSlides );
                    oPresentationSlides = null;
                }

                //プレゼンテーションオブジェクトを破棄する
                if( oPresentations != null && Marshal.IsComObject(oPresentations) )
                {
                    // Released after the presentation opened from it, matching the order used in
                    // the other methods.
                    Marshal.ReleaseComObject( oPresentations );
                    oPresentations = null;
                }

                // The print options wrapper is released before Quit, so every child reference is
                // dropped while the application is still running.
                if( oPresentationPrintOptions != null && Marshal.IsComObject(oPresentationPrintOptions) )
                {
                    Marshal.ReleaseComObject( oPresentationPrintOptions );
                    oPresentationPrintOptions = null;
                }

                //パワーポイントアプリケーションプロセスを開放する
                if( oPwPtAplc != null && Marshal.IsComObject(oPwPtAplc) )
                {
                    //最後に明示的にパワーポイントを終了する
                    oPwPtAplc.GetType().InvokeMember(
                                                     "Quit",
                                                     System.Reflection.BindingFlags.InvokeMethod,
                                                     null,
                                                     oPwPtAplc,
                                                     null);

                    // Quit is the last COM call. An exception from it, or from Close above, is not
                    // caught anywhere in this finally and leaves the method.
                    Marshal.ReleaseComObject( oPwPtAplc );
                    oPwPtAplc = null;
                }
            }
        }

//<summary>
//PresentationCloseイベントハンドラ
//<param name="oPresentation">閉じられたプレゼンテーション</param>
//</summary>
        public void PresentationClose( object oPresentation )
        {
            //プレゼンテーションオブジェクトを破棄する
            if( oPresentation != null && Marshal.IsComObject(oPresentation) )
            {
                // PowerPoint passes in the presentation being closed, and this releases this
                // method's reference to it. The method must stay public and keep this
                // single-object signature, because OpenFile finds it with GetMethod and binds it
                // to the PowerPoint close-event delegate type.
                Marshal.ReleaseComObject( oPresentation );
                oPresentation = null;
            }

            //プレゼンテーションオブジェクトを破棄する
            if( oPresentations != null && Marshal.IsComObject(oPresentations) )
            {
                // This works on the shared field rather than the event argument, so it depends on
                // the state OpenFile left behind.
                Marshal.ReleaseComObject( oPresentations );
                oPresentations = null;
            }

            //パワーポイントアプリケーションプロセスを開放する
            if( oPwPtAplc != null && Marshal.IsComObject(oPwPtAplc) )
            {
                //最後に明示的にパワーポイントを終了する
                oPwPtAplc.GetType().InvokeMember(
                                                 "Quit",
                                                 System.Reflection.BindingFlags.InvokeMethod,
                                                 null,
                                                 oPwPtAplc,
                                                 null);

                // Quitting from inside the close event ends the visible instance that OpenFile
                // started once the user closes the presentation. The field is cleared afterward,
                // so a second close event finds it null and skips this block.
                Marshal.ReleaseComObject( oPwPtAplc );

                oPwPtAplc = null;
            }
        }

//<summary>
//OpenFileメソッドのオーバーライド
//</summary>
        public override void OpenFile()
        {
            //パワーポイントのタイプを生成する
            tClassType = CPrinter.GetAplcType("PowerPoint.Application");

            //ファイル名称
            string stFile = StFileName;
            
            // There is no finally here, so on success the application stays open and visible after
            // the method returns, and oPwPtAplc keeps its reference for PresentationClose. Open is
            // called read-only with WithWindow set to msoTrue so that the presentation appears in
            // the visible application. On an exception the message box is shown and whatever was
            // created is left in place. GetAplcType above is outside this try.
            try
            {
                // 情報を取得する
                // パワーポイントアプリケーションプロセスを生成
                oPwPtAplc = System.Activator.CreateInstance(tClassType);

                //パワーポイントのプレゼンテーションを取得する
                oPresentations = oPwPtAplc.GetType().InvokeMember( 
                                                               "Presentations",
                                                                 System.Reflection.BindingFlags.GetProperty, 
                                                                 null,
                                                                 oPwPtAplc,
                                                                 null);

                //Version情報を取得する
                oVersion = oPwPtAplc.GetType().InvokeMember("Version", 
                                                               System.Reflection.BindingFlags.GetProperty, 
                                                               null, 
                                                               oPwPtAplc, 
                                                               null);
                //OfficeのバージョンはVersionから判定できる
                // Office2000 9.0
                // OfficeXP   10.0
                // Office2003 11.0
                // Office2007 12.0
                // Office2010 14.0
                string stVersion = (string)oVersion;

               //パワーポイントを可視にする
               oPwPtAplc.GetType().InvokeMember("Visible", 
                                               System.Reflection.BindingFlags.SetProperty,
                                               null, 
                                               oPwPtAplc, 
                                               new object[] { Microsoft.Office.Core.MsoTriState.msoTrue });

               //プレゼンテーションを開く
               oPresentation = oPresentations.GetType().InvokeMember("Open",
                                                              System.Reflection.BindingFlags.InvokeMethod,
   												              null,
															  oPresentations,
                                                              new object[] { stFile, 
                                                                             Microsoft.Office.Core.MsoTriState.msoTrue,
                                                                             Microsoft.Office.Core.MsoTriState.msoFalse,
                                                                             Microsoft.Office.Core.MsoTriState.msoTrue });


                //イベントハンドラのリフレクション
                System.Reflection.EventInfo eHandler = oPwPtAplc.GetType().GetEvent( "PresentationClose" );

                // The handler lookup takes three reflection steps: the event on the application's
                // runtime type, the public PresentationClose method on this class, and the
                // delegate type from the application object's assembly.
                Type typPresentation = typeof( OfficePrinter.CPresentation );

                // GetMethod matches by name alone, so adding a second public PresentationClose
                // overload would make this call throw AmbiguousMatchException.
                System.Reflection.MethodInfo methPresentationClose = typPresentation.GetMethod( "PresentationClose" );

                // Assembly.GetType returns null rather than throwing when the name is not found in
                // that assembly, which the check below relies on.
                Type typeHandler = oPwPtAplc.GetType().Assembly.GetType( "Microsoft.Office.Interop.PowerPoint.EApplication_PresentationCloseEventHandler" );

                //遅延バインディングの COM オブジェクトの型にはイベントもハンドラの型も無いので、ある時だけ登録する
                if( eHandler != null && typeHandler != null )
                {
                    // CreateDelegate binds PresentationClose to this instance, so the handler
                    // works on this object's fields. It throws if the method's signature does not
                    // match the delegate type, and the catch below reports that error.
                    Delegate del = Delegate.CreateDelegate( typeHandler, this, methPresentationClose );

                    //イベントハンドラの登録
                    eHandler.AddEventHandler( oPwPtAplc, del );
                }

               //プレゼンテーション、プレゼンテーションコレクションの参照を解放する
               if( oPresentation != null && Marshal.IsComObject(oPresentation) )
                   Marshal.ReleaseComObject( oPresentation );
               // Only the presentation and collection references are released here. The
               // application reference in oPwPtAplc is kept so that PresentationClose can Quit it
               // later.
               if( oPresentations != null && Marshal.IsComObject(oPresentations) )
                   Marshal.ReleaseComObject( oPresentations );
                
            }
            catch( Exception e )
            {
                
                //例外メッセージボックス表示
                MessageBox.Show( e.Message );
        	}
        }
        
    }


}
