	
/*
 * Names the single ObjectDefinition entity linked to an ObjectAcl.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum ObjectAclChildEntityTypes
	{
		[ChildEntityType(typeof(ObjectDefinition))]
		ObjectDefinition,
	}
	
}
