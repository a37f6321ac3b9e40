using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// UltraRefParser extends the RefParser class of the calc engine. 
    /// RefParser class is the class that parses reference syntax 
    /// i.e. //CalcManager/NamedReference2/S1/S1_1, for example. This class uses regular 
    /// expressions to parse the reference string and build reference paths.
	/// </summary>
	internal class UltraRefParser : RefParser
	{
		#region Constructors
		
		internal UltraRefParser() : base()
		{
			
		}

		internal UltraRefParser(RefParser refParser): base(refParser)
		{
			
		}

		internal UltraRefParser(string reference) : base(reference)
		{
			
		}

		#endregion // Constructors

        #region Internal Methods

		/// <summary>
		/// Same as calling the string constructor directly.
		/// </summary>
		internal static UltraRefParser ParseReference(string refName)
		{
			return new UltraRefParser(refName);
		}

		/// <summary>
		/// Assumes the parsed reference has at least one part. CreateReference compares this
		/// against a proxy's ElementName, ignoring case.
		/// </summary>
		internal string RootName
		{
			get
			{
				return base[0].Name;
			}
		}

        #endregion // Internal Methods
    }
}
