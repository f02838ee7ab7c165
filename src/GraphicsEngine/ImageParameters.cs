/*
 * Carries one cell's width and height in a plain class.
 */
namespace GiraffeRoller.GraphicsEngine
{
    public class ImageParameters
    {
        public int cellWidth;
        public int cellHeight;
    }
}
