	
/*
 * Names a FieldDefinition's related entities: its ObjectDefinition and a TList of FieldAcl
 * records.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum FieldDefinitionChildEntityTypes
	{
		[ChildEntityType(typeof(ObjectDefinition))]
		ObjectDefinition,
		
		[ChildEntityType(typeof(TList<FieldAcl>))]
		FieldAclCollection,
	}
	
}
