#region Using Directives

using System;

using FennoLia.Entities;
using FennoLia.Data;

#endregion

namespace FennoLia.Data.Bases
{
	///<summary>
	/// This class is the base class for any <see cref="FennoLia.Data.Bases.ObjectDefinitionProviderBase"/> implementation.
	/// It exposes methods to retrieve items.
	///</summary>
	public abstract class ObjectDefinitionProviderBase : ObjectDefinitionProviderBaseCore
	{
	} // end class
	
	#region RealmSortBuilder
	/// <summary>
	/// Builds sort expressions over the columns of the Realm table.
	/// </summary>
	[CLSCompliant(true)]
	public class RealmSortBuilder : SqlSortBuilder<RealmColumn>
	{	
		/// <summary>
		/// Initializes a new instance of the <see cref="RealmSortBuilder"/> class.
		/// </summary>
		public RealmSortBuilder() : base(){}
	}
	#endregion
		
} // end namespace
