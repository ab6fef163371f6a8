/*
 * Mutable holder for a width and height pair.
 */
namespace PreparingForBirth.Droid.Utils
{
    public class ScreenDimensions
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
