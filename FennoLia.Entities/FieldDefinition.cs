using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table FieldDefinition: a field of an object that field ACLs guard.
	/// </summary>
	public class FieldDefinition : EntityBase, IEntityId<FieldDefinitionKey>
	{
		private Guid fieldId;
		private Guid objectId;
		private string fieldName;
		private string fieldDataType;
		private bool isRequired;
		private bool securityEnabled;

		/// <summary>Gets or sets column FieldID, the primary key.</summary>
		public Guid FieldId
		{
			get { return fieldId; }
			set { SetColumn(ref fieldId, value); }
		}

		/// <summary>Gets or sets the primary key as stored, used to find the row on update.</summary>
		public Guid OriginalFieldId { get; set; }

		/// <summary>Gets or sets column ObjectID.</summary>
		public Guid ObjectId
		{
			get { return objectId; }
			set { SetColumn(ref objectId, value); }
		}

		/// <summary>Gets or sets column FieldName.</summary>
		public string FieldName
		{
			get { return fieldName; }
			set { SetColumn(ref fieldName, value); }
		}

		/// <summary>Gets or sets column FieldDataType.</summary>
		public string FieldDataType
		{
			get { return fieldDataType; }
			set { SetColumn(ref fieldDataType, value); }
		}

		/// <summary>Gets or sets column IsRequired.</summary>
		public bool IsRequired
		{
			get { return isRequired; }
			set { SetColumn(ref isRequired, value); }
		}

		/// <summary>Gets or sets column SecurityEnabled.</summary>
		public bool SecurityEnabled
		{
			get { return securityEnabled; }
			set { SetColumn(ref securityEnabled, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public FieldDefinitionKey EntityId
		{
			get { return new FieldDefinitionKey { FieldId = FieldId }; }
		}

		/// <summary>Gets or sets the object named by <see cref="ObjectId"/>.</summary>
		public ObjectDefinition ObjectIdSource { get; set; }

		/// <summary>Gets or sets the ACLs of this field.</summary>
		public TList<FieldAcl> FieldAclCollection { get; set; }
	}

	/// <summary>
	/// The primary key of a <see cref="FieldDefinition"/>.
	/// </summary>
	public class FieldDefinitionKey : IEntityKey
	{
		/// <summary>Gets or sets the FieldID.</summary>
		public Guid FieldId { get; set; }
	}

	/// <summary>
	/// The columns of table FieldDefinition.
	/// </summary>
	public enum FieldDefinitionColumn
	{
		[ColumnEnum("FieldID", typeof(Guid), DbType.Guid)]
		FieldId = 1,
		[ColumnEnum("ObjectID", typeof(Guid), DbType.Guid)]
		ObjectId,
		[ColumnEnum("FieldName", typeof(string), DbType.String)]
		FieldName,
		[ColumnEnum("FieldDataType", typeof(string), DbType.String)]
		FieldDataType,
		[ColumnEnum("IsRequired", typeof(bool), DbType.Boolean)]
		IsRequired,
		[ColumnEnum("SecurityEnabled", typeof(bool), DbType.Boolean)]
		SecurityEnabled
	}
}
