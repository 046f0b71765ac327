/*
 * Contract for filling a Word photo ledger file from a photo source.
 */
using System;

namespace Core.PhotoLedger
{
    public interface IPhotoLedgerConverter
    {
        Shared.ConversionResult Convert(string wordPath, Shared.PhotoLedgerSource source, Shared.IProgressNotify progressNotify);
    }
}
