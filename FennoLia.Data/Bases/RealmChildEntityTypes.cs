	
/*
 * Names a Realm's related entities, both TList collections: ApplicationDefination and
 * SecurityToken records.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum RealmChildEntityTypes
	{
		[ChildEntityType(typeof(TList<ApplicationDefination>))]
		ApplicationDefinationCollection,
		
		[ChildEntityType(typeof(TList<SecurityToken>))]
		SecurityTokenCollection,
	}
	
}
