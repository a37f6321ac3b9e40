using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinCalcManager
{
    /// <summary>
    /// Provides values for identifying events in the group identified by the <see cref="CalcManagerEventGroups.ErrorEvents"/>.
    /// </summary>
    /// <remarks>
    /// <p class="body">Use the identifiers of the <b>CalcManagerEventIds</b> enumeration with the <see cref="UltraCalcManager.GetErrorsSummary"/> method. Each identifier in this enumeration represents an event that can be raised by the <b>UltraCalcManager</b> component. When the identifier associated with an event is passed to the <b>GetErrorsSummary</b> method, the method returns the <see cref="ErrorsSummary"/> associated with the event identified by the <see cref="ErrorsSummary.ReferenceName"/> property. The <b>ReferenceName</b> is the cell reference or named reference associated with the event.</p>
    /// <p class="body">The identifiers in this enumeration can also be passed to methods that remove event listeners, such as the <see cref="UltraCalcManager.ClearErrors(System.Object,CalcManagerEventIds)" target="_blank">UltraCalcManager.ClearErrors</see> methods. <b>CalcManagerEventIds</b> can also be passed to the <see cref="UltraCalcManager.SuspendEvents"/> method to suspend individual events.</p>
    /// </remarks>
    public enum CalcManagerEventIds
    {
        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.CalculationsCompleted" target="_blank">CalculationsCompleted</see> event.
        /// </summary>
        CalculationsCompleted,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.FormulaSyntaxError" target="_blank">FormulaSyntaxError</see> event.
        /// </summary>
        FormulaSyntaxError,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.FormulaReferenceError" target="_blank">FormulaReferenceError</see> event.
        /// </summary>
        FormulaReferenceError,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.FormulaCalculationError" target="_blank">FormulaCalculationError</see> event.
        /// </summary>
        FormulaCalculationError,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.FormulaCircularityError" target="_blank">FormulaCircularityError</see> event.
        /// </summary>
        FormulaCircularityError,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.ParseValue" target="_blank">ParseValue</see> event.
        /// </summary>
        ParseValue,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.FormatValue" target="_blank">FormatValue</see> event.
        /// </summary>
        FormatValue,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.NamedReferenceResultChanged" target="_blank">NamedReferenceResultChanged</see> event.
        /// </summary>
        NamedReferenceResultChanged,

        /// <summary>
        /// Identifies the <see cref="UltraCalcManager.ValueDirtied" target="_blank">ValueDirtied</see> event.
        /// </summary>
        ValueDirtied,

        /// <summary>
        /// Names the <see cref="FormulaSyntaxError"/> event (a formula that cannot be parsed has no references) in the <see cref="CalcManagerEventGroups.ErrorEvents"/> group.
        /// </summary>
        FormulaReferenceUnavailable = FormulaSyntaxError,

        /// <summary>
        /// Names the <see cref="FormulaCalculationError"/> event (generating the result gave an error) in the <see cref="CalcManagerEventGroups.ErrorEvents"/> group.
        /// </summary>
        FormulaGeneratingError = FormulaCalculationError,

        /// <summary>
        /// Names the <see cref="FormulaCircularityError"/> event (a circular formula cannot generate a result) in the <see cref="CalcManagerEventGroups.ErrorEvents"/> group.
        /// </summary>
        FormulaGeneratingUnavailable = FormulaCircularityError,

        /// <summary>
        /// Identifies the maximum value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        LastEventId = ValueDirtied
    }
}
