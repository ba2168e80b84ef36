// Office の office.dll (Microsoft.Office.Core) の代替: この環境には Office が無いため、
// CPresentation が使う MsoTriState だけを Office と同じ値で持つ。
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
    }
}
