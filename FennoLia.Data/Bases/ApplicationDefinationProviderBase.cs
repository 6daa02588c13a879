#region Using Directives

using System.Web.Security;
using FennoLia.Entities;
using FennoLia.Data;

#endregion Using Directives

namespace FennoLia.Data.Bases
{
	/// <summary>
	///	The base class for custom <see cref="ApplicationDefinationProviderBase"/>.
	/// </summary>	
	public abstract class ApplicationDefinationProviderBase : ApplicationDefinationProviderBaseCore
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationProviderBase"/> class.
		/// </summary>
		protected ApplicationDefinationProviderBase() : base()
		{
		}
		#endregion Constructors
	} // end class
} // end namespace
