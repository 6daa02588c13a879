/*
 * Test fixtures that write object definitions, field definitions, ACL rows and profile data
 * straight through the DataRepository providers, bypassing the services. They also hand out
 * clients for the services under test at TestRealm.HostUrl. Each insert helper that creates a
 * definition returns the new row's Guid, so callers can hang ACL and field rows onto it. Objects
 * and Fields build a new client on every read.
 */
using System;
using System.ServiceModel;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;
using SecurityAgent.FieldSecurityServiceReference;
using SecurityAgent.ObjectSecurityServiceReference;

namespace Security.Tests
{
    /// <summary>Object, field, ACL and settings rows through the data layer, and the clients.</summary>
    public static class Rows
    {
        public static ObjectSecurityServiceClient Objects
        {
            get { return new ObjectSecurityServiceClient(new BasicHttpBinding(), new EndpointAddress(TestRealm.HostUrl + "ObjectSecurityService")); }
        }

        public static FieldSecurityServiceClient Fields
        {
            get { return new FieldSecurityServiceClient(new BasicHttpBinding(), new EndpointAddress(TestRealm.HostUrl + "FieldSecurityService")); }
        }

        public static IObjectSettingService Settings
        {
            // Opened on the ObjectSecurityService endpoint, so SetObjectSetting reaches the same
            // service that Objects talks to.
            get { return TestRealm.Channel<IObjectSettingService>("ObjectSecurityService"); }
        }

        /// <summary>
        /// Defaults are category "none", an empty owner role and field-level security 0. ObjectId
        /// is a fresh Guid that ACL and field rows then reference.
        /// </summary>
        public static Guid Object(Guid app, string name, string category = "none", string ownerRole = "", int fieldLevelSecurity = 0)
        {
            ObjectDefinition o = new ObjectDefinition { ObjectId = Guid.NewGuid(), ObjectName = name, ApplicationKey = app, OwnerRole = ownerRole, Added = DateTime.Now, FieldLevelSecurity = fieldLevelSecurity, ObjectCategory = category };
            DataRepository.ObjectDefinitionProvider.Insert(o);
            return o.ObjectId;
        }

        /// <summary>own and all are masks of read 1, create 2, update 4, delete 8.</summary>
        public static void ObjectAcl(Guid obj, string role, int own, int all)
        {
            // Each flag tests one bit on its own. For example, own 11 (1+2+8) sets read, create
            // and delete, and all 13 (1+4+8) sets read, update and delete; bits above 8 are
            // ignored.
            DataRepository.ObjectAclProvider.Insert(new ObjectAcl
            {
                ObjectId = obj, RoleName = role, Added = DateTime.Now,
                OwnAllowRead = (own & 1) > 0, OwnAllowCreate = (own & 2) > 0, OwnAllowUpdate = (own & 4) > 0, OwnAllowDelete = (own & 8) > 0,
                AllAllowRead = (all & 1) > 0, AllAllowCreate = (all & 2) > 0, AllAllowUpdate = (all & 4) > 0, AllAllowDelete = (all & 8) > 0
            });
        }

        public static Guid Field(Guid obj, string name)
        {
            // Every field is stored with the type "String", which claims report back as
            // FieldDataType.
            FieldDefinition f = new FieldDefinition { FieldId = Guid.NewGuid(), ObjectId = obj, FieldName = name, FieldDataType = "String" };
            DataRepository.FieldDefinitionProvider.Insert(f);
            return f.FieldId;
        }

        /// <summary>own and all are masks of read 1 and update 4.</summary>
        public static void FieldAcl(Guid field, string role, int own, int all)
        {
            // Only bits 1 and 4 are read, so a mask of 15 sets the same two flags as 5, and create
            // or delete bits are dropped.
            DataRepository.FieldAclProvider.Insert(new FieldAcl
            {
                FieldId = field, RoleName = role, Added = DateTime.Now,
                OwnAllowRead = (own & 1) > 0, OwnAllowUpdate = (own & 4) > 0, AllAllowRead = (all & 1) > 0, AllAllowUpdate = (all & 4) > 0
            });
        }

        public static void Profile(Guid app, string name, string xml)
        {
            // The xml is stored as given, with LastUpdated set to now.
            DataRepository.UserProfileDataProvider.Insert(new UserProfileData { ApplicationKey = app, UserName = name, ProfileData = xml, LastUpdated = DateTime.Now });
        }
    }

    /// <summary>SetObjectSetting, which no proxy of the product carries.</summary>
    [ServiceContract(Name = "IObjectSecurityService")]
    public interface IObjectSettingService
    {
        /// <summary>
        /// The ServiceContract Name and these Action and ReplyAction strings have to match the
        /// host's operation for WCF to dispatch the call there. The FaultContract makes a refusal
        /// arrive as FaultException&lt;UnauthorizedAccessFault&gt;.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IObjectSecurityService/SetObjectSetting", ReplyAction = "http://tempuri.org/IObjectSecurityService/SetObjectSettingResponse")]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        bool SetObjectSetting(string applicationKey, string userToken, string objectName, string setting, string value);
    }
}
