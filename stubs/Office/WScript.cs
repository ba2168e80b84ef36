// Windows Script Host の "WScript.Network" の代替: この環境には Windows Script Host が無いため、
// CSetPrinter が呼ぶ SetDefaultPrinter だけを持ち、印刷スプーラーの代替(CSpooler)の既定のプリンタを変える。
namespace WScript
{
    public class Network
    {
        public void SetDefaultPrinter(string Printer)
        {
            CSpooler.stDefaultPrinter = Printer;
        }
    }
}
