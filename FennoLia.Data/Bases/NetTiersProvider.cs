using System;
using FennoLia.Data;
using FennoLia.Data.Bases;
using FennoLia.Entities;

namespace FennoLia.Data.Bases
{	
	/// <summary>
	///	This class is the base class for any <see cref="NetTiersProviderBase"/> implementation.
	///	It exposes a list of available implementation of <see cref="NetTiersProviderBase"/> available
	///	for the different entities.
	/// </summary>
	public abstract class NetTiersProvider : NetTiersProviderBase
	{	
	
		#region Properties
	
			///<summary>
			/// The Provider you can use to access the datasource for <c>Realm</c> objects.
			///</summary>
			public virtual RealmProviderBase RealmProvider
			{
				// This getter always throws here, so a concrete provider must override it before
				// Realm records can be reached.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>ApplicationDefination</c> objects.
			///</summary>
			public virtual ApplicationDefinationProviderBase ApplicationDefinationProvider
			{
				// Always throws unless a derived provider overrides it with a working
				// implementation.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>ApplicationRoleMapping</c> objects.
			///</summary>
			public virtual ApplicationRoleMappingProviderBase ApplicationRoleMappingProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>FieldAcl</c> objects.
			///</summary>
			public virtual FieldAclProviderBase FieldAclProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>UserProfileData</c> objects.
			///</summary>
			public virtual UserProfileDataProviderBase UserProfileDataProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>FieldDefinition</c> objects.
			///</summary>
			public virtual FieldDefinitionProviderBase FieldDefinitionProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>SecurityToken</c> objects.
			///</summary>
			public virtual SecurityTokenProviderBase SecurityTokenProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>ObjectDefinition</c> objects.
			///</summary>
			public virtual ObjectDefinitionProviderBase ObjectDefinitionProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
			///<summary>
			/// The Provider you can use to access the datasource for <c>ObjectAcl</c> objects.
			///</summary>
			public virtual ObjectAclProviderBase ObjectAclProvider
			{
				// Always throws unless overridden; callers need a concrete provider subclass.
				get {throw new NotImplementedException();}
			}
			
		#endregion
	}
}
