/*
 * Receives the total step count once, then progress in increments.
 */
namespace Core.Shared
{
    public interface IProgressNotify
    {
        void ProgressWillStart(int totalCount);
        void ProgressChanged(int value);
    }
}
