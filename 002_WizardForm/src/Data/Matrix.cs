/*
 * Physical form of a material: solid, liquid or left unspecified.
 */
namespace TordaRia.Obvotra.Data
{
    public enum Matrix
    {
        Solid,
        Liquid,
        Unspecified
    }

}
