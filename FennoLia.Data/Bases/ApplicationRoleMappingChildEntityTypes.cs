	
/*
 * Names the single ApplicationDefination entity linked to an ApplicationRoleMapping.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum ApplicationRoleMappingChildEntityTypes
	{
		[ChildEntityType(typeof(ApplicationDefination))]
		ApplicationDefination,
	}
	
}
