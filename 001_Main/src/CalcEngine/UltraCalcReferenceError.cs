using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcReferenceError

	/// <summary>
	/// A reference that could not be resolved. Its value is a #REF! error carrying the message.
	/// </summary>
	public class UltraCalcReferenceError : IUltraCalcReference
	{
		#region Member Variables

		private string reference;
		private string message;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The text of the reference.</param>
		/// <param name="message">Why it could not be resolved.</param>
		public UltraCalcReferenceError(string reference, string message)
		{
			this.reference = reference;
			this.message = message;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The text of the reference.</param>
		/// <param name="exception">Why it could not be resolved.</param>
		public UltraCalcReferenceError(string reference, Exception exception)
			: this(reference, exception.Message)
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns why the reference could not be resolved.
		/// </summary>
		public string Message
		{
			get { return this.message; }
		}

		#endregion // Properties

		#region IUltraCalcReference Members

		/// <summary>
		/// Returns the text of the reference.
		/// </summary>
		public string AbsoluteName
		{
			get { return this.reference; }
		}

		/// <summary>
		/// Returns null.
		/// </summary>
		public object Context
		{
			get { return null; }
		}

		/// <summary>
		/// Returns a #REF! error value; setting it does nothing.
		/// </summary>
		public UltraCalcValue Value
		{
			// A new #REF! error is built on each read, each carrying the message given at
			// construction.
			get { return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Reference, this.message)); }
			// Assigning a result is ignored, so the reference keeps reading as #REF!.
			set { }
		}

		/// <summary>
		/// Returns null.
		/// </summary>
		public IUltraCalcFormula Formula
		{
			get { return null; }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public bool IsEnumerable
		{
			// Not enumerable, so UltraCalcValue looks through this reference to its #REF! value:
			// IsError is true and ToErrorValue returns the error.
			get { return false; }
		}

		/// <summary>
		/// Returns an empty collection.
		/// </summary>
		public IUltraCalcReferenceCollection References
		{
			// A new empty collection is made on every read.
			get { return new RefBase.ReferenceCollection(null); }
		}

		/// <summary>
		/// Returns an error for the given reference, with this error's message.
		/// </summary>
		/// <param name="referenceString">The name of the reference.</param>
		/// <returns>An <see cref="UltraCalcReferenceError"/>.</returns>
		public IUltraCalcReference CreateReference(string referenceString)
		{
			// References created from an unresolved one keep its message, so they stay errors for
			// the same reason.
			return new UltraCalcReferenceError(referenceString, this.message);
		}

		#endregion // IUltraCalcReference Members
	}

	#endregion // UltraCalcReferenceError
}
