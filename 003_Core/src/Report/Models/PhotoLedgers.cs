/*
 * Stores one photo ledger source per ledger type and uses them to build leader-line text for
 * photos. A photo's number comes from its ledger's sequence numbers when that ledger has photos,
 * and from the photo itself otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FieldBook.Issues;
using Core.Shared;
using Core.Shared.Extensions;

namespace Core.Report.Models
{
    /// <summary>
    /// 得られた写真情報を保持する
    /// </summary>
    public class PhotoLedgers
    {
        /// <summary>
        /// Keyed by ledger type. Add throws on a duplicate type because it uses Dictionary.Add, and
        /// the indexer returns null for a missing type.
        /// </summary>
        private Dictionary<PhotoLedgerType, PhotoLedgerSource> photoLedgerSourceDic;

        public PhotoLedgers() => photoLedgerSourceDic = new Dictionary<PhotoLedgerType, PhotoLedgerSource>();

        /// <summary>写真台帳のデータ取得</summary>
        public PhotoLedgerSource this[PhotoLedgerType ledgerType] => photoLedgerSourceDic.ContainsKey(ledgerType) ? photoLedgerSourceDic[ledgerType] : null;

        /// <summary>写真台帳の追加</summary>
        /// <param name="ledgerType">写真台帳の種類</param>
        /// <param name="source">写真台帳のソース</param>
        public void Add(PhotoLedgerType ledgerType, PhotoLedgerSource source) => photoLedgerSourceDic.Add(ledgerType, source);

        /// <summary>帳票追加で使用した情報のクリア</summary>
        public void Clear() => photoLedgerSourceDic.Clear();

        /// <summary>
        /// Null when no source was added for the photo's ledger type.
        /// </summary>
        private PhotoLedgerSource GetSource(Photo photo) => this[photo.PhotoLedgerType()];

        /// <summary>
        /// 引数に指定した写真から引き出し線のテキストを作成する
        /// </summary>
        internal string MakeLeaderLineText(params Photo[] photos)
        {
            // 写真台帳から写真番号を求める
            var photoNumbers = photos.Select(photo => GetSource(photo)?.HasPhotos == true
                ? GetSource(photo).Photos.FirstOrDefault(p => p.Id == photo.Id)?.SequenceNumber
                : photo.PhotoNumber)
                .Where(i => i.HasValue).OfType<int>();

            // 通常追加では取得できない
            if (!photoNumbers.Any()) return null;

            // 分類を取得
            //  同一分類での作成だが、混在していた場合には最初の分類を使用する。
            var kindName = photos.FirstOrDefault(p => p.Kind?.Name.IsNullOrEmpty() == false)?.Kind?.Name;

            // Numbers keep the order of the photos passed in. Photos without a matching Id in
            // their ledger, or without a number, were dropped above.
            var numbers = photoNumbers.Select(p => Photo.FormatPhotoNumber(p, 2));
            // With no kind name the line starts with the hyphen: numbers formatted as X and Y give
            // "-X, Y", and with kind K the line is "K-X, Y".
            var lineNumber = kindName + "-" + string.Join(", ", numbers);

            // Issue に紐づいた Damage (損傷) の値を列挙する
            var damages = photos.SelectMany(p => p.Issue.Damages?.Select(q => q.Value?.ToString()) ?? Enumerable.Empty<string>())
                .Where(p => !p.IsNullOrEmpty()).Distinct();

            // The number line comes first, then each distinct damage on its own line. An empty
            // damage list is filtered out, so no trailing newline is added.
            return string.Join(
                System.Environment.NewLine,
                (new[] { lineNumber, string.Join(System.Environment.NewLine, damages) }).Where(e => !e.IsNullOrEmpty()));
        }
    }
}
