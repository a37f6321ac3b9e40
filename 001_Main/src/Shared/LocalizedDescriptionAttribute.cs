using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Specifies a description for a property or event, looked up by resource name in this assembly's string tables.
	/// </summary>
	[ AttributeUsage( AttributeTargets.All ) ]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool localized = false;

		/// <summary>
		/// Initializes a new <see cref="LocalizedDescriptionAttribute"/> instance.
		/// </summary>
		/// <param name="description">The resource name of the description</param>
		public LocalizedDescriptionAttribute( string description )
			: base( description )
		{
		}

		/// <summary>
		/// Returns the localized description.
		/// </summary>
		public override string Description
		{
			get
			{
				if ( ! this.localized )
				{
					// The lookup runs once, on the first read; a name with no resource then reads
					// as "" rather than as the name.
					this.localized = true;
					this.DescriptionValue = SR.GetString( base.Description );
				}

				return base.Description;
			}
		}
	}
}
