	
/*
 * Names the entities linked to an ApplicationDefination, tagging each enum member with the entity
 * or TList type it holds.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum ApplicationDefinationChildEntityTypes
	{
		[ChildEntityType(typeof(Realm))]
		Realm,
		
		/// <summary>
		/// Collection members carry TList types, while Realm is a single reference.
		/// </summary>
		[ChildEntityType(typeof(TList<ApplicationRoleMapping>))]
		ApplicationRoleMappingCollection,
		
		[ChildEntityType(typeof(TList<UserProfileData>))]
		UserProfileDataCollection,
		
		[ChildEntityType(typeof(TList<ObjectDefinition>))]
		ObjectDefinitionCollection,
		
		[ChildEntityType(typeof(TList<SecurityToken>))]
		SecurityTokenCollection,
	}
	
}
