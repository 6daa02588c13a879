/*
 * Exposes a service that works out what a user may do with a named application object and stores
 * per-object settings. GetObjectAuthorization is the core: it validates the token, reads the
 * application's object security model, and builds a 4-bit mask (1 Read, 2 Create, 4 Update, 8
 * Delete) from the user's roles and the object's ACL rows. IsObjectAuthorized tests that mask, and
 * GetObjectClaim turns it into an ObjectClaim that GetAllObjects and GetObjectsByCategory collect
 * per object. The setting methods first pass IsObjectAuthorized, then read or rewrite an XML
 * profile record whose user name is "O_" plus the trimmed object name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using FennoLia;
using FennoLia.Entities;

namespace SecurityAgent
{
    /// <summary>
    /// Every public method takes the application key as a GUID string; a malformed key makes the
    /// Guid constructor throw, and most methods turn that into a FaultException.
    /// </summary>
    [SecurityExceptionHandler]
    public class ObjectSecurityService : IObjectSecurityService
    {
        /// <summary>
        /// Returns true when the user's mask and the requested operation share any bit. With
        /// permissions 5 (Read+Update), operation 2 gives 0 and false, while operation 4 gives 4
        /// and true. A combined operation such as 6 is true if either bit is granted, not both.
        /// </summary>
        public bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation)
        {
            int permissions = GetObjectAuthorization(applicationKey, userToken, objectName);

            // Exceptions from GetObjectAuthorization are not caught here, so they reach the caller
            // as the FaultException built there.
            int perm = permissions & operation;

            if (perm > 0) return true;
            else return false;
        }
        /// <summary>
        /// Returns the permission mask from 0 to 15, combining the application's security model,
        /// the owner role and the ACL rows whose role the user holds.
        /// </summary>
        public int GetObjectAuthorization(string applicationKey, string userToken, string objectName)
        {
            try
            {
                //1 Read
                //2 Create
                //4 Update
                //8 Delete
                //15 All

                int perm = 0;

                // The token is checked before any permission is computed, so a rejected token ends
                // the call through the catch below.
                FennoLia.Repository.ValidUserToken(new Guid(applicationKey), userToken);

                //If app does not support Object level security return ALL permissions
                FennoLia.Entities.ApplicationDefination app = FennoLia.Repository.GetApplicationDefinition(new Guid(applicationKey));

                if (app.ObjectSecurity == (int)Models.ObjectPermissionModel.NoSecurity)
                    return 15;

                //Get Object Record
                FennoLia.Entities.ObjectDefinition obj = FennoLia.Repository.GetObjectDefinition(app.ApplicationKey, objectName);

                // For an object with no definition, the strict model denies everything and any
                // other model grants Read only (1).
                if (obj == null)
                {
                    if (app.ObjectSecurity == (int)Models.ObjectPermissionModel.StrictAuthorizationRequired)
                        return 0;
                    else
                        return 1;
                }

                // The same role provider answers both the owner test and the per-ACL membership
                // tests below, each as a separate IsUserInRole call.
                RoleProviderService rps = new RoleProviderService();

                bool isOwner = false;

                // Ownership only changes which flag set of each ACL row is read: the Own* flags
                // for owners, the All* flags for everyone else.
                if (!string.IsNullOrEmpty(obj.OwnerRole))
                {
                    if (rps.IsUserInRole(applicationKey, userToken, string.Empty, obj.OwnerRole))
                    {
                        isOwner = true;
                    }
                }
                //Get Object Acl should always have record for all authorized roles
                FennoLia.Entities.ObjectAcl[] acls = FennoLia.Repository.GetObjectAcl(app.ApplicationKey, objectName);

                // Only ACL rows for roles the user holds take part; rows for other roles are
                // ignored entirely.
                List<FennoLia.Entities.ObjectAcl> roleAcls = new List<FennoLia.Entities.ObjectAcl>();

                foreach (FennoLia.Entities.ObjectAcl acl in acls)
                {
                    if (rps.IsUserInRole(applicationKey, userToken, string.Empty, acl.RoleName))
                    {
                        roleAcls.Add(acl);
                    }
                }
                // In this model the ACL can only remove rights: the mask starts full and each
                // matching row clears the bits it does not allow. Deny wins across roles, so one
                // role withholding a permission removes it even if another role allows it.
                if (app.ObjectSecurity == (int)Models.ObjectPermissionModel.OpenWithRestrictions)
                {
                    //Add permissions for object owners AND all roles assigned to user
                    //Object ACL can only be used to TAKE AWAY/DENY permissions
                    //If any role assigned to the user takes away a specific permission then the use will not have that permission
                    perm = 15;

                    // With no matching rows the mask stays 15, so a user with none of the listed
                    // roles keeps full access in this model.
                    if (roleAcls.Count > 0)
                    {
                        foreach (FennoLia.Entities.ObjectAcl ro in roleAcls)
                        {
                            if (isOwner)
                            {
                                // Each mask clears one bit: 14 clears Read, 13 Create, 11 Update,
                                // 7 Delete. Example: one role without delete gives 15 & 7 = 7,
                                // another without read gives 7 & 14 = 6, leaving Create and
                                // Update.
                                if (!ro.OwnAllowRead)
                                    perm = perm & 14;

                                if (!ro.OwnAllowCreate)
                                    perm = perm & 13;

                                if (!ro.OwnAllowUpdate)
                                    perm = perm & 11;

                                if (!ro.OwnAllowDelete)
                                    perm = perm & 7;
                            }
                            else
                            {
                                // Non-owners are restricted by the All* flags of the same rows,
                                // with the same bit masks as the owner branch.
                                if (!ro.AllAllowRead)
                                    perm = perm & 14;

                                if (!ro.AllAllowCreate)
                                    perm = perm & 13;

                                if (!ro.AllAllowUpdate)
                                    perm = perm & 11;

                                if (!ro.AllAllowDelete)
                                    perm = perm & 7;
                            }
                        }
                    }
                }
                else
                {
                    //Add permissions based on roles assigned to the user.
                    //Object ACL can be use to give permissions from ZERO
                    perm = 0;

                    if (roleAcls.Count > 0)
                    {
                        foreach (FennoLia.Entities.ObjectAcl ro in roleAcls)
                        {
                            if (isOwner)
                            {
                                // Example: one role allowing Read gives 0 | 1 = 1, a second
                                // allowing Update gives 1 | 4 = 5.
                                if (ro.OwnAllowRead)
                                    perm = perm | 1;

                                if (ro.OwnAllowCreate)
                                    perm = perm | 2;

                                if (ro.OwnAllowUpdate)
                                    perm = perm | 4;

                                if (ro.OwnAllowDelete)
                                    perm = perm | 8;
                            }
                            else
                            {
                                if (ro.AllAllowRead)
                                    perm = perm | 1;

                                if (ro.AllAllowCreate)
                                    perm = perm | 2;

                                if (ro.AllAllowUpdate)
                                    perm = perm | 4;

                                if (ro.AllAllowDelete)
                                    perm = perm | 8;
                            }
                        }
                    }
                }
                //Finaly return the Value
                return perm;
            }
            catch (Exception eX)
            {
                // Any failure, including token validation or repository errors, is re-thrown as a
                // plain FaultException carrying only the message text.
                throw new FaultException(eX.Message);
            }
        }

        /// <summary>
        /// Builds the client-facing claim for one object: access flags decoded from the permission
        /// mask and, on request, one field claim per defined field. It either returns a claim or
        /// throws; it never returns null.
        /// </summary>
        public ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel)
        {
            try
            {
                // The token is validated here and again inside GetObjectAuthorization, so each
                // claim costs two validations.
                FennoLia.Repository.ValidUserToken(new Guid(applicationKey), userToken);

                FennoLia.Entities.ApplicationDefination app = FennoLia.Repository.GetApplicationDefinition(new Guid(applicationKey));

                FennoLia.Entities.ObjectDefinition objDefinition = FennoLia.Repository.GetObjectDefinition(app.ApplicationKey, objectName);

                int perms=0;

                if (objDefinition == null)
                {
                    if (app.ObjectSecurity == (int)Models.ObjectPermissionModel.StrictAuthorizationRequired)
                    {
                        throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                        {
                            Application = applicationKey,
                            Object = objectName,
                            Operation = "Access"
                        },
                                                new FaultReason("No authorization record found"));
                    }
                    else
                    {
                        //The claim carries what the authorization grants an undefined object
                        perms = GetObjectAuthorization(applicationKey, userToken, objectName);

                        ObjectClaim oc = new ObjectClaim();
                        oc.ObjectName = objectName;
                        oc.ObjectCategory =null;
                        oc.FieldLevelSecurityEnabled =null;
                        oc.ObjectAccess = new AccessLevel();
                        // Each flag tests its own bit of the mask; the assignments are not in bit
                        // order, so Delete reads 8 and Update reads 4.
                        oc.ObjectAccess.AllowRead = ((perms & 1) > 0);
                        oc.ObjectAccess.AllowCreate = ((perms & 2) > 0);
                        oc.ObjectAccess.AllowDelete = ((perms & 8) > 0);
                        oc.ObjectAccess.AllowUpdate = ((perms & 4) > 0);

                        return oc;
                    }
                }
                else
                {
                    if (app.ObjectSecurity == (int)Models.ObjectPermissionModel.NoSecurity)
                    {
                        perms = 15;
                    }
                    else
                    {
                        //This provices the consolidated Authorization
                        perms = GetObjectAuthorization(applicationKey, userToken, objectName);
                    }

                    ObjectClaim oc = new ObjectClaim();
                    oc.ObjectKey = objDefinition.ObjectId;
                    oc.ObjectName = objDefinition.ObjectName;
                    oc.ObjectCategory = objDefinition.ObjectCategory;
                    // The stored number is cast to FieldSecurityRequirement and its member name
                    // sent as text; Enum.GetName gives null for a number that matches no member.
                    oc.FieldLevelSecurityEnabled = Enum.GetName(typeof(FennoLia.FieldSecurityRequirement), (FennoLia.FieldSecurityRequirement)objDefinition.FieldLevelSecurity);

                    oc.ObjectAccess = new AccessLevel();
                    oc.ObjectAccess.ObjectKey = objDefinition.ObjectId;
                    oc.ObjectAccess.AllowRead = ((perms & 1) > 0);
                    oc.ObjectAccess.AllowCreate = ((perms & 2) > 0);
                    oc.ObjectAccess.AllowDelete = ((perms & 8) > 0);
                    oc.ObjectAccess.AllowUpdate = ((perms & 4) > 0);

                    // Field claims are built only when asked for, and only when the repository
                    // returns a field array; otherwise Fields stays unset. Each field costs a
                    // separate GetFieldClaim call.
                    if (requireFieldLevel)
                    {
                        FieldSecurityService fss = new FieldSecurityService();

                        //Get Fields Claims
                        FennoLia.Entities.FieldDefinition[] fields = FennoLia.Repository.GetObjectFields(app.ApplicationKey, objectName);

                        if (fields != null)
                        {
                            oc.Fields = new FieldClaimCollection();

                            foreach (FennoLia.Entities.FieldDefinition field in fields)
                            {
                                oc.Fields.Add(fss.GetFieldClaim(applicationKey, userToken, objDefinition.ObjectName, field.FieldName));
                            }
                        }
                    }

                    return oc;
                }
            }
            catch (FaultException<UnauthorizedAccessFault>)
            {
                // Without this clause the general catch below would flatten the typed unauthorized
                // fault into a plain FaultException and drop its detail.
                throw;
            }
            catch (Exception eX)
            {
                throw new FaultException(eX.Message);
            }
        }
        /// <summary>
        /// Returns one claim per object defined for the application, in collection order, or null
        /// when there are none. An error building any single claim fails the whole call.
        /// </summary>
        public ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail)
        {
            FennoLia.Entities.ApplicationDefination app = FennoLia.Repository.GetApplicationDefinition(new Guid(applicationKey), true);

            if (app.ObjectDefinitionCollection == null || app.ObjectDefinitionCollection.Count == 0)
            {
                return null;
            }
            else
            {

                // The array is sized from the collection count and filled by index, so it has no
                // empty slots.
                ObjectClaim[] ocs = new ObjectClaim[app.ObjectDefinitionCollection.Count];

                //Get the permissions for each Objects
                int i = 0;

                foreach (FennoLia.Entities.ObjectDefinition obj in app.ObjectDefinitionCollection)
                {
                    ocs[i] = GetObjectClaim(applicationKey, userToken, obj.ObjectName, requireFieldDetail);
                    i++;
                }
                return ocs;
            }
        }
        /// <summary>
        /// Collects claims for objects whose category equals the given one and returns null rather
        /// than an empty array when nothing matches.
        /// </summary>
        public ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail)
        {
            List<ObjectClaim> ocs = new List<ObjectClaim>();

            FennoLia.Entities.ApplicationDefination app = FennoLia.Repository.GetApplicationDefinition(new Guid(applicationKey), false);

            // When the loaded definition already holds objects, they are filtered here by exact,
            // case-sensitive string equality; otherwise the repository is asked for the category's
            // objects instead.
            if (app.ObjectDefinitionCollection != null && app.ObjectDefinitionCollection.Count > 0)
            {
                foreach (FennoLia.Entities.ObjectDefinition odef in app.ObjectDefinitionCollection)
                {
                    if (odef.ObjectCategory == category)
                    {
                        ObjectClaim oc = GetObjectClaim(applicationKey, userToken, odef.ObjectName, requireFieldDetail);

                        if (oc != null)
                            ocs.Add(oc);
                    }
                }

                if (ocs.Count > 0)
                    return ocs.ToArray();
                else
                    return null;

            }
            else
            {
                FennoLia.Entities.ObjectDefinition[] objs = FennoLia.Repository.GetApplicationObjects(app.ApplicationKey, category);

                if (objs != null)
                {
                    foreach (FennoLia.Entities.ObjectDefinition odef in objs)
                    {
                        ObjectClaim oc = GetObjectClaim(applicationKey, userToken, odef.ObjectName, requireFieldDetail);

                        if (oc != null)
                            ocs.Add(oc);
                    }
                }

                if (ocs.Count > 0)
                    return ocs.ToArray();
                else
                    return null;
            }
        }
        /// <summary>
        /// Needs Read on the object, then returns the text of the first root child element named
        /// after the setting. It gives null when the object has no profile record and an empty
        /// string when the record has no such element.
        /// </summary>
        public string GetObjectSettingValue(string applicationKey, string userToken, string objectName, string setting)
        {
            //check that use has access to read application profile data
            if (!IsObjectAuthorized(applicationKey, userToken, objectName, (int)Models.ObjectPermissionType.Read))
            {
                // The authorization check is outside the try, so this typed fault reaches the
                // caller unchanged instead of being wrapped below.
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = objectName,
                    Operation = "Read Settings"
                },
                                        new FaultReason("Unauthorized access attempt recorded"));
            }

            //get object profile data
            try
            {
                // Object settings share the user profile store; the "O_" prefix on the trimmed
                // object name forms the record's user name.
                FennoLia.Entities.UserProfileData upd = FennoLia.Repository.GetUserProfileData(new Guid(applicationKey), "O_" + objectName.Trim());

                string value = string.Empty;

                if (upd == null)
                    return null;

                // The setting name is used as an XML element name, so a name that is not a valid
                // element name throws and surfaces as a FaultException.
                System.Xml.Linq.XDocument document = XDocument.Parse(upd.ProfileData);

                var setElement = from en in document.Root.Elements(setting) select en;

                if (setElement.FirstOrDefault() != null)
                    value = setElement.FirstOrDefault().Value;

                return value;
            }
            catch (Exception eX)
            {
                throw new FaultException(eX.Message);
            }
        }
        /// <summary>
        /// Writes one setting into the object's XML profile and inserts or updates the record,
        /// requiring the Update bit (4). It returns true on success and throws otherwise.
        /// </summary>
        public bool SetObjectSetting(string applicationKey, string userToken, string objectName, string setting, string value)
        {
            string userName = string.Empty;
            // An empty or null object name is rejected before any authorization or repository
            // call.
            if (string.IsNullOrEmpty(objectName))
            {
                throw new FaultException("Invalid parameter");
            }
            else
            {
                userName = "O_" + objectName.Trim();
            }
            //check that user has access to update object profile data (4 = Update)
            if (!IsObjectAuthorized(applicationKey, userToken, objectName, 4))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = objectName,
                    Operation = "Update Settings"
                },
                                        new FaultReason("Unauthorized access attempt recorded"));
            }
            //get user profile data
            FennoLia.Entities.UserProfileData upd = FennoLia.Repository.GetUserProfileData(new Guid(applicationKey), userName);

            // A missing record is replaced by a new one whose ProfileDataId of 0 later selects
            // insert rather than update; LastUpdated is only set on this path.
            if (upd == null)
            {
                upd = new FennoLia.Entities.UserProfileData();
                upd.ProfileDataId = 0;
                upd.UserName = userName;
                upd.ApplicationKey = new Guid(applicationKey);
                upd.LastUpdated = DateTime.Now;
            }

            try
            {
                System.Xml.Linq.XDocument document;

                if (string.IsNullOrEmpty(upd.ProfileData))
                {
                    // A new document gets a Profile root holding the user name and application
                    // key, and settings are added as siblings of those two elements.
                    document = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement("Profile", new XElement("UserName", userName), new XElement("ApplicationKey", applicationKey)));
                }
                else
                {
                    document = XDocument.Parse(upd.ProfileData);
                }

                //Search existing setting and update value
                var setElement = from en in document.Root.Elements(setting) select en;

                // Only the first element with this name is overwritten; if there is none the
                // setting is appended to the root.
                if (setElement.FirstOrDefault() != null)
                {
                    setElement.FirstOrDefault().Value = value;
                }
                else
                {
                    document.Root.Add(new XElement(setting, value));
                }
                //convert/serialize to string
                upd.ProfileData = document.ToString();
            }
            catch (Exception eX)
            {
                throw new FaultException(eX.Message);
            }

            //Insert or Update Profile
            if (upd.ProfileDataId == 0)
            {
                FennoLia.Repository.InsertProfileData(upd);
            }
            else
            {
                FennoLia.Repository.UpdateProfileData(upd);
            }
            //finaly
            return true;
        }
        /// <summary>
        /// Needs Read on the object and returns the whole stored profile XML as a string, or null
        /// when no profile record exists.
        /// </summary>
        public string GetObjectSettings(string applicationKey, string userToken, string objectName)
        {
            //check that use has access to read application profile data
            if (!IsObjectAuthorized(applicationKey, userToken, objectName, (int)Models.ObjectPermissionType.Read))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = objectName,
                    Operation = "Read Settings"
                },
                                        new FaultReason("Unauthorized access attempt recorded"));
            }

            //get object profile data
            try
            {
                // The record is found with the same "O_" plus trimmed name that SetObjectSetting
                // stores under.
                FennoLia.Entities.UserProfileData upd = FennoLia.Repository.GetUserProfileData(new Guid(applicationKey), "O_" + objectName.Trim());

                if (upd == null)
                    return null;

                return upd.ProfileData;

            }
            catch (Exception eX)
            {
                throw new FaultException(eX.Message);
            }
        }
    }
}
