using System.Data;

using FennoLia.Entities;

namespace FennoLia.Data
{
	///<summary>
	///	This class allow a Typed class to access the database layer.
	/// The <c>ITransactionManager</c> is used to execute command within a transaction or not.
	///	This interface describe the base that any repository class must inherits from.
	///	The NetTiers generator will create for each entity a corresponding repo   
	///	e.g. If you have an entity Foo, the class FooRepository will implements IRepository<Foo>
	///</summary>	
	public interface IEntityProvider <Entity, EntityKey> where Entity: IEntityId<EntityKey>, new() where EntityKey: IEntityKey, new()
	{
		///<summary>
		///	Gets an IEntity object by its primary key
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="key">The EntityKey where Entity is the entity type and Key is the primary key type</param>
		///<returns>A record as an Entity instance</returns>
		Entity Get(TransactionManager mgr, EntityKey key);
		
		///<summary>
        /// Gets All entities (records) for an entity (Table in database)
		///<summary>
		///<returns>A TList collection of Entity where Entity is the entity type and Key is the primary key type</returns>
		TList<Entity> GetAll(TransactionManager mgr);

		///<summary>
		///	Gets entities based on a WHERE clause, an ORDERBY clause and ranges paging clause
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="whereClause">A normal WHERE clause, e.g. x = 1 And y = @y could be: where 'a' = 1 And 'b' LIKE 'bla%' or NULL for nothing to filter</param>
		///<param name="orderBy">An ORDER BY clause along with ASC or DESC if any e.g. x DESC, y ASC</param>
		///<param name="start">The first result record rank to fetch (minimum value is 0 which is the first row)</param>
		///<param name="pageLength">The number of records to retrieve asked</param>
		///<param name="count">OUT, the number of records totally available for the given filter.</param>		
		///<returns>A filtered collection of Entity where Entity is the entity type and Key is the primary key type</returns>
		TList<Entity> GetPaged(TransactionManager mgr, string whereClause, string orderBy, int start, int pageLength, out int count);

		///<summary>
		///	Inserts an entity and returns the primary key as an EntityKey where EntityKey is the primary key type and Entity is the entity type.
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="entity">The entity to insert</param>
		bool Insert(TransactionManager mgr, Entity entity);

		///<summary>
		///	Updates a specified entity where Entity is the entity type and Key is the primary key type.
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="entity">The entity to update</param>
		bool Update(TransactionManager mgr, Entity entity);

		///<summary>
		///	Deletes an entity from the datasource where Entity is the entity type and Key is the primary key type.
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="entity">The entity to delete</param>
		bool Delete(TransactionManager mgr, Entity entity);

		///<summary>
		/// Saves/Updates and eventually reload the given entity
		/// The entity <c>Reload</c> method parameter indicates whether or not to reload it.
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="entity">The Entity to be save/updated.</param>
		///<returns>The Entity object saved.</returns>
		Entity Save(TransactionManager mgr, Entity entity);

        /// <summary>
        /// Deep Saves/Updates a given entity
        /// </summary>
        /// <param name="mgr">The TransactionManager for this method</param>
        /// <param name="entity">The Entity to be save/updated.</param>
        /// <remarks>Apply the Deep pattern.</remarks>
        /// <returns>true if succeed, false otherwise</returns>
	    bool DeepSave(TransactionManager mgr, Entity entity);	
	}
}
