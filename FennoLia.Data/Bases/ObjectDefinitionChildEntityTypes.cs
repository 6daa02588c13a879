	
/*
 * Names an ObjectDefinition's related entities: one ApplicationDefination, plus TList collections
 * of FieldDefinition and ObjectAcl, each member tagged with its type.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum ObjectDefinitionChildEntityTypes
	{
		[ChildEntityType(typeof(ApplicationDefination))]
		ApplicationDefination,
		
		[ChildEntityType(typeof(TList<FieldDefinition>))]
		FieldDefinitionCollection,
		
		[ChildEntityType(typeof(TList<ObjectAcl>))]
		ObjectAclCollection,
	}
	
}
