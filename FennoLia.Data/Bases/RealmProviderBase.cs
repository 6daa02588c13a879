#region Using Directives

using System.Web.Security;
using FennoLia.Entities;
using FennoLia.Data;

#endregion Using Directives

namespace FennoLia.Data.Bases
{
	/// <summary>
	///	The base class for custom <see cref="RealmProviderBase"/>.
	/// </summary>	
	public abstract class RealmProviderBase : RealmProviderBaseCore
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RealmProviderBase"/> class.
		/// </summary>
		protected RealmProviderBase() : base()
		{
		}
		#endregion Constructors
	} // end class
} // end namespace
