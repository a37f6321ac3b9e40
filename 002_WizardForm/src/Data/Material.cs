/*
 * Six material choices: three chlorides by formula, KA, CMA and abrasives.
 */
using System.Data.OleDb;

namespace TordaRia.Obvotra.Data
{
    public enum Material
    {
        NaCl,
        CaCl2,
        MgCl2,
        KA,
        CMA,
        Abrasives
    }
}
