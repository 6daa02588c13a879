using System;

using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Provides the signature of the generated DeepLoad methods.
	/// </summary>
	/// <typeparam name="Entity">The type of Entity entity which is an IEntity.</typeparam>
	/// <param name="transactionManager">The transaction manager object that this method uses.
	///		<remarks>
	///			You do not have any isolated transaction, all is executed within the TransactionManager objet.
	///		</remarks>
	///	</param>
	/// <param name="entityList">The target entities for which to load additionals Deep properties.</param>
	/// <param name="goDeep">Indicates whether or not to load the sub-properties at all.</param>
	/// <param name="deepLoadType">The behavior to use to load the properties.</param>
	/// <param name="childTypes">An array of types containing the references which should be loaded.</param>
	/// <param name="list">The current data structure to avoid redundant requests.
	///		<remarks>The keys are typeof(EntityType) the typed dictionary should always be the TList{IEntity} 
	///		It may contain all the list loaded as [key(Type) or TList] as a sub-result of the intial call to DeepLoad
	///		</remarks>
	///	</param>
	public delegate void DeepLoadHandle<Entity>(TransactionManager transactionManager, TList<Entity> entityList, bool goDeep, DeepLoadType deepLoadType, System.Type[] childTypes, FennoLia.Data.DeepSession list)
		where Entity : IEntity, new();

	/// <summary>
	/// Provides the signature of the generated DeepLoad methods.
	/// </summary>
	/// <typeparam name="Entity">The type of Entity entity which is an IEntity.</typeparam>
	/// <param name="transactionManager">The transaction manager object that this method uses.
	///		<remarks>
	///			You do not have any isolated transaction, all is executed within the TransactionManager objet.
	///		</remarks>
	///	</param>
	/// <param name="entity">The target entity for which to load additionals Deep properties.</param>
	/// <param name="goDeep">Indicates whether or not to load the sub-properties at all.</param>
	/// <param name="deepLoadType">The behavior to use to load the properties.</param>
	/// <param name="childTypes">An array of types containing the references which should be loaded.</param>
	/// <param name="list">The current data structure to avoid redundant requests.
	///		<remarks>The keys are typeof(EntityType) the typed dictionary should always be the contained IEntity child. 
	///		If one doesn't exist, just set it once it's instanciated.
	///		It may contain all the list loaded as [key(Type) or TList] as a sub-result of the intial call to DeepLoad
	///		</remarks>
	///	</param>
	public delegate void DeepLoadSingleHandle<Entity>(TransactionManager transactionManager, Entity entity, bool goDeep, DeepLoadType deepLoadType, System.Type[] childTypes, FennoLia.Data.DeepSession list)
		where Entity : IEntity, new();
}
