namespace FennoLia
{
	/// <summary>
	/// Restriction requirements for applicatons using the security repository.
	/// 
	/// these requirements are not enforced by the Repository, they are 
	/// available to be used when setting up access control
	/// </summary>
	public enum UseRealmRoleRequirement
	{
		/// <summary>
		/// AllwaysUseRealmGroup use the realm group even if they are in the
		/// role that is being requested
		/// </summary>
		Allways,
		/// <summary>
		/// OptionalRealmGroup use the realm role if it exists, however can be
		/// in the application role
		/// </summary>
		Optional, 
		/// <summary>
		/// Application will not use realmgroup roles
		/// </summary>
		NotAllowed
	
	}

	/// <summary>
	/// defines if a application object requires security
	/// </summary>
	public enum ObjectSecurityRequirement
	{
		/// <summary>
		/// No security is required on this object
		/// </summary>
		NotRequired,	        
		/// <summary>
		/// Security is optional but does control access when
		/// defined.
		/// </summary>
		Optional,	       
		/// <summary>
		/// Security is required on allways evaluated on this object
		/// </summary>
		Required	    
	}

	/// <summary>
	/// Field-level counterpart of ObjectSecurityRequirement, with the same three levels: not
	/// evaluated, evaluated only when defined, and always evaluated.
	/// </summary>
	public enum FieldSecurityRequirement
	{
		/// <summary>
		/// Fields are not evaluated for access
		/// </summary>
		NotRequired,
		/// <summary>
		/// Fields are evaluated if specified
		/// </summary>
		Optional,
		/// <summary>
		/// Fields are always evaluated
		/// </summary>
		Required
	}

	/// <summary>
	/// Defines what access level is give on a object or field
	/// </summary>
	public enum SecurityAccessMode
	{
		/// <summary>
		/// Deny All access to an object or field value.
		/// </summary>
		DenyAll = 0,
		/// <summary>
		/// Allows reading access to an object ot a field value.
		/// </summary>
		AllowRead = 1,
		/// <summary>
		/// Allows creating access to an object or field value.
		/// </summary>
		AllowCreate = 2,
		/// <summary>
		/// Allows updating an object or field value.
		/// </summary>
		AllowUpdate = 4,
		/// <summary>
		/// Allows all access except deleting of an object or field value.
		/// </summary>
		DenyDelete = 7,
		/// <summary>
		/// Allows deleting an object or field value.
		/// </summary>
		AllowDelete = 8,
		/// <summary>
		/// Allows all access except updating of an object or field value.
		/// </summary>
		DenyUpdate = 11,
		/// <summary>
		/// Allows all access except creating of an object or field value.
		/// </summary>
		DenyCreate = 13,
		/// <summary>
		/// Allows all access except reading of an object or field value.
		/// </summary>
		DenyRead = 14,
		/// <summary>
		/// Allows all access an object or field value.
		/// </summary>
		AllowAll = 15
	}
}
