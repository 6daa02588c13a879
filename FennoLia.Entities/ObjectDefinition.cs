using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table ObjectDefinition: an object of an application that ACLs guard.
	/// </summary>
	public class ObjectDefinition : EntityBase, IEntityId<ObjectDefinitionKey>
	{
		private Guid objectId;
		private string objectName;
		private Guid applicationKey;
		private string schemaDefinition;
		private string ownerRole;
		private DateTime added;
		private bool audited;
		private int fieldLevelSecurity;
		private string objectCategory;

		/// <summary>Gets or sets column ObjectID, the primary key.</summary>
		public Guid ObjectId
		{
			get { return objectId; }
			set { SetColumn(ref objectId, value); }
		}

		/// <summary>Gets or sets the primary key as stored, used to find the row on update.</summary>
		public Guid OriginalObjectId { get; set; }

		/// <summary>Gets or sets column ObjectName.</summary>
		public string ObjectName
		{
			get { return objectName; }
			set { SetColumn(ref objectName, value); }
		}

		/// <summary>Gets or sets column ApplicationKey.</summary>
		public Guid ApplicationKey
		{
			get { return applicationKey; }
			set { SetColumn(ref applicationKey, value); }
		}

		/// <summary>Gets or sets column SchemaDefinition (may be null).</summary>
		public string SchemaDefinition
		{
			get { return schemaDefinition; }
			set { SetColumn(ref schemaDefinition, value); }
		}

		/// <summary>Gets or sets column OwnerRole.</summary>
		public string OwnerRole
		{
			get { return ownerRole; }
			set { SetColumn(ref ownerRole, value); }
		}

		/// <summary>Gets or sets column Added.</summary>
		public DateTime Added
		{
			get { return added; }
			set { SetColumn(ref added, value); }
		}

		/// <summary>Gets or sets column Audited.</summary>
		public bool Audited
		{
			get { return audited; }
			set { SetColumn(ref audited, value); }
		}

		/// <summary>Gets or sets column FieldLevelSecurity.</summary>
		public int FieldLevelSecurity
		{
			get { return fieldLevelSecurity; }
			set { SetColumn(ref fieldLevelSecurity, value); }
		}

		/// <summary>Gets or sets column ObjectCategory.</summary>
		public string ObjectCategory
		{
			get { return objectCategory; }
			set { SetColumn(ref objectCategory, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public ObjectDefinitionKey EntityId
		{
			get { return new ObjectDefinitionKey { ObjectId = ObjectId }; }
		}

		/// <summary>Gets or sets the application named by <see cref="ApplicationKey"/>.</summary>
		public ApplicationDefination ApplicationKeySource { get; set; }

		/// <summary>Gets or sets the fields of this object.</summary>
		public TList<FieldDefinition> FieldDefinitionCollection { get; set; }

		/// <summary>Gets or sets the ACLs of this object.</summary>
		public TList<ObjectAcl> ObjectAclCollection { get; set; }
	}

	/// <summary>
	/// The primary key of an <see cref="ObjectDefinition"/>.
	/// </summary>
	public class ObjectDefinitionKey : IEntityKey
	{
		/// <summary>Gets or sets the ObjectID.</summary>
		public Guid ObjectId { get; set; }
	}

	/// <summary>
	/// The columns of table ObjectDefinition. The provider reads a row with these values as the
	/// ordinals, so they are numbered from 0 in the order of the result set.
	/// </summary>
	public enum ObjectDefinitionColumn
	{
		[ColumnEnum("ObjectID", typeof(Guid), DbType.Guid)]
		ObjectId = 0,
		[ColumnEnum("ObjectName", typeof(string), DbType.String)]
		ObjectName,
		[ColumnEnum("ApplicationKey", typeof(Guid), DbType.Guid)]
		ApplicationKey,
		[ColumnEnum("SchemaDefinition", typeof(string), DbType.String)]
		SchemaDefinition,
		[ColumnEnum("OwnerRole", typeof(string), DbType.String)]
		OwnerRole,
		[ColumnEnum("Added", typeof(DateTime), DbType.DateTime)]
		Added,
		[ColumnEnum("Audited", typeof(bool), DbType.Boolean)]
		Audited,
		[ColumnEnum("FieldLevelSecurity", typeof(int), DbType.Int32)]
		FieldLevelSecurity,
		[ColumnEnum("ObjectCategory", typeof(string), DbType.String)]
		ObjectCategory
	}
}
