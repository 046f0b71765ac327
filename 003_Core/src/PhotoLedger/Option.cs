/*
 * Holds the image resolution, in dots per inch, used to size pictures.
 */
namespace Core.PhotoLedger
{
    public class Option
    {
        public float imageDpi;
    }
}
