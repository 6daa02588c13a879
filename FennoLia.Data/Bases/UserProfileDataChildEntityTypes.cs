	
/*
 * Names the single ApplicationDefination entity linked to a UserProfileData.
 */
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	public enum UserProfileDataChildEntityTypes
	{
		[ChildEntityType(typeof(ApplicationDefination))]
		ApplicationDefination,
	}
	
}
