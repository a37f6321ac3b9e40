using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Categorizes a property, event, or extender so that it can be displayed in a categorized Properties window based on the category assigned to it.
	/// </summary>
	[ AttributeUsage( AttributeTargets.All ) ]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new <see cref="LocalizedCategoryAttribute"/> instance.
		/// </summary>
		/// <param name="category">The category to display</param>
		public LocalizedCategoryAttribute( string category )
			: base( category )
		{
		}

		/// <summary>
		/// Returns the localized name of a <see cref="LocalizedCategoryAttribute"/>.
		/// </summary>
		/// <param name="value">the value to localize</param>
		/// <returns>The localized name of the category, or null if a localized name does not exist.</returns>
		protected override string GetLocalizedString( string value )
		{
            // The category text given to the constructor is the lookup key here. When this returns
            // null, CategoryAttribute keeps that text as the displayed category.
            return SR.GetUncustomizedString( null, value );
		}
	}
}
