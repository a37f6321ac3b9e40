using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcReferenceCollection

	/// <summary>
	/// A collection of <see cref="IUltraCalcReference"/> objects, such as the cells of a column.
	/// </summary>
	public interface IUltraCalcReferenceCollection : IEnumerable
	{
	}

	#endregion // IUltraCalcReferenceCollection
}
