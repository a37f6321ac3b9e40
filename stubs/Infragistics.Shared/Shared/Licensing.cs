// Stand-in for the vendor's framework (Infragistics.Shared): the licensing types 001 uses.
// Written from what 001 calls; it is not the vendor's code. It grants no licence: no key for
// this product exists here, so the provider refuses every licence it reads.
using System;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Shared
{
	#region UltraLicense

	/// <summary>
	/// The licence of a component. The stand-in provider never grants one, so no instance exists.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	#endregion UltraLicense

	#region IUltraLicensedComponent

	/// <summary>
	/// Implemented by components that are checked against a licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// The licence the component was granted, or null.
		/// </summary>
		UltraLicense License { get; }
	}

	#endregion IUltraLicensedComponent

	#region UltraLicenseProvider

	/// <summary>
	/// Licence provider of the licensed components. It reads the component's licence file,
	/// <c>&lt;full type name&gt;.lic</c> in the directory of the component's assembly: a missing
	/// file raises <see cref="FileNotFoundException"/> from the read. No key for this product
	/// exists here, so a licence that is read is refused.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Reads the licence file of <paramref name="type"/> and refuses it.
		/// </summary>
		/// <exception cref="FileNotFoundException">The licence file does not exist.</exception>
		/// <exception cref="LicenseException">The licence file exists; its licence is not valid (when <paramref name="allowExceptions"/> is true).</exception>
		/// <returns>Null when <paramref name="allowExceptions"/> is false.</returns>
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			string licenseFile = Path.Combine( Path.GetDirectoryName( type.Assembly.Location ), type.FullName + ".lic" );

			File.ReadAllText( licenseFile );

			if ( allowExceptions )
				throw new LicenseException( type, instance, "The licence in " + licenseFile + " is not valid: no licence key for " + type.FullName + " exists." );

			return null;
		}
	}

	#endregion UltraLicenseProvider

	#region UltraLicenseBaseAttribute

	/// <summary>
	/// Base of the attribute that names a licensed component and the products it is licensed with.
	/// </summary>
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private string componentName;

		/// <summary>
		/// Initializes a new <see cref="UltraLicenseBaseAttribute"/>.
		/// </summary>
		/// <param name="componentName">The name of the licensed component.</param>
		protected UltraLicenseBaseAttribute( string componentName )
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The name of the licensed component.
		/// </summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>
		/// Returns the products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts( );
	}

	#endregion UltraLicenseBaseAttribute

	#region ProductType

	/// <summary>
	/// The kind of a product entry.
	/// </summary>
	public enum ProductType
	{
		/// <summary>
		/// The kind every product entry of 001 uses.
		/// </summary>
		Default
	}

	#endregion ProductType

	#region UltraProductInfoBase

	/// <summary>
	/// A product a component can be licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		/// <summary>
		/// The name of the product.
		/// </summary>
		public abstract string ProductName { get; }

		/// <summary>
		/// The code of the product.
		/// </summary>
		public abstract string ProductCode { get; }
	}

	#endregion UltraProductInfoBase

	#region UltraProductInfo

	/// <summary>
	/// A product, with its registry path, code, id and version, that a component can be licensed with.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		#region Member Variables

		private string productName;
		private string registryPath;
		private string productCode;
		private Guid productId;
		private bool isSuite;
		private ProductType productType;
		private Version version;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraProductInfo"/>.
		/// </summary>
		/// <param name="productName">The name of the product.</param>
		/// <param name="registryPath">The registry path of the product.</param>
		/// <param name="productCode">The code of the product.</param>
		/// <param name="productId">The id of the product.</param>
		/// <param name="isSuite">Whether the product is a suite of components.</param>
		/// <param name="productType">The kind of the entry.</param>
		/// <param name="majorVersion">The major version.</param>
		/// <param name="minorVersion">The minor version.</param>
		public UltraProductInfo( string productName, string registryPath, string productCode, Guid productId, bool isSuite, ProductType productType, byte majorVersion, byte minorVersion )
		{
			this.productName = productName;
			this.registryPath = registryPath;
			this.productCode = productCode;
			this.productId = productId;
			this.isSuite = isSuite;
			this.productType = productType;
			this.version = new Version( majorVersion, minorVersion );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The name of the product.
		/// </summary>
		public override string ProductName
		{
			get { return this.productName; }
		}

		/// <summary>
		/// The code of the product.
		/// </summary>
		public override string ProductCode
		{
			get { return this.productCode; }
		}

		/// <summary>
		/// The registry path of the product.
		/// </summary>
		public string RegistryPath
		{
			get { return this.registryPath; }
		}

		/// <summary>
		/// The id of the product.
		/// </summary>
		public Guid ProductId
		{
			get { return this.productId; }
		}

		/// <summary>
		/// Whether the product is a suite of components.
		/// </summary>
		public bool IsSuite
		{
			get { return this.isSuite; }
		}

		/// <summary>
		/// The kind of the entry.
		/// </summary>
		public ProductType ProductType
		{
			get { return this.productType; }
		}

		/// <summary>
		/// The major and minor version of the product.
		/// </summary>
		public Version Version
		{
			get { return this.version; }
		}

		#endregion Properties
	}

	#endregion UltraProductInfo
}
