-- The stored procedures that FennoLia.Data.SqlClient (and the ApplicationRoleMapping / UserProfileData providers) call.
-- Inside a procedure an unqualified name that equals a parameter means the parameter, so every
-- column below is qualified with the alias t. Callers of Insert, Update and Delete get the
-- number of rows that the INSERT, UPDATE or DELETE affected.
USE dbo;

DELIMITER //

-- Realm

CREATE OR REPLACE PROCEDURE uspRealm_Delete(IN RealmId CHAR(36))
BEGIN
  DELETE t FROM Realm t WHERE t.RealmID = RealmId;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspRealm_Find(
  IN SearchUsingOR TINYINT(1),
  IN RealmId CHAR(36),
  IN Realm VARCHAR(255),
  IN AuthenticationProviderName VARCHAR(255),
  IN RoleProviderName VARCHAR(255),
  IN TokenLife INT,
  IN AdminApplication CHAR(36))
BEGIN
  SELECT t.RealmID, t.Realm, t.AuthenticationProviderName, t.RoleProviderName, t.TokenLife, t.AdminApplication
  FROM Realm t
  WHERE (SearchUsingOR = 1 AND (
      t.RealmID = RealmId
      OR t.Realm = Realm
      OR t.AuthenticationProviderName = AuthenticationProviderName
      OR t.RoleProviderName = RoleProviderName
      OR t.TokenLife = TokenLife
      OR t.AdminApplication = AdminApplication))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (RealmId IS NULL OR t.RealmID = RealmId)
      AND (Realm IS NULL OR t.Realm = Realm)
      AND (AuthenticationProviderName IS NULL OR t.AuthenticationProviderName = AuthenticationProviderName)
      AND (RoleProviderName IS NULL OR t.RoleProviderName = RoleProviderName)
      AND (TokenLife IS NULL OR t.TokenLife = TokenLife)
      AND (AdminApplication IS NULL OR t.AdminApplication = AdminApplication));
END //

CREATE OR REPLACE PROCEDURE uspRealm_Get_List()
BEGIN
  SELECT t.RealmID, t.Realm, t.AuthenticationProviderName, t.RoleProviderName, t.TokenLife, t.AdminApplication
  FROM Realm t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspRealm_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT RealmID, Realm, AuthenticationProviderName, RoleProviderName, TokenLife, AdminApplication FROM Realm', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'RealmID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM Realm', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspRealm_GetByRealmId(IN RealmId CHAR(36))
BEGIN
  SELECT t.RealmID, t.Realm, t.AuthenticationProviderName, t.RoleProviderName, t.TokenLife, t.AdminApplication
  FROM Realm t
  WHERE t.RealmID = RealmId;
END //

CREATE OR REPLACE PROCEDURE uspRealm_Insert(
  IN RealmId CHAR(36),
  IN Realm VARCHAR(255),
  IN AuthenticationProviderName VARCHAR(255),
  IN RoleProviderName VARCHAR(255),
  IN TokenLife INT,
  IN AdminApplication CHAR(36))
BEGIN
  INSERT INTO Realm (RealmID, Realm, AuthenticationProviderName, RoleProviderName, TokenLife, AdminApplication)
  VALUES (RealmId, Realm, AuthenticationProviderName, RoleProviderName, TokenLife, AdminApplication);
END //

CREATE OR REPLACE PROCEDURE uspRealm_Update(
  IN RealmId CHAR(36),
  IN OriginalRealmId CHAR(36),
  IN Realm VARCHAR(255),
  IN AuthenticationProviderName VARCHAR(255),
  IN RoleProviderName VARCHAR(255),
  IN TokenLife INT,
  IN AdminApplication CHAR(36))
BEGIN
  UPDATE Realm t SET
    t.RealmID = RealmId,
    t.Realm = Realm,
    t.AuthenticationProviderName = AuthenticationProviderName,
    t.RoleProviderName = RoleProviderName,
    t.TokenLife = TokenLife,
    t.AdminApplication = AdminApplication
  WHERE t.RealmID = OriginalRealmId;
END //

-- ApplicationDefination

CREATE OR REPLACE PROCEDURE uspApplicationDefination_Delete(IN ApplicationKey CHAR(36))
BEGIN
  DELETE t FROM ApplicationDefination t WHERE t.ApplicationKey = ApplicationKey;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspApplicationDefination_Find(
  IN SearchUsingOR TINYINT(1),
  IN ApplicationKey CHAR(36),
  IN ApplicationName VARCHAR(255),
  IN Realm CHAR(36),
  IN ObjectSecurity INT,
  IN FieldLevelSecurity INT,
  IN OwnerRole VARCHAR(1000),
  IN ApplicationType INT,
  IN UseRealmRole INT)
BEGIN
  SELECT t.ApplicationKey, t.ApplicationName, t.Realm, t.ObjectSecurity, t.FieldLevelSecurity, t.OwnerRole, t.ApplicationType, t.UseRealmRole
  FROM ApplicationDefination t
  WHERE (SearchUsingOR = 1 AND (
      t.ApplicationKey = ApplicationKey
      OR t.ApplicationName = ApplicationName
      OR t.Realm = Realm
      OR t.ObjectSecurity = ObjectSecurity
      OR t.FieldLevelSecurity = FieldLevelSecurity
      OR t.OwnerRole = OwnerRole
      OR t.ApplicationType = ApplicationType
      OR t.UseRealmRole = UseRealmRole))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (ApplicationKey IS NULL OR t.ApplicationKey = ApplicationKey)
      AND (ApplicationName IS NULL OR t.ApplicationName = ApplicationName)
      AND (Realm IS NULL OR t.Realm = Realm)
      AND (ObjectSecurity IS NULL OR t.ObjectSecurity = ObjectSecurity)
      AND (FieldLevelSecurity IS NULL OR t.FieldLevelSecurity = FieldLevelSecurity)
      AND (OwnerRole IS NULL OR t.OwnerRole = OwnerRole)
      AND (ApplicationType IS NULL OR t.ApplicationType = ApplicationType)
      AND (UseRealmRole IS NULL OR t.UseRealmRole = UseRealmRole));
END //

CREATE OR REPLACE PROCEDURE uspApplicationDefination_Get_List()
BEGIN
  SELECT t.ApplicationKey, t.ApplicationName, t.Realm, t.ObjectSecurity, t.FieldLevelSecurity, t.OwnerRole, t.ApplicationType, t.UseRealmRole
  FROM ApplicationDefination t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspApplicationDefination_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT ApplicationKey, ApplicationName, Realm, ObjectSecurity, FieldLevelSecurity, OwnerRole, ApplicationType, UseRealmRole FROM ApplicationDefination', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'ApplicationKey', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM ApplicationDefination', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspApplicationDefination_GetByRealm(IN Realm CHAR(36))
BEGIN
  SELECT t.ApplicationKey, t.ApplicationName, t.Realm, t.ObjectSecurity, t.FieldLevelSecurity, t.OwnerRole, t.ApplicationType, t.UseRealmRole
  FROM ApplicationDefination t
  WHERE t.Realm = Realm;
END //

CREATE OR REPLACE PROCEDURE uspApplicationDefination_GetByApplicationKey(IN ApplicationKey CHAR(36))
BEGIN
  SELECT t.ApplicationKey, t.ApplicationName, t.Realm, t.ObjectSecurity, t.FieldLevelSecurity, t.OwnerRole, t.ApplicationType, t.UseRealmRole
  FROM ApplicationDefination t
  WHERE t.ApplicationKey = ApplicationKey;
END //

CREATE OR REPLACE PROCEDURE uspApplicationDefination_Insert(
  IN ApplicationKey CHAR(36),
  IN ApplicationName VARCHAR(255),
  IN Realm CHAR(36),
  IN ObjectSecurity INT,
  IN FieldLevelSecurity INT,
  IN OwnerRole VARCHAR(1000),
  IN ApplicationType INT,
  IN UseRealmRole INT)
BEGIN
  INSERT INTO ApplicationDefination (ApplicationKey, ApplicationName, Realm, ObjectSecurity, FieldLevelSecurity, OwnerRole, ApplicationType, UseRealmRole)
  VALUES (ApplicationKey, ApplicationName, Realm, ObjectSecurity, FieldLevelSecurity, OwnerRole, ApplicationType, UseRealmRole);
END //

CREATE OR REPLACE PROCEDURE uspApplicationDefination_Update(
  IN ApplicationKey CHAR(36),
  IN OriginalApplicationKey CHAR(36),
  IN ApplicationName VARCHAR(255),
  IN Realm CHAR(36),
  IN ObjectSecurity INT,
  IN FieldLevelSecurity INT,
  IN OwnerRole VARCHAR(1000),
  IN ApplicationType INT,
  IN UseRealmRole INT)
BEGIN
  UPDATE ApplicationDefination t SET
    t.ApplicationKey = ApplicationKey,
    t.ApplicationName = ApplicationName,
    t.Realm = Realm,
    t.ObjectSecurity = ObjectSecurity,
    t.FieldLevelSecurity = FieldLevelSecurity,
    t.OwnerRole = OwnerRole,
    t.ApplicationType = ApplicationType,
    t.UseRealmRole = UseRealmRole
  WHERE t.ApplicationKey = OriginalApplicationKey;
END //

-- SecurityToken

CREATE OR REPLACE PROCEDURE uspSecurityToken_Delete(IN TokenKey CHAR(36))
BEGIN
  DELETE t FROM SecurityToken t WHERE t.TokenKey = TokenKey;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspSecurityToken_Find(
  IN SearchUsingOR TINYINT(1),
  IN TokenKey CHAR(36),
  IN Realm CHAR(36),
  IN SourceApplication CHAR(36),
  IN TokenCreated DATETIME,
  IN UserName VARCHAR(255))
BEGIN
  SELECT t.TokenKey, t.Realm, t.SourceApplication, t.TokenCreated, t.UserName
  FROM SecurityToken t
  WHERE (SearchUsingOR = 1 AND (
      t.TokenKey = TokenKey
      OR t.Realm = Realm
      OR t.SourceApplication = SourceApplication
      OR t.TokenCreated = TokenCreated
      OR t.UserName = UserName))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (TokenKey IS NULL OR t.TokenKey = TokenKey)
      AND (Realm IS NULL OR t.Realm = Realm)
      AND (SourceApplication IS NULL OR t.SourceApplication = SourceApplication)
      AND (TokenCreated IS NULL OR t.TokenCreated = TokenCreated)
      AND (UserName IS NULL OR t.UserName = UserName));
END //

CREATE OR REPLACE PROCEDURE uspSecurityToken_Get_List()
BEGIN
  SELECT t.TokenKey, t.Realm, t.SourceApplication, t.TokenCreated, t.UserName
  FROM SecurityToken t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspSecurityToken_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT TokenKey, Realm, SourceApplication, TokenCreated, UserName FROM SecurityToken', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'TokenKey', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM SecurityToken', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspSecurityToken_GetBySourceApplication(IN SourceApplication CHAR(36))
BEGIN
  SELECT t.TokenKey, t.Realm, t.SourceApplication, t.TokenCreated, t.UserName
  FROM SecurityToken t
  WHERE t.SourceApplication = SourceApplication;
END //

CREATE OR REPLACE PROCEDURE uspSecurityToken_GetByRealm(IN Realm CHAR(36))
BEGIN
  SELECT t.TokenKey, t.Realm, t.SourceApplication, t.TokenCreated, t.UserName
  FROM SecurityToken t
  WHERE t.Realm = Realm;
END //

CREATE OR REPLACE PROCEDURE uspSecurityToken_GetByTokenKey(IN TokenKey CHAR(36))
BEGIN
  SELECT t.TokenKey, t.Realm, t.SourceApplication, t.TokenCreated, t.UserName
  FROM SecurityToken t
  WHERE t.TokenKey = TokenKey;
END //

CREATE OR REPLACE PROCEDURE uspSecurityToken_Insert(
  IN TokenKey CHAR(36),
  IN Realm CHAR(36),
  IN SourceApplication CHAR(36),
  IN TokenCreated DATETIME,
  IN UserName VARCHAR(255))
BEGIN
  INSERT INTO SecurityToken (TokenKey, Realm, SourceApplication, TokenCreated, UserName)
  VALUES (TokenKey, Realm, SourceApplication, TokenCreated, UserName);
END //

CREATE OR REPLACE PROCEDURE uspSecurityToken_Update(
  IN TokenKey CHAR(36),
  IN OriginalTokenKey CHAR(36),
  IN Realm CHAR(36),
  IN SourceApplication CHAR(36),
  IN TokenCreated DATETIME,
  IN UserName VARCHAR(255))
BEGIN
  UPDATE SecurityToken t SET
    t.TokenKey = TokenKey,
    t.Realm = Realm,
    t.SourceApplication = SourceApplication,
    t.TokenCreated = TokenCreated,
    t.UserName = UserName
  WHERE t.TokenKey = OriginalTokenKey;
END //

-- A null realm or source application matches any.
CREATE OR REPLACE PROCEDURE usp_SecurityToken_FindByUser(IN realm CHAR(36), IN sourceApp CHAR(36), IN UserName VARCHAR(255))
BEGIN
  SELECT t.TokenKey, t.Realm, t.SourceApplication, t.TokenCreated, t.UserName
  FROM SecurityToken t
  WHERE (realm IS NULL OR t.Realm = realm)
    AND (sourceApp IS NULL OR t.SourceApplication = sourceApp)
    AND t.UserName = UserName;
END //

-- ObjectDefinition

CREATE OR REPLACE PROCEDURE uspObjectDefinition_Delete(IN ObjectId CHAR(36))
BEGIN
  DELETE t FROM ObjectDefinition t WHERE t.ObjectID = ObjectId;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspObjectDefinition_Find(
  IN SearchUsingOR TINYINT(1),
  IN ObjectId CHAR(36),
  IN ObjectName VARCHAR(255),
  IN ApplicationKey CHAR(36),
  IN SchemaDefinition LONGTEXT,
  IN OwnerRole VARCHAR(1000),
  IN Added DATETIME,
  IN Audited TINYINT(1),
  IN FieldLevelSecurity INT,
  IN ObjectCategory VARCHAR(255))
BEGIN
  SELECT t.ObjectID, t.ObjectName, t.ApplicationKey, t.SchemaDefinition, t.OwnerRole, t.Added, t.Audited, t.FieldLevelSecurity, t.ObjectCategory
  FROM ObjectDefinition t
  WHERE (SearchUsingOR = 1 AND (
      t.ObjectID = ObjectId
      OR t.ObjectName = ObjectName
      OR t.ApplicationKey = ApplicationKey
      OR t.SchemaDefinition = SchemaDefinition
      OR t.OwnerRole = OwnerRole
      OR t.Added = Added
      OR t.Audited = Audited
      OR t.FieldLevelSecurity = FieldLevelSecurity
      OR t.ObjectCategory = ObjectCategory))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (ObjectId IS NULL OR t.ObjectID = ObjectId)
      AND (ObjectName IS NULL OR t.ObjectName = ObjectName)
      AND (ApplicationKey IS NULL OR t.ApplicationKey = ApplicationKey)
      AND (SchemaDefinition IS NULL OR t.SchemaDefinition = SchemaDefinition)
      AND (OwnerRole IS NULL OR t.OwnerRole = OwnerRole)
      AND (Added IS NULL OR t.Added = Added)
      AND (Audited IS NULL OR t.Audited = Audited)
      AND (FieldLevelSecurity IS NULL OR t.FieldLevelSecurity = FieldLevelSecurity)
      AND (ObjectCategory IS NULL OR t.ObjectCategory = ObjectCategory));
END //

CREATE OR REPLACE PROCEDURE uspObjectDefinition_Get_List()
BEGIN
  SELECT t.ObjectID, t.ObjectName, t.ApplicationKey, t.SchemaDefinition, t.OwnerRole, t.Added, t.Audited, t.FieldLevelSecurity, t.ObjectCategory
  FROM ObjectDefinition t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspObjectDefinition_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT ObjectID, ObjectName, ApplicationKey, SchemaDefinition, OwnerRole, Added, Audited, FieldLevelSecurity, ObjectCategory FROM ObjectDefinition', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'ObjectID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM ObjectDefinition', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspObjectDefinition_GetByApplicationKey(IN ApplicationKey CHAR(36))
BEGIN
  SELECT t.ObjectID, t.ObjectName, t.ApplicationKey, t.SchemaDefinition, t.OwnerRole, t.Added, t.Audited, t.FieldLevelSecurity, t.ObjectCategory
  FROM ObjectDefinition t
  WHERE t.ApplicationKey = ApplicationKey;
END //

CREATE OR REPLACE PROCEDURE uspObjectDefinition_GetByObjectId(IN ObjectId CHAR(36))
BEGIN
  SELECT t.ObjectID, t.ObjectName, t.ApplicationKey, t.SchemaDefinition, t.OwnerRole, t.Added, t.Audited, t.FieldLevelSecurity, t.ObjectCategory
  FROM ObjectDefinition t
  WHERE t.ObjectID = ObjectId;
END //

CREATE OR REPLACE PROCEDURE uspObjectDefinition_Insert(
  IN ObjectId CHAR(36),
  IN ObjectName VARCHAR(255),
  IN ApplicationKey CHAR(36),
  IN SchemaDefinition LONGTEXT,
  IN OwnerRole VARCHAR(1000),
  IN Added DATETIME,
  IN Audited TINYINT(1),
  IN FieldLevelSecurity INT,
  IN ObjectCategory VARCHAR(255))
BEGIN
  INSERT INTO ObjectDefinition (ObjectID, ObjectName, ApplicationKey, SchemaDefinition, OwnerRole, Added, Audited, FieldLevelSecurity, ObjectCategory)
  VALUES (ObjectId, ObjectName, ApplicationKey, SchemaDefinition, OwnerRole, Added, Audited, FieldLevelSecurity, ObjectCategory);
END //

CREATE OR REPLACE PROCEDURE uspObjectDefinition_Update(
  IN ObjectId CHAR(36),
  IN OriginalObjectId CHAR(36),
  IN ObjectName VARCHAR(255),
  IN ApplicationKey CHAR(36),
  IN SchemaDefinition LONGTEXT,
  IN OwnerRole VARCHAR(1000),
  IN Added DATETIME,
  IN Audited TINYINT(1),
  IN FieldLevelSecurity INT,
  IN ObjectCategory VARCHAR(255))
BEGIN
  UPDATE ObjectDefinition t SET
    t.ObjectID = ObjectId,
    t.ObjectName = ObjectName,
    t.ApplicationKey = ApplicationKey,
    t.SchemaDefinition = SchemaDefinition,
    t.OwnerRole = OwnerRole,
    t.Added = Added,
    t.Audited = Audited,
    t.FieldLevelSecurity = FieldLevelSecurity,
    t.ObjectCategory = ObjectCategory
  WHERE t.ObjectID = OriginalObjectId;
END //

-- A null application key matches any.
CREATE OR REPLACE PROCEDURE usp_ObjectDefinition_GetByCategory(IN applicationkey CHAR(36), IN category VARCHAR(255))
BEGIN
  SELECT t.ObjectID, t.ObjectName, t.ApplicationKey, t.SchemaDefinition, t.OwnerRole, t.Added, t.Audited, t.FieldLevelSecurity, t.ObjectCategory
  FROM ObjectDefinition t
  WHERE (applicationkey IS NULL OR t.ApplicationKey = applicationkey)
    AND t.ObjectCategory = category;
END //

-- ObjectACL

CREATE OR REPLACE PROCEDURE uspObjectACL_Delete(IN ObjectAclid INT)
BEGIN
  DELETE t FROM ObjectACL t WHERE t.ObjectACLID = ObjectAclid;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspObjectACL_Find(
  IN SearchUsingOR TINYINT(1),
  IN ObjectAclid INT,
  IN ObjectId CHAR(36),
  IN RoleName VARCHAR(255),
  IN OwnAllowRead TINYINT(1),
  IN OwnAllowCreate TINYINT(1),
  IN OwnAllowUpdate TINYINT(1),
  IN OwnAllowDelete TINYINT(1),
  IN AllAllowRead TINYINT(1),
  IN AllAllowCreate TINYINT(1),
  IN AllAllowUpdate TINYINT(1),
  IN AllAllowDelete TINYINT(1),
  IN Added DATETIME)
BEGIN
  SELECT t.ObjectACLID, t.ObjectID, t.RoleName, t.Own_AllowRead, t.Own_AllowCreate, t.Own_AllowUpdate, t.Own_AllowDelete, t.All_AllowRead, t.All_AllowCreate, t.All_AllowUpdate, t.All_AllowDelete, t.Added
  FROM ObjectACL t
  WHERE (SearchUsingOR = 1 AND (
      t.ObjectACLID = ObjectAclid
      OR t.ObjectID = ObjectId
      OR t.RoleName = RoleName
      OR t.Own_AllowRead = OwnAllowRead
      OR t.Own_AllowCreate = OwnAllowCreate
      OR t.Own_AllowUpdate = OwnAllowUpdate
      OR t.Own_AllowDelete = OwnAllowDelete
      OR t.All_AllowRead = AllAllowRead
      OR t.All_AllowCreate = AllAllowCreate
      OR t.All_AllowUpdate = AllAllowUpdate
      OR t.All_AllowDelete = AllAllowDelete
      OR t.Added = Added))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (ObjectAclid IS NULL OR t.ObjectACLID = ObjectAclid)
      AND (ObjectId IS NULL OR t.ObjectID = ObjectId)
      AND (RoleName IS NULL OR t.RoleName = RoleName)
      AND (OwnAllowRead IS NULL OR t.Own_AllowRead = OwnAllowRead)
      AND (OwnAllowCreate IS NULL OR t.Own_AllowCreate = OwnAllowCreate)
      AND (OwnAllowUpdate IS NULL OR t.Own_AllowUpdate = OwnAllowUpdate)
      AND (OwnAllowDelete IS NULL OR t.Own_AllowDelete = OwnAllowDelete)
      AND (AllAllowRead IS NULL OR t.All_AllowRead = AllAllowRead)
      AND (AllAllowCreate IS NULL OR t.All_AllowCreate = AllAllowCreate)
      AND (AllAllowUpdate IS NULL OR t.All_AllowUpdate = AllAllowUpdate)
      AND (AllAllowDelete IS NULL OR t.All_AllowDelete = AllAllowDelete)
      AND (Added IS NULL OR t.Added = Added));
END //

CREATE OR REPLACE PROCEDURE uspObjectACL_Get_List()
BEGIN
  SELECT t.ObjectACLID, t.ObjectID, t.RoleName, t.Own_AllowRead, t.Own_AllowCreate, t.Own_AllowUpdate, t.Own_AllowDelete, t.All_AllowRead, t.All_AllowCreate, t.All_AllowUpdate, t.All_AllowDelete, t.Added
  FROM ObjectACL t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspObjectACL_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT ObjectACLID, ObjectID, RoleName, Own_AllowRead, Own_AllowCreate, Own_AllowUpdate, Own_AllowDelete, All_AllowRead, All_AllowCreate, All_AllowUpdate, All_AllowDelete, Added FROM ObjectACL', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'ObjectACLID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM ObjectACL', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspObjectACL_GetByObjectId(IN ObjectId CHAR(36))
BEGIN
  SELECT t.ObjectACLID, t.ObjectID, t.RoleName, t.Own_AllowRead, t.Own_AllowCreate, t.Own_AllowUpdate, t.Own_AllowDelete, t.All_AllowRead, t.All_AllowCreate, t.All_AllowUpdate, t.All_AllowDelete, t.Added
  FROM ObjectACL t
  WHERE t.ObjectID = ObjectId;
END //

CREATE OR REPLACE PROCEDURE uspObjectACL_GetByObjectAclid(IN ObjectAclid INT)
BEGIN
  SELECT t.ObjectACLID, t.ObjectID, t.RoleName, t.Own_AllowRead, t.Own_AllowCreate, t.Own_AllowUpdate, t.Own_AllowDelete, t.All_AllowRead, t.All_AllowCreate, t.All_AllowUpdate, t.All_AllowDelete, t.Added
  FROM ObjectACL t
  WHERE t.ObjectACLID = ObjectAclid;
END //

CREATE OR REPLACE PROCEDURE uspObjectACL_Insert(
  OUT ObjectAclid INT,
  IN ObjectId CHAR(36),
  IN RoleName VARCHAR(255),
  IN OwnAllowRead TINYINT(1),
  IN OwnAllowCreate TINYINT(1),
  IN OwnAllowUpdate TINYINT(1),
  IN OwnAllowDelete TINYINT(1),
  IN AllAllowRead TINYINT(1),
  IN AllAllowCreate TINYINT(1),
  IN AllAllowUpdate TINYINT(1),
  IN AllAllowDelete TINYINT(1),
  IN Added DATETIME)
BEGIN
  INSERT INTO ObjectACL (ObjectID, RoleName, Own_AllowRead, Own_AllowCreate, Own_AllowUpdate, Own_AllowDelete, All_AllowRead, All_AllowCreate, All_AllowUpdate, All_AllowDelete, Added)
  VALUES (ObjectId, RoleName, OwnAllowRead, OwnAllowCreate, OwnAllowUpdate, OwnAllowDelete, AllAllowRead, AllAllowCreate, AllAllowUpdate, AllAllowDelete, Added);
  SET ObjectAclid = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE uspObjectACL_Update(
  IN ObjectAclid INT,
  IN ObjectId CHAR(36),
  IN RoleName VARCHAR(255),
  IN OwnAllowRead TINYINT(1),
  IN OwnAllowCreate TINYINT(1),
  IN OwnAllowUpdate TINYINT(1),
  IN OwnAllowDelete TINYINT(1),
  IN AllAllowRead TINYINT(1),
  IN AllAllowCreate TINYINT(1),
  IN AllAllowUpdate TINYINT(1),
  IN AllAllowDelete TINYINT(1),
  IN Added DATETIME)
BEGIN
  UPDATE ObjectACL t SET
    t.ObjectID = ObjectId,
    t.RoleName = RoleName,
    t.Own_AllowRead = OwnAllowRead,
    t.Own_AllowCreate = OwnAllowCreate,
    t.Own_AllowUpdate = OwnAllowUpdate,
    t.Own_AllowDelete = OwnAllowDelete,
    t.All_AllowRead = AllAllowRead,
    t.All_AllowCreate = AllAllowCreate,
    t.All_AllowUpdate = AllAllowUpdate,
    t.All_AllowDelete = AllAllowDelete,
    t.Added = Added
  WHERE t.ObjectACLID = ObjectAclid;
END //

-- FieldDefinition

CREATE OR REPLACE PROCEDURE uspFieldDefinition_Delete(IN FieldId CHAR(36))
BEGIN
  DELETE t FROM FieldDefinition t WHERE t.FieldID = FieldId;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspFieldDefinition_Find(
  IN SearchUsingOR TINYINT(1),
  IN FieldId CHAR(36),
  IN ObjectId CHAR(36),
  IN FieldName VARCHAR(255),
  IN FieldDataType VARCHAR(255),
  IN IsRequired TINYINT(1),
  IN SecurityEnabled TINYINT(1))
BEGIN
  SELECT t.FieldID, t.ObjectID, t.FieldName, t.FieldDataType, t.IsRequired, t.SecurityEnabled
  FROM FieldDefinition t
  WHERE (SearchUsingOR = 1 AND (
      t.FieldID = FieldId
      OR t.ObjectID = ObjectId
      OR t.FieldName = FieldName
      OR t.FieldDataType = FieldDataType
      OR t.IsRequired = IsRequired
      OR t.SecurityEnabled = SecurityEnabled))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (FieldId IS NULL OR t.FieldID = FieldId)
      AND (ObjectId IS NULL OR t.ObjectID = ObjectId)
      AND (FieldName IS NULL OR t.FieldName = FieldName)
      AND (FieldDataType IS NULL OR t.FieldDataType = FieldDataType)
      AND (IsRequired IS NULL OR t.IsRequired = IsRequired)
      AND (SecurityEnabled IS NULL OR t.SecurityEnabled = SecurityEnabled));
END //

CREATE OR REPLACE PROCEDURE uspFieldDefinition_Get_List()
BEGIN
  SELECT t.FieldID, t.ObjectID, t.FieldName, t.FieldDataType, t.IsRequired, t.SecurityEnabled
  FROM FieldDefinition t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspFieldDefinition_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT FieldID, ObjectID, FieldName, FieldDataType, IsRequired, SecurityEnabled FROM FieldDefinition', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'FieldID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM FieldDefinition', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspFieldDefinition_GetByObjectId(IN ObjectId CHAR(36))
BEGIN
  SELECT t.FieldID, t.ObjectID, t.FieldName, t.FieldDataType, t.IsRequired, t.SecurityEnabled
  FROM FieldDefinition t
  WHERE t.ObjectID = ObjectId;
END //

CREATE OR REPLACE PROCEDURE uspFieldDefinition_GetByFieldId(IN FieldId CHAR(36))
BEGIN
  SELECT t.FieldID, t.ObjectID, t.FieldName, t.FieldDataType, t.IsRequired, t.SecurityEnabled
  FROM FieldDefinition t
  WHERE t.FieldID = FieldId;
END //

CREATE OR REPLACE PROCEDURE uspFieldDefinition_Insert(
  IN FieldId CHAR(36),
  IN ObjectId CHAR(36),
  IN FieldName VARCHAR(255),
  IN FieldDataType VARCHAR(255),
  IN IsRequired TINYINT(1),
  IN SecurityEnabled TINYINT(1))
BEGIN
  INSERT INTO FieldDefinition (FieldID, ObjectID, FieldName, FieldDataType, IsRequired, SecurityEnabled)
  VALUES (FieldId, ObjectId, FieldName, FieldDataType, IsRequired, SecurityEnabled);
END //

CREATE OR REPLACE PROCEDURE uspFieldDefinition_Update(
  IN FieldId CHAR(36),
  IN OriginalFieldId CHAR(36),
  IN ObjectId CHAR(36),
  IN FieldName VARCHAR(255),
  IN FieldDataType VARCHAR(255),
  IN IsRequired TINYINT(1),
  IN SecurityEnabled TINYINT(1))
BEGIN
  UPDATE FieldDefinition t SET
    t.FieldID = FieldId,
    t.ObjectID = ObjectId,
    t.FieldName = FieldName,
    t.FieldDataType = FieldDataType,
    t.IsRequired = IsRequired,
    t.SecurityEnabled = SecurityEnabled
  WHERE t.FieldID = OriginalFieldId;
END //

-- FieldACL

CREATE OR REPLACE PROCEDURE uspFieldACL_Delete(IN FieldAclid INT)
BEGIN
  DELETE t FROM FieldACL t WHERE t.FieldACLID = FieldAclid;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspFieldACL_Find(
  IN SearchUsingOR TINYINT(1),
  IN FieldAclid INT,
  IN FieldId CHAR(36),
  IN RoleName VARCHAR(255),
  IN OwnAllowRead TINYINT(1),
  IN OwnAllowUpdate TINYINT(1),
  IN AllAllowRead TINYINT(1),
  IN AllAllowUpdate TINYINT(1),
  IN Added DATETIME)
BEGIN
  SELECT t.FieldACLID, t.FieldID, t.RoleName, t.Own_AllowRead, t.Own_AllowUpdate, t.All_AllowRead, t.All_AllowUpdate, t.Added
  FROM FieldACL t
  WHERE (SearchUsingOR = 1 AND (
      t.FieldACLID = FieldAclid
      OR t.FieldID = FieldId
      OR t.RoleName = RoleName
      OR t.Own_AllowRead = OwnAllowRead
      OR t.Own_AllowUpdate = OwnAllowUpdate
      OR t.All_AllowRead = AllAllowRead
      OR t.All_AllowUpdate = AllAllowUpdate
      OR t.Added = Added))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (FieldAclid IS NULL OR t.FieldACLID = FieldAclid)
      AND (FieldId IS NULL OR t.FieldID = FieldId)
      AND (RoleName IS NULL OR t.RoleName = RoleName)
      AND (OwnAllowRead IS NULL OR t.Own_AllowRead = OwnAllowRead)
      AND (OwnAllowUpdate IS NULL OR t.Own_AllowUpdate = OwnAllowUpdate)
      AND (AllAllowRead IS NULL OR t.All_AllowRead = AllAllowRead)
      AND (AllAllowUpdate IS NULL OR t.All_AllowUpdate = AllAllowUpdate)
      AND (Added IS NULL OR t.Added = Added));
END //

CREATE OR REPLACE PROCEDURE uspFieldACL_Get_List()
BEGIN
  SELECT t.FieldACLID, t.FieldID, t.RoleName, t.Own_AllowRead, t.Own_AllowUpdate, t.All_AllowRead, t.All_AllowUpdate, t.Added
  FROM FieldACL t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspFieldACL_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT FieldACLID, FieldID, RoleName, Own_AllowRead, Own_AllowUpdate, All_AllowRead, All_AllowUpdate, Added FROM FieldACL', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'FieldACLID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM FieldACL', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspFieldACL_GetByFieldId(IN FieldId CHAR(36))
BEGIN
  SELECT t.FieldACLID, t.FieldID, t.RoleName, t.Own_AllowRead, t.Own_AllowUpdate, t.All_AllowRead, t.All_AllowUpdate, t.Added
  FROM FieldACL t
  WHERE t.FieldID = FieldId;
END //

CREATE OR REPLACE PROCEDURE uspFieldACL_GetByFieldAclid(IN FieldAclid INT)
BEGIN
  SELECT t.FieldACLID, t.FieldID, t.RoleName, t.Own_AllowRead, t.Own_AllowUpdate, t.All_AllowRead, t.All_AllowUpdate, t.Added
  FROM FieldACL t
  WHERE t.FieldACLID = FieldAclid;
END //

CREATE OR REPLACE PROCEDURE uspFieldACL_Insert(
  OUT FieldAclid INT,
  IN FieldId CHAR(36),
  IN RoleName VARCHAR(255),
  IN OwnAllowRead TINYINT(1),
  IN OwnAllowUpdate TINYINT(1),
  IN AllAllowRead TINYINT(1),
  IN AllAllowUpdate TINYINT(1),
  IN Added DATETIME)
BEGIN
  INSERT INTO FieldACL (FieldID, RoleName, Own_AllowRead, Own_AllowUpdate, All_AllowRead, All_AllowUpdate, Added)
  VALUES (FieldId, RoleName, OwnAllowRead, OwnAllowUpdate, AllAllowRead, AllAllowUpdate, Added);
  SET FieldAclid = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE uspFieldACL_Update(
  IN FieldAclid INT,
  IN FieldId CHAR(36),
  IN RoleName VARCHAR(255),
  IN OwnAllowRead TINYINT(1),
  IN OwnAllowUpdate TINYINT(1),
  IN AllAllowRead TINYINT(1),
  IN AllAllowUpdate TINYINT(1),
  IN Added DATETIME)
BEGIN
  UPDATE FieldACL t SET
    t.FieldID = FieldId,
    t.RoleName = RoleName,
    t.Own_AllowRead = OwnAllowRead,
    t.Own_AllowUpdate = OwnAllowUpdate,
    t.All_AllowRead = AllAllowRead,
    t.All_AllowUpdate = AllAllowUpdate,
    t.Added = Added
  WHERE t.FieldACLID = FieldAclid;
END //

-- ApplicationRoleMapping

CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_Delete(IN RoleMappingId INT)
BEGIN
  DELETE t FROM ApplicationRoleMapping t WHERE t.RoleMappingID = RoleMappingId;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_Find(
  IN SearchUsingOR TINYINT(1),
  IN RoleMappingId INT,
  IN ApplicationKey CHAR(36),
  IN RoleName VARCHAR(255),
  IN RealmGroupName VARCHAR(255))
BEGIN
  SELECT t.RoleMappingID, t.ApplicationKey, t.RoleName, t.RealmGroupName
  FROM ApplicationRoleMapping t
  WHERE (SearchUsingOR = 1 AND (
      t.RoleMappingID = RoleMappingId
      OR t.ApplicationKey = ApplicationKey
      OR t.RoleName = RoleName
      OR t.RealmGroupName = RealmGroupName))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (RoleMappingId IS NULL OR t.RoleMappingID = RoleMappingId)
      AND (ApplicationKey IS NULL OR t.ApplicationKey = ApplicationKey)
      AND (RoleName IS NULL OR t.RoleName = RoleName)
      AND (RealmGroupName IS NULL OR t.RealmGroupName = RealmGroupName));
END //

CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_Get_List()
BEGIN
  SELECT t.RoleMappingID, t.ApplicationKey, t.RoleName, t.RealmGroupName
  FROM ApplicationRoleMapping t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT RoleMappingID, ApplicationKey, RoleName, RealmGroupName FROM ApplicationRoleMapping', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'RoleMappingID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM ApplicationRoleMapping', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_GetByApplicationKey(IN ApplicationKey CHAR(36))
BEGIN
  SELECT t.RoleMappingID, t.ApplicationKey, t.RoleName, t.RealmGroupName
  FROM ApplicationRoleMapping t
  WHERE t.ApplicationKey = ApplicationKey;
END //

CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_GetByRoleMappingId(IN RoleMappingId INT)
BEGIN
  SELECT t.RoleMappingID, t.ApplicationKey, t.RoleName, t.RealmGroupName
  FROM ApplicationRoleMapping t
  WHERE t.RoleMappingID = RoleMappingId;
END //

CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_Insert(
  OUT RoleMappingId INT,
  IN ApplicationKey CHAR(36),
  IN RoleName VARCHAR(255),
  IN RealmGroupName VARCHAR(255))
BEGIN
  INSERT INTO ApplicationRoleMapping (ApplicationKey, RoleName, RealmGroupName)
  VALUES (ApplicationKey, RoleName, RealmGroupName);
  SET RoleMappingId = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE uspApplicationRoleMapping_Update(
  IN RoleMappingId INT,
  IN ApplicationKey CHAR(36),
  IN RoleName VARCHAR(255),
  IN RealmGroupName VARCHAR(255))
BEGIN
  UPDATE ApplicationRoleMapping t SET
    t.ApplicationKey = ApplicationKey,
    t.RoleName = RoleName,
    t.RealmGroupName = RealmGroupName
  WHERE t.RoleMappingID = RoleMappingId;
END //

-- UserProfileData

CREATE OR REPLACE PROCEDURE uspUserProfileData_Delete(IN ProfileDataId INT)
BEGIN
  DELETE t FROM UserProfileData t WHERE t.ProfileDataID = ProfileDataId;
END //

-- SearchUsingOR 1: rows matching any non-null parameter; else rows matching all of them.
CREATE OR REPLACE PROCEDURE uspUserProfileData_Find(
  IN SearchUsingOR TINYINT(1),
  IN ProfileDataId INT,
  IN ApplicationKey CHAR(36),
  IN UserName VARCHAR(255),
  IN ProfileData LONGTEXT,
  IN LastUpdated DATETIME)
BEGIN
  SELECT t.ProfileDataID, t.ApplicationKey, t.UserName, t.ProfileData, t.LastUpdated
  FROM UserProfileData t
  WHERE (SearchUsingOR = 1 AND (
      t.ProfileDataID = ProfileDataId
      OR t.ApplicationKey = ApplicationKey
      OR t.UserName = UserName
      OR t.ProfileData = ProfileData
      OR t.LastUpdated = LastUpdated))
    OR (IFNULL(SearchUsingOR, 0) = 0
      AND (ProfileDataId IS NULL OR t.ProfileDataID = ProfileDataId)
      AND (ApplicationKey IS NULL OR t.ApplicationKey = ApplicationKey)
      AND (UserName IS NULL OR t.UserName = UserName)
      AND (ProfileData IS NULL OR t.ProfileData = ProfileData)
      AND (LastUpdated IS NULL OR t.LastUpdated = LastUpdated));
END //

CREATE OR REPLACE PROCEDURE uspUserProfileData_Get_List()
BEGIN
  SELECT t.ProfileDataID, t.ApplicationKey, t.UserName, t.ProfileData, t.LastUpdated
  FROM UserProfileData t;
END //

-- WhereClause and OrderBy are the caller's SQL text; PageIndex counts pages of PageSize rows.
-- Second result set: the number of rows that match WhereClause.
CREATE OR REPLACE PROCEDURE uspUserProfileData_GetPaged(IN WhereClause TEXT, IN OrderBy TEXT, IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE Filter TEXT DEFAULT IF(IFNULL(TRIM(WhereClause), '') = '', '', CONCAT(' WHERE ', WhereClause));
  DECLARE TotalCount INT;
  PREPARE pagedRows FROM CONCAT('SELECT ProfileDataID, ApplicationKey, UserName, ProfileData, LastUpdated FROM UserProfileData', Filter,
    ' ORDER BY ', IF(IFNULL(TRIM(OrderBy), '') = '', 'ProfileDataID', OrderBy), ' LIMIT ? OFFSET ?');
  EXECUTE pagedRows USING PageSize, PageIndex * PageSize;
  DEALLOCATE PREPARE pagedRows;
  PREPARE pagedCount FROM CONCAT('SELECT COUNT(*) INTO @pagedTotal FROM UserProfileData', Filter);
  EXECUTE pagedCount;
  DEALLOCATE PREPARE pagedCount;
  SET TotalCount = @pagedTotal;
  SELECT TotalCount;
END //

CREATE OR REPLACE PROCEDURE uspUserProfileData_GetByApplicationKey(IN ApplicationKey CHAR(36))
BEGIN
  SELECT t.ProfileDataID, t.ApplicationKey, t.UserName, t.ProfileData, t.LastUpdated
  FROM UserProfileData t
  WHERE t.ApplicationKey = ApplicationKey;
END //

CREATE OR REPLACE PROCEDURE uspUserProfileData_GetByProfileDataId(IN ProfileDataId INT)
BEGIN
  SELECT t.ProfileDataID, t.ApplicationKey, t.UserName, t.ProfileData, t.LastUpdated
  FROM UserProfileData t
  WHERE t.ProfileDataID = ProfileDataId;
END //

CREATE OR REPLACE PROCEDURE uspUserProfileData_GetByApplicationUser(IN ApplicationKey CHAR(36), IN UserName VARCHAR(255))
BEGIN
  SELECT t.ProfileDataID, t.ApplicationKey, t.UserName, t.ProfileData, t.LastUpdated
  FROM UserProfileData t
  WHERE t.ApplicationKey = ApplicationKey AND t.UserName = UserName;
END //

CREATE OR REPLACE PROCEDURE uspUserProfileData_Insert(
  OUT ProfileDataId INT,
  IN ApplicationKey CHAR(36),
  IN UserName VARCHAR(255),
  IN ProfileData LONGTEXT,
  IN LastUpdated DATETIME)
BEGIN
  INSERT INTO UserProfileData (ApplicationKey, UserName, ProfileData, LastUpdated)
  VALUES (ApplicationKey, UserName, ProfileData, LastUpdated);
  SET ProfileDataId = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE uspUserProfileData_Update(
  IN ProfileDataId INT,
  IN ApplicationKey CHAR(36),
  IN UserName VARCHAR(255),
  IN ProfileData LONGTEXT,
  IN LastUpdated DATETIME)
BEGIN
  UPDATE UserProfileData t SET
    t.ApplicationKey = ApplicationKey,
    t.UserName = UserName,
    t.ProfileData = ProfileData,
    t.LastUpdated = LastUpdated
  WHERE t.ProfileDataID = ProfileDataId;
END //

DELIMITER ;
