using System;
using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Implements a UltraCalcFunction comparer
	/// </summary>
	internal class FunctionComparer : IComparer
	{
		/// <summary>
		/// Compared two UltraCalcFunctions items.
		/// </summary>
		/// <param name="x">Takes an UltraCalcFunction reference to compare</param>
		/// <param name="y">Takes an UltraCalcFunction reference to compare</param>
		/// <returns>The relative order of the two objects being compared.</returns>
		public int Compare(Object x, Object y)
		{
			string xStr = ((UltraCalcFunction)x).Name;
			string yStr = ((UltraCalcFunction)y).Name;

			// Orders by name, ignoring case. An argument that is not an UltraCalcFunction makes
			// the casts above throw InvalidCastException.
			return string.Compare(xStr, yStr, true);
		}
	}
}
