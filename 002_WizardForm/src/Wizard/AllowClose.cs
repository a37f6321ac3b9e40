namespace TordaRia.Wizard
{
    /// <summary>
    /// An enumeration of the possible iterations of confirming if the user
    /// wants to quit.
    /// </summary>
    public enum AllowClose
    {
        /// <summary>
        /// The dialog box asking if the user wants to exit the form appears.
        /// </summary>
        Ask,

        /// <summary>
        /// The form plainly exits.
        /// </summary>
        AlwaysAllow
    }
}
