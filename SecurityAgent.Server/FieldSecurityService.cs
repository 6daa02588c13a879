/*
 * Computes a user's access to one field of an application object as a bitmask, and serves
 * per-field settings stored as XML profile data. GetFieldAuthorization validates the token, loads
 * the application and object definitions, keeps the field ACL rules whose role the user holds, and
 * folds them into bits. IsFieldAuthorized and GetFieldClaim derive their answers from that mask.
 * The two settings methods first require read access, then fetch a profile entry keyed by object
 * and field name. Exceptions inside the try blocks are rethrown as a FaultException carrying only
 * the original message.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.ApplicationServices;
using FennoLia;
using FennoLia.Entities;
using System.Xml.Linq;
using System.Linq;

namespace SecurityAgent
{
    [SecurityExceptionHandler]
    public class FieldSecurityService : IFieldSecurityService
    {
        public bool IsFieldAuthorized(String applicationKey, string userToken, string objectName, string fieldName, int operation)
        {
            int authorization = GetFieldAuthorization(applicationKey, userToken, objectName, fieldName);

            // Any shared bit is enough: a mask of 5 tested with operation 4 gives 4, so true,
            // while operation 0 always yields false.
            int result = authorization & operation;

            return (result > 0);
        }

        public int GetFieldAuthorization(String applicationKey, string userToken, string objectName, string fieldName)
        {
            int returnVal = 0;

            try
            {
                // The token is checked before any definitions are loaded; a malformed
                // applicationKey makes new Guid throw, which the catch turns into a fault.
                FennoLia.Repository.ValidUserToken(new Guid(applicationKey), userToken);

                ApplicationDefination app = FennoLia.Repository.GetApplicationDefinition(new Guid(applicationKey));
                ObjectDefinition obj = FennoLia.Repository.GetObjectDefinition(app.ApplicationKey, objectName);

                // With no field-level security required, the method returns 15 (bits 1, 2, 4 and
                // 8) without any role lookups.
                if (obj.FieldLevelSecurity == (int)FieldSecurityRequirement.NotRequired)
                    return 15;

                RoleProviderService roleProvider = new RoleProviderService();

                bool isOwner = false;

                // Ownership is decided once; a null or empty OwnerRole leaves isOwner false, so
                // only the All* flags of each rule are consulted.
                if (!String.IsNullOrEmpty(obj.OwnerRole))
                {
                    if (roleProvider.IsUserInRole(applicationKey, userToken, String.Empty, obj.OwnerRole))
                    {
                        isOwner = true;
                    }
                }

                FieldAcl[] rules = FennoLia.Repository.GetFieldAcl(app.ApplicationKey, objectName, fieldName);

                List<FieldAcl> effectiveRules = new List<FieldAcl>();

                // Only rules for roles the user is in take part, and each matching rule is applied
                // separately in the loops below.
                foreach (FieldAcl rule in rules)
                {
                    if (roleProvider.IsUserInRole(applicationKey, userToken, String.Empty, rule.RoleName))
                    {
                        effectiveRules.Add(rule);
                    }
                }

                // Optional mode starts fully allowed and any effective rule can only remove bits:
                // AND with 14 clears read (1) and AND with 11 clears update (4). For example, two
                // rules where one denies read give 15 & 14 = 14. Create (2) and delete (8) are
                // never cleared, and no matching rules leaves 15.
                if (obj.FieldLevelSecurity == (int)FieldSecurityRequirement.Optional)
                {
                    //default allow
                    returnVal = 15;
                    //deny mode

                    if (effectiveRules.Count > 0)
                    {
                        foreach (FieldAcl rule in effectiveRules)
                        {
                            if (isOwner)
                            {
                                if (!rule.OwnAllowRead)
                                    returnVal = returnVal & 14;

                                if (!rule.OwnAllowUpdate)
                                    returnVal = returnVal & 11;

                            }
                            else
                            {
                                if (!rule.AllAllowRead)
                                    returnVal = returnVal & 14;

                                if (!rule.AllAllowUpdate)
                                    returnVal = returnVal & 11;

                            }
                        }
                    }
                }
                else
                {
                    //default deny
                    returnVal = 0;

                    // Every other setting starts at 0, and any effective rule can grant read (1)
                    // or update (4) by OR, so the mask here is at most 5 and never includes create
                    // or delete.
                    if (effectiveRules.Count > 0)
                    {
                        foreach (FieldAcl rule in effectiveRules)
                        {
                            if (isOwner)
                            {
                                if (rule.OwnAllowRead)
                                    returnVal = returnVal | 1;

                                if (rule.OwnAllowUpdate)
                                    returnVal = returnVal | 4;
                            }
                            else
                            {
                                if (rule.AllAllowRead)
                                    returnVal = returnVal | 1;

                                if (rule.AllAllowUpdate)
                                    returnVal = returnVal | 4;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message is kept, so the exception type and stack trace do not reach the
                // caller.
                throw new FaultException(ex.Message);
            }


            return returnVal;
        }

        public FieldClaim GetFieldClaim(string applicationKey, string userToken, string objectName, string fieldName)
        {
            try
            {
                FennoLia.Repository.ValidUserToken(new Guid(applicationKey), userToken);

                ApplicationDefination app = FennoLia.Repository.GetApplicationDefinition(new Guid(applicationKey));
                ObjectDefinition obj = FennoLia.Repository.GetObjectDefinition(app.ApplicationKey, objectName);
                // A missing object or field is reported as a fault whose reason is this message.
                if (obj == null)
                {
                    throw new Exception("Invalid Object");
                }

                FieldDefinition field = FennoLia.Repository.GetFieldDefinition(app.ApplicationKey, objectName, fieldName);
                if (field == null)
                {
                    throw new Exception("Invalid Field");
                }

                // This call validates the token and reloads the definitions a second time.
                int authorization = this.GetFieldAuthorization(applicationKey, userToken, objectName, fieldName);

                FieldClaim claim = new FieldClaim();
                claim.ObjectKey = obj.ObjectId;
                claim.ObjectName = obj.ObjectName;
                claim.FieldKey = field.FieldId;
                claim.FieldName = field.FieldName;
                claim.FieldDataType = field.FieldDataType;
                claim.FieldAccess = new AccessLevel();
                // ObjectKey on the access level holds the field's id, not the object's.
                claim.FieldAccess.ObjectKey = field.FieldId;
                // Bits decode as 1 read, 2 create, 4 update, 8 delete; for example, a mask of 14
                // gives read false and the other three true.
                claim.FieldAccess.AllowRead = ((authorization & 1) > 0);
                claim.FieldAccess.AllowCreate = ((authorization & 2) > 0);
                claim.FieldAccess.AllowDelete = ((authorization & 8) > 0);
                claim.FieldAccess.AllowUpdate = ((authorization & 4) > 0);

                return claim;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        private string MakeFieldSettingKey(string objectName, string fieldName)
        {
            // Names are trimmed, so " Order " and "Total " give "F_Order_Total"; a null name
            // throws.
            return "F_" + objectName.Trim() + "_" + fieldName.Trim();
        }

        public string GetFieldSettingValue(String applicationKey, string userToken, string objectName, string fieldName, string setting)
        {
            // This check sits outside the try, so the typed UnauthorizedAccessFault reaches the
            // caller without being rewrapped as a plain FaultException.
            if (!this.IsFieldAuthorized(applicationKey, userToken, objectName, fieldName, (int)Models.ObjectPermissionType.Read))
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault() { Application = applicationKey, Object = objectName, Operation = "Read Settings" },
                new FaultReason("Unauthorized access attempt recorded"));

            try
            {
                // The lookup uses only the application key and the setting key; userToken is not
                // passed, so the entry is not chosen per user.
                UserProfileData data = FennoLia.Repository.GetUserProfileData(new Guid(applicationKey), MakeFieldSettingKey(objectName, fieldName));
                string settingValue = String.Empty;

                // Missing profile data returns null, whereas a present document without the named
                // setting returns an empty string.
                if (data == null)
                    return null;

                XDocument doc = XDocument.Parse(data.ProfileData);

                // Only direct children of the root whose name matches setting are considered, and
                // the first match wins; a setting that is not a valid XML name throws and becomes
                // a fault.
                var settingNode = from en in doc.Root.Elements(setting)
                                  select en;

                XElement theSetting = settingNode.FirstOrDefault();

                if (theSetting != null)
                    settingValue = theSetting.Value;

                return settingValue;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        public string GetFieldSettings(String applicationKey, string userToken, string objectName, string fieldName)
        {
            if (!this.IsFieldAuthorized(applicationKey, userToken, objectName, fieldName, (int)Models.ObjectPermissionType.Read))
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault() { Application = applicationKey, Object = objectName, Operation = "Read Settings" },
                new FaultReason("Unauthorized access attempt recorded"));

            try
            {
                UserProfileData data = FennoLia.Repository.GetUserProfileData(new Guid(applicationKey), MakeFieldSettingKey(objectName, fieldName));

                if (data == null)
                    return null;

                // The stored XML text is returned unparsed.
                return data.ProfileData;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }
    }
}
