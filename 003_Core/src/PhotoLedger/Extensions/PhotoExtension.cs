/*
 * Makes a photo's caption and title for the ledger. A null photo, or a photo without an issue,
 * yields an empty string instead of throwing.
 */
using Common.FieldBook.Issues;

using static Core.Shared.Extensions.PhotoExtensionShared;

namespace Core.PhotoLedger.Extensions
{
    static class PhotoExtension
    {
        internal static string MakeComment(this Photo photo)
        {
            if (photo?.Issue == null) return string.Empty;
            return photo.Issue.MakeCurrentComment();
        }

        internal static string MakePhotoTitle(this Photo photo)
        {

            if (photo == null) return string.Empty;
            // SequenceNumber must have a value here; the converter passes only photos whose number
            // is set.
            string photoNumber = Photo.FormatPhotoNumber(photo.SequenceNumber.Value, digit: 2);
            return $"{photo.PhotoLedgerType().Name}-{photoNumber}";
        }
    }
}
