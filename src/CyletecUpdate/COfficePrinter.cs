namespace OfficePrinter
{ 
//<summary>
//PatternCodeクラス
//プリンタ制御クラスのパターンコードを定義した
//</summary>
	public enum PatternCode {

        Excel,
        Word,
        PowerPt,
        Pattern,
        /// <summary>
        /// Count takes the value of Pattern, 3, which equals the number of codes before it: Excel
        /// 0, Word 1, PowerPt 2.
        /// </summary>
        Count    = Pattern,
	}

//<summary>
//SheetNumCodeクラス
//シート印刷の種類を定義したセレクトクラス
//</summary>
    	public enum SheetNumCode
    	{
        	NotSheetNum=  0,//ワークブックオブジェクト内の全シートを指す対象パラメータ値
   		}


//<summary>
//fluctuateCopiesクラス
//減増ステートコピーを定義したセレクトクラス
//</summary>
    	public enum fluctuateCopies
    	{
        	IncrementCopy   = 1,//増加コピー
        	DecrementCopy = -1,//減少コピー
    	}

}
