namespace Common.Utilities
{
    /// <summary>
    /// Red, green and blue from 0 to 255; alpha from 0 (transparent) to 1 (opaque).
    /// </summary>
    public class Color
    {
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public float Alpha { get; }

        public Color(byte red, byte green, byte blue, float alpha)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
        }
    }
}
