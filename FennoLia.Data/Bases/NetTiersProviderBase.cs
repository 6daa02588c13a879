#region Using Directives

using System;
using System.Configuration.Provider;

#endregion

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// The configured data provider: the settings that the entity providers read while they
	/// load rows, and the way to open a transaction.
	/// </summary>
	public abstract class NetTiersProviderBase : ProviderBase
	{
		/// <summary>Gets or sets whether rows are turned into entities through the EntityManager.</summary>
		public bool UseEntityFactory { get; set; }

		/// <summary>Gets or sets whether the EntityManager keeps one instance per row.</summary>
		public bool EnableEntityTracking { get; set; }

		/// <summary>Gets or sets whether loading a tracked entity keeps or drops its unsaved edits.</summary>
		public LoadPolicy CurrentLoadPolicy { get; set; }

		/// <summary>Gets or sets the entity factory type named in the configuration.</summary>
		public Type EntityCreationalFactoryType { get; set; }

		/// <summary>Creates a transaction manager on this provider's database.</summary>
		public abstract TransactionManager CreateTransaction();
	}

	/// <summary>
	/// The configured <see cref="NetTiersProvider"/> instances, by name.
	/// </summary>
	public class NetTiersProviderCollection : ProviderCollection
	{
		/// <summary>Gets the provider with the given name, or null.</summary>
		public new NetTiersProvider this[string name]
		{
			get { return (NetTiersProvider)base[name]; }
		}
	}
}
