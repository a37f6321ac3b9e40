/*
 * Four arrow directions, declared in clockwise order from Up.
 */
namespace TordaRia.Obvotra
{
    public enum ArrowOrientation
    {
        Up,
        Right,
        Down,
        Left
    };
}
