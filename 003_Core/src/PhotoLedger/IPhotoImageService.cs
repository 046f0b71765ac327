/*
 * Declares image resizing and deletion for ledger pictures; the condition values are tested with
 * HasFlag.
 */
namespace Core.PhotoLedger
{
    public enum ResizingCondition
    {
        AllowSizeIncreased = 1,
        AspectFixed = 2
    }

    public interface IPhotoImageService
    {
        bool Resize(string filePath, string destPath, float width, float height, ResizingCondition cond = ResizingCondition.AspectFixed);
        void Delete(string filePath);
    }
}
