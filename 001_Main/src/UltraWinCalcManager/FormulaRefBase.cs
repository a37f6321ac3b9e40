/*
 * Holds a reference's formula, which is installed through SetFormula and read through the Formula
 * override; HasFormulaSyntaxError reports whether a formula is set and has a syntax error.
 */
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Base for any references which can have formulas.
	/// </summary>
	internal abstract class FormulaRefBase : Infragistics.Win.CalcEngine.RefBase
	{
        internal FormulaRefBase()
            : base()
        {
        }

		#region Member vars

		private IUltraCalcFormula formula;

		#endregion // Member vars

		#region HasFormulaSyntaxError

		internal bool HasFormulaSyntaxError
		{
			get
			{
				// False when no formula is set, so a null formula never counts as a syntax error.
				return null != this.Formula && this.Formula.HasSyntaxError;
			}
		}

		#endregion // HasFormulaSyntaxError

		#region Overrides

        #region Formula

        public override IUltraCalcFormula Formula
        {
            get { return this.formula; }
        }

        internal void SetFormula(IUltraCalcFormula formula)
        {
            this.formula = formula;
        }
        #endregion // Formula

        #endregion // Overrides
    }
}
