	
/*
 * Names the single FieldDefinition entity linked to a FieldAcl.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum FieldAclChildEntityTypes
	{
		[ChildEntityType(typeof(FieldDefinition))]
		FieldDefinition,
	}
	
}
