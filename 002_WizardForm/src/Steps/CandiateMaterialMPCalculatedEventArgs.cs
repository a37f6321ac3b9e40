/*
 * Holds one candidate material name as event data: the constructor stores the given name, and the
 * public property both reads it and lets any holder of the object replace it later.
 */
using System;


namespace TordaRia.Obvotra.Steps
{
	// Class for passing the candidate material name as the argument
	// in the CandidateMaterialMPCalculated event.
	//
	#region CandiateMaterialMPCalculatedEventArgs Class

    public class CandiateMaterialMPCalculatedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The empty-string default never survives construction, because the only constructor
        /// overwrites it with whatever it is given, null included, so readers should not assume the
        /// value is non-null.
        /// </summary>
        private string _candidateMaterialName = string.Empty;
        
        public CandiateMaterialMPCalculatedEventArgs( string candidateMaterialName )
        {
            this._candidateMaterialName = candidateMaterialName;
        }
        
        public string CandidateMaterialName
        {
            get 
            { 
                return this._candidateMaterialName; 
            }
            set 
            { 
                this._candidateMaterialName = value; 
            }
        }
    }

	#endregion // CandiateMaterialMPCalculatedEventArgs Class
}
