using System;

using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Provides the signature of the generated DeepSave methods.
	/// </summary>
	/// <typeparam name="Entity">The type of Entity entity which is an IEntity.</typeparam>
	/// <param name="transactionManager">The transaction manager object that this method uses.
	///		<remarks>
	///			You do not have any isolated transaction, all is executed within the TransactionManager objet.
	///		</remarks>
	///	</param>
	/// <param name="entityList">The target entities for which to save additionals Deep properties.</param>
	/// <param name="saveType">The behavior to use to save the properties.</param>
	/// <param name="childTypes">An array of types containing the references which should be saved.</param>
	/// <param name="list">The current data structure to avoid redundant requests.
	///		<remarks>The keys are typeof(EntityType) the typed dictionary should always be the TList{IEntity} 
	///		It may contain all the list updated as [key(Type) or TList] as a sub-result of the intial call to DeepSave.
	///		Use to replace the save method on each IEntity immplementation in the TList.    
	///		</remarks>
	///	</param>
	public delegate bool DeepSaveHandle<Entity>(TransactionManager transactionManager, TList<Entity> entityList, DeepSaveType saveType, System.Type[] childTypes, FennoLia.Data.DeepSession list)
		where Entity : IEntity, new();

	/// <summary>
	/// Provides the signature of the generated DeepSave methods.
	/// </summary>
	/// <typeparam name="Entity">The type of Entity entity which is an IEntity.</typeparam>
	/// <param name="transactionManager">The transaction manager object that this method uses.
	///		<remarks>
	///			You do not have any isolated transaction, all is executed within the TransactionManager objet.
	///		</remarks>
	///	</param>
	/// <param name="entity">The target entity for which to save additionals Deep properties.</param>
	/// <param name="saveType">The behavior to use to save the properties.</param>
	/// <param name="childTypes">An array of types containing the references which should be saved.</param>
	/// <param name="list">The current data structure to avoid redundant requests.
	///		<remarks>The keys are typeof(EntityType)
	///		It should contain the current object at typeof(EntityType).
	///		It may contain all the list updated as [key(Type) or TList] as a sub-result of the intial call to DeepSave.
	///		Use to third the save method on IEntity object. 
	///		</remarks>
	///	</param>
	public delegate bool DeepSaveSingleHandle<Entity>(TransactionManager transactionManager, Entity entity, DeepSaveType saveType, System.Type[] childTypes, FennoLia.Data.DeepSession list)
		where Entity : IEntity, new();
}
