using System;

namespace Infragistics.Win.CalcEngine
{
    #region TopologicalChangeEventHandler

    /// <summary>
    /// TopologicalChangeEventHandler
    /// </summary>
	[Serializable]
	internal delegate void TopologicalChangeEventHandler(object sender, 
		TopologicalChangeEventArgs e);

	#endregion // TopologicalChangeEventHandler

}
