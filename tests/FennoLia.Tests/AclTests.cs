/*
 * Checks that Repository reads object ACLs, field definitions and field ACLs by application key
 * and object and field names, returning what was inserted through the DataRepository providers.
 * The rows are compared column by column through object arrays, so a value read into the wrong
 * property shows up as a mismatch.
 */
using System;
using System.Linq;
using FennoLia;
using FennoLia.Data;
using FennoLia.Entities;
using Xunit;

namespace Security.Tests
{
	public class AclTests
	{
		[Fact]
		public void ObjectAndFieldAclsAreReadByName()
		{
			Guid app = Rows.Application(Rows.Realm().RealmId);
			ObjectDefinition invoice = Rows.Object(app, "Invoice", "billing");
			// The flags alternate (Own: true, false, true, false; All: false, true, false, true),
			// so a read that swaps Own and All, or two neighbouring rights, changes the compared
			// array.
			ObjectAcl clerks = new ObjectAcl
			{
				ObjectId = invoice.ObjectId, RoleName = "clerks", OwnAllowRead = true, OwnAllowCreate = false, OwnAllowUpdate = true,
				OwnAllowDelete = false, AllAllowRead = false, AllAllowCreate = true, AllAllowUpdate = false, AllAllowDelete = true, Added = Rows.Added
			};
			Assert.True(DataRepository.ObjectAclProvider.Insert(clerks));
			// This second role's ACL, with default flags, shows that GetObjectAcl returns every
			// role's row for the object.
			Assert.True(DataRepository.ObjectAclProvider.Insert(new ObjectAcl { ObjectId = invoice.ObjectId, RoleName = "managers", Added = Rows.Added }));
			FieldDefinition amount = new FieldDefinition { FieldId = Guid.NewGuid(), ObjectId = invoice.ObjectId, FieldName = "Amount", FieldDataType = "decimal", IsRequired = true, SecurityEnabled = false };
			Assert.True(DataRepository.FieldDefinitionProvider.Insert(amount));
			// Note gets no field ACL, which sets up the empty result checked at the end.
			Assert.True(DataRepository.FieldDefinitionProvider.Insert(new FieldDefinition { FieldId = Guid.NewGuid(), ObjectId = invoice.ObjectId, FieldName = "Note", FieldDataType = "string" }));
			FieldAcl amountAcl = new FieldAcl { FieldId = amount.FieldId, RoleName = "clerks", OwnAllowRead = true, OwnAllowUpdate = false, AllAllowRead = false, AllAllowUpdate = true, Added = Rows.Added };
			Assert.True(DataRepository.FieldAclProvider.Insert(amountAcl));

			// The object is looked up by application key and object name, not by its ObjectId.
			ObjectAcl[] acls = Repository.GetObjectAcl(app, "Invoice");
			Assert.Equal(new[] { "clerks", "managers" }, acls.Select(a => a.RoleName).OrderBy(n => n));
			ObjectAcl read = acls.Single(a => a.RoleName == "clerks");
			Assert.Equal(new object[] { clerks.ObjectAclid, invoice.ObjectId, true, false, true, false, false, true, false, true, Rows.Added },
				new object[] { read.ObjectAclid, read.ObjectId, read.OwnAllowRead, read.OwnAllowCreate, read.OwnAllowUpdate, read.OwnAllowDelete,
					read.AllAllowRead, read.AllAllowCreate, read.AllAllowUpdate, read.AllAllowDelete, read.Added });
			// An unknown object name gives null rather than an empty array.
			Assert.Null(Repository.GetObjectAcl(app, "Missing"));

			Assert.Equal(new[] { "Amount", "Note" }, Repository.GetObjectFields(app, "Invoice").Select(f => f.FieldName).OrderBy(n => n));
			FieldDefinition field = Repository.GetFieldDefinition(app, "Invoice", "Amount");
			Assert.Equal(new object[] { amount.FieldId, invoice.ObjectId, "decimal", true, false },
				new object[] { field.FieldId, field.ObjectId, field.FieldDataType, field.IsRequired, field.SecurityEnabled });
			// An unknown field name also gives null.
			Assert.Null(Repository.GetFieldDefinition(app, "Invoice", "Missing"));

			FieldAcl fieldAcl = Repository.GetFieldAcl(app, "Invoice", "Amount").Single();
			Assert.Equal(new object[] { amountAcl.FieldAclid, amount.FieldId, "clerks", true, false, false, true, Rows.Added },
				new object[] { fieldAcl.FieldAclid, fieldAcl.FieldId, fieldAcl.RoleName, fieldAcl.OwnAllowRead, fieldAcl.OwnAllowUpdate, fieldAcl.AllAllowRead, fieldAcl.AllAllowUpdate, fieldAcl.Added });
			// A known field with no ACL rows gives an empty collection, unlike the null returned
			// for an unknown object.
			Assert.Empty(Repository.GetFieldAcl(app, "Invoice", "Note"));
		}
	}
}
