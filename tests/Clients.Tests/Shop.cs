using System;
using System.Web.Security;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;
using SecurityAgent.Client;
using SecurityAgent.Client.WinForm;

namespace Security.Tests
{
    /// <summary>
    /// An application of a new realm under strict object security: Order (category Sales), which
    /// the role Clerk may read and update, with its field Total (allow mode), which Clerk may read,
    /// both with settings; and Invoice (category Finance), open to no role. A user in Clerk and
    /// Auditor and an outsider in no role are signed in to it.
    /// </summary>
    [Serializable]
    public class Shop
    {
        public string Key, Clerk, Auditor, User, Token, Outsider, OutsiderToken;

        public Shop()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication(objectSecurity: 2);
            Key = app.ToString();
            // SQLite hands the roles back in binary order (Clerk before auditor), not in the
            // order of the default string comparer.
            Clerk = TestRealm.Unique("Clerk");
            Auditor = TestRealm.Unique("auditor");
            Guid order = AddObject(app, "Order", "Sales", 2);
            AddObject(app, "Invoice", "Finance", 0);
            DataRepository.ObjectAclProvider.Insert(new ObjectAcl { ObjectId = order, RoleName = Clerk, AllAllowRead = true, AllAllowUpdate = true, Added = DateTime.Now });
            FieldDefinition total = new FieldDefinition { FieldId = Guid.NewGuid(), ObjectId = order, FieldName = "Total", FieldDataType = "Decimal" };
            DataRepository.FieldDefinitionProvider.Insert(total);
            DataRepository.FieldAclProvider.Insert(new FieldAcl { FieldId = total.FieldId, RoleName = Clerk, AllAllowRead = true, Added = DateTime.Now });
            AddSettings(app, "O_Order", "<Profile><Color>red</Color></Profile>");
            AddSettings(app, "F_Order_Total", "<Profile><Width>10</Width></Profile>");
            User = realm.AddUser();
            realm.AddToRole(User, Clerk);
            realm.AddToRole(User, Auditor);
            Token = realm.SignIn(app, User);
            Outsider = realm.AddUser();
            OutsiderToken = realm.SignIn(app, Outsider);
        }

        /// <summary>Puts a SASPrincipal with the user's SASIdentity on the thread, as an application does after sign-in.</summary>
        public void Attach(string user, string token)
        {
            SASPrincipal.Attach(new SASIdentity(new FormsIdentity(new FormsAuthenticationTicket(user, false, 30)), token), new SASUserManager(), Key, token);
        }

        private static Guid AddObject(Guid app, string name, string category, int fieldLevelSecurity)
        {
            ObjectDefinition o = new ObjectDefinition { ObjectId = Guid.NewGuid(), ObjectName = name, ApplicationKey = app, OwnerRole = "", Added = DateTime.Now, FieldLevelSecurity = fieldLevelSecurity, ObjectCategory = category };
            DataRepository.ObjectDefinitionProvider.Insert(o);
            return o.ObjectId;
        }

        private static void AddSettings(Guid app, string name, string xml)
        {
            DataRepository.UserProfileDataProvider.Insert(new UserProfileData { ApplicationKey = app, UserName = name, ProfileData = xml, LastUpdated = DateTime.Now });
        }
    }
}
