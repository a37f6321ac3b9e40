using System;
using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Implements a reference comparer
	/// </summary>
	internal class RefNodeComparer : IComparer
	{
		/// <summary>
		/// Compares two ReferenceNode items.
		/// </summary>
		/// <param name="x">Takes a ReferenceNode to compare</param>
		/// <param name="y">Takes a ReferenceNode to compare</param>
		/// <returns>The relative order of the two objects being compared.</returns>
		public int Compare(Object x, Object y)
		{
			// References are sorted by display name
			//
			string xStr = ((ReferenceNode)x).DisplayNameResolved;
			string yStr = ((ReferenceNode)y).DisplayNameResolved;

			// Names that differ only in case compare equal. An argument that is not a
			// ReferenceNode makes the casts above throw InvalidCastException.
			return string.Compare(xStr, yStr, true);
		}

	}
}
