// Windows の印刷スプーラーの代替: この環境には Windows のプリンタが無いため、既定のプリンタを持ち、
// Office の代替が印刷したジョブと、利用者に開いたまま渡したファイルを1行ずつログに書く。
// ログは環境変数 OFFICE_STANDIN_LOG のファイル、無ければ一時フォルダの office-standin.log。
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;

internal static class CSpooler
{
    //既定のプリンタ(WScript.Network.SetDefaultPrinter で変わる)
    internal static string stDefaultPrinter = new PrinterSettings().PrinterName;

    //印刷したジョブ: 既定のプリンタ、ファイル、シート名・文書名・スライド範囲、部数、プレビュー
    internal static void WritePrintOut(string stFileName, string stTarget, int nCopies, bool bPreview)
    {
        WriteLine("PrintOut", stDefaultPrinter, stFileName, stTarget, nCopies.ToString(), bPreview.ToString());
    }

    //アプリケーションで開いたまま利用者に渡したファイル
    internal static void WriteOpen(IEnumerable<string> stcltFileNames)
    {
        foreach (string stFileName in stcltFileNames)
        {
            WriteLine("Open", stFileName);
        }
    }

    private static void WriteLine(params string[] astFields)
    {
        string stLogFile = Environment.GetEnvironmentVariable("OFFICE_STANDIN_LOG");
        if (string.IsNullOrEmpty(stLogFile))
        {
            stLogFile = Path.Combine(Path.GetTempPath(), "office-standin.log");
        }
        File.AppendAllText(stLogFile, string.Join("\t", astFields) + Environment.NewLine);
    }
}
