	
/*
 * Names the two single entities a SecurityToken links to: ApplicationDefination and Realm.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum SecurityTokenChildEntityTypes
	{
		[ChildEntityType(typeof(ApplicationDefination))]
		ApplicationDefination,
		
		[ChildEntityType(typeof(Realm))]
		Realm,
	}
	
}
