/*
 * Public contract that loads canvases from a path and returns them as an array.
 */
using Common.FieldBook;

namespace DataLoader
{
    public interface IDataLoader
    {
        Canvas[] Load(string path);
    }
}
