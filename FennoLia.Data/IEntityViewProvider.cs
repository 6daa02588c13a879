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
	public interface IEntityViewProvider <Entity> where Entity: new()
	{						
		///<summary>
		///	Gets entities based on a WHERE clause, an ORDERBY clause and ranges paging clause
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="whereClause">A normal WHERE clause, e.g. x = 1 And y = @y could be: where 'a' = 1 And 'b' LIKE 'bla%' or NULL for nothing to filter</param>
		///<param name="orderBy">An ORDER BY clause along with ASC or DESC if any e.g. x DESC, y ASC</param>
		///<param name="start">The first result record rank to fetch (minimum value is 0 which is the first row)</param>
		///<param name="pageLength">The number of records to retrieve asked</param>
		///<param name="count">OUT, the number of records totally available for the given filter.</param>		
		///<returns>A filtered collection of Entity where Entity is the entity type.</returns>
		VList<Entity> Get(TransactionManager mgr, string whereClause, string orderBy, int start, int pageLength, out int count);
		
		///<summary>
		///	Gets entities based on a WHERE clause, an ORDERBY clause and ranges paging clause
		///</summary>
		///<param name="mgr">The TransactionManager for this method</param>
		///<param name="whereClause">A normal WHERE clause, e.g. x = 1 And y = @y could be: where 'a' = 1 And 'b' LIKE 'bla%' or NULL for nothing to filter</param>
		///<param name="orderBy">An ORDER BY clause along with ASC or DESC if any e.g. x DESC, y ASC</param>
		///<param name="start">The first result record rank to fetch (minimum value is 0 which is the first row)</param>
		///<param name="pageLength">The number of records to retrieve asked</param>
		///<param name="count">OUT, the number of records totally available for the given filter.</param>		
		///<returns>A filtered collection of Entity where Entity is the entity type.</returns>
		VList<Entity> GetPaged(TransactionManager mgr, string whereClause, string orderBy, int start, int pageLength, out int count);

		///<summary>
		/// Gets All entities (records) for an entity (Table in database)
		///<summary>
		///<returns>A filtered collection of Entity where Entity is the entity type.</returns>
		VList<Entity> GetAll(TransactionManager mgr, int start, int pageLength, out int count);
		
		
		/// <exclude/>
		VList<Entity> Find(TransactionManager mgr, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count);
	}
}
