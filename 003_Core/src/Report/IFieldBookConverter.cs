using Core.Report.Models;
using Core.Shared;

namespace Core.Report
{
    public interface IFieldBookConverter
    {
        /// <summary>
        /// 指定したファイルパスに報告書出力条件にしたがって報告書を保存する.
        /// </summary>
        /// <param name="wordPath">保存先ファイルパス</param>
        /// <param name="reportSource">報告書書出し元データ</param>
        /// <param name="photoLedgers">写真台帳出力条件</param>
        /// <param name="progressNotify">進捗通知</param>
        /// <returns>作成した報告書の出力概要データ</returns>
        Shared.ConversionResult Convert2Word(string wordPath, ReportSource reportSource, PhotoLedgers photoLedgers, IProgressNotify progressNotify);
    }
}
