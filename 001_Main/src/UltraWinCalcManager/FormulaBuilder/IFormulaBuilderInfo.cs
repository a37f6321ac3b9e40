namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
    /// <summary>
    /// Defines the available functions and references for the <see cref="UltraFormulaBuilder"/> control.
    /// </summary>
    public interface IFormulaBuilderInfo
    {

        /// <summary>
        /// Returns an array of <see cref="ReferenceNode"/> objects representing the reference tree. 
        /// </summary>
        /// <remarks>
        /// <p class="body">This method can be used to retrieve the reference tree displayed in an <see cref="UltraFormulaBuilder"/> control where <b>UsesCalcManagerInfo</b> is True.</p>
        /// </remarks>
        Infragistics.Win.CalcEngine.ReferenceNode[] GetReferenceTree();

        /// <summary>
        /// Returns an <see cref="IUltraCalcReference"/> object for the specified <see cref="NamedReference"/> object. 
        /// </summary>
        /// <param name="namedReference">The <see cref="NamedReference"/> whose corresponding <see cref="IUltraCalcReference"/> is to be returned. </param>
        /// <remarks>
        /// <p class="body">The <see cref="IUltraCalcReference"/> returned from this method is used by a formula engine such as <see cref="UltraCalcManager"/> for executing a formula containing a reference to named reference.</p>
        /// </remarks>
        Infragistics.Win.CalcEngine.IUltraCalcReference GetUltraCalcReference(Infragistics.Win.UltraWinCalcManager.NamedReference namedReference);

        /// <summary>
        /// Returns an <see cref="IUltraCalcReference"/> object for the specified <see cref="CalcSettings"/> object. 
        /// </summary>
        /// <param name="calcSettings">The <see cref="CalcSettings"/> whose corresponding <see cref="IUltraCalcReference"/> is to be returned. </param>
        /// <remarks>
        /// <p class="body">The <see cref="IUltraCalcReference"/> returned from this method is used by a formula engine such as <see cref="UltraCalcManager"/> for executing a formula containing a reference to <b>UltraCalcManager.CalcSettings</b>.</p>
        /// </remarks>
        Infragistics.Win.CalcEngine.IUltraCalcReference GetUltraCalcReference(Infragistics.Win.UltraWinCalcManager.CalcSettings calcSettings);

        /// <summary>
        /// Returns an array of all function categories defined by <see cref="CategoryProvider"/> used in defining the available functions.
        /// </summary>
        /// <remarks>
        /// <p class="body">Calling this method will return a set of categories listed in the <see cref="CategoryProvider"/> along with any function categories that exist in the available formula functions. The categories are sorted as defined in the <see cref="CategoryProvider"/>. The categories defined only in the available functions are sorted alphabetically at the end of the returned array.</p>
        /// </remarks>
        string[] GetUniqueFunctionCategories();

        /// <summary>
        /// Returns an array of available functions.
        /// </summary>
        /// <remarks>
        /// <p class="body">The functions returned by this method are sorted as defined in the <see cref="CategoryProvider"/>. The unassigned functions are sorted alphabetically and placed at the end of the list.</p>
        /// </remarks>
        Infragistics.Win.CalcEngine.UltraCalcFunction[] GetAllFunctions();

        /// <summary>
        /// Returns an array of the unassigned functions.
        /// </summary>
        /// <remarks>
        /// <p class="body">A function is considered unassigned if the <see cref="UltraCalcFunction.Category"/> of the function is set to Null, Nothing, or an empty string ("").</p>
        /// </remarks>
        Infragistics.Win.CalcEngine.UltraCalcFunction[] GetUnassignedFunctions();

        /// <summary>
        /// Returns an array containing the functions belonging to the specified category.
        /// </summary>
        /// <param name="category">A string representing the category name.</param>
        /// <remarks>
        /// <p class="body">When passing null or an empty string as the category parameter to this method, the method returns all the unassigned functions.</p>
        /// </remarks>
        Infragistics.Win.CalcEngine.UltraCalcFunction[] GetFunctions(string category);
    }
}
