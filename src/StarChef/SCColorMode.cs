/*
 * Declares the color modes Alpha and Leaf; the default value, 0, matches neither.
 */
namespace StarChef
{
    public enum SCColorMode
    {
        Alpha = 1,
        Leaf = 2,
    }
}
