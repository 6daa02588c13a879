-- The FennoLia tables. Guid columns are CHAR(36), booleans TINYINT(1); NULL only where the
-- readers in FennoLia.Data test for DBNull (and UserProfileData.ProfileData).
USE dbo;

CREATE TABLE IF NOT EXISTS Realm (
  RealmID CHAR(36) NOT NULL,
  Realm VARCHAR(255) NOT NULL,
  AuthenticationProviderName VARCHAR(255) NULL,
  RoleProviderName VARCHAR(255) NULL,
  TokenLife INT NOT NULL,
  AdminApplication CHAR(36) NULL,
  PRIMARY KEY (RealmID)
);

CREATE TABLE IF NOT EXISTS ApplicationDefination (
  ApplicationKey CHAR(36) NOT NULL,
  ApplicationName VARCHAR(255) NOT NULL,
  Realm CHAR(36) NOT NULL,
  ObjectSecurity INT NOT NULL,
  FieldLevelSecurity INT NOT NULL,
  OwnerRole VARCHAR(1000) NOT NULL,
  ApplicationType INT NOT NULL,
  UseRealmRole INT NOT NULL,
  PRIMARY KEY (ApplicationKey)
);

CREATE TABLE IF NOT EXISTS SecurityToken (
  TokenKey CHAR(36) NOT NULL,
  Realm CHAR(36) NOT NULL,
  SourceApplication CHAR(36) NOT NULL,
  TokenCreated DATETIME NOT NULL,
  UserName VARCHAR(255) NOT NULL,
  PRIMARY KEY (TokenKey)
);

CREATE TABLE IF NOT EXISTS ObjectDefinition (
  ObjectID CHAR(36) NOT NULL,
  ObjectName VARCHAR(255) NOT NULL,
  ApplicationKey CHAR(36) NOT NULL,
  SchemaDefinition LONGTEXT NULL,
  OwnerRole VARCHAR(1000) NOT NULL,
  Added DATETIME NOT NULL,
  Audited TINYINT(1) NOT NULL,
  FieldLevelSecurity INT NOT NULL,
  ObjectCategory VARCHAR(255) NOT NULL,
  PRIMARY KEY (ObjectID)
);

CREATE TABLE IF NOT EXISTS ObjectACL (
  ObjectACLID INT NOT NULL AUTO_INCREMENT,
  ObjectID CHAR(36) NOT NULL,
  RoleName VARCHAR(255) NOT NULL,
  Own_AllowRead TINYINT(1) NOT NULL,
  Own_AllowCreate TINYINT(1) NOT NULL,
  Own_AllowUpdate TINYINT(1) NOT NULL,
  Own_AllowDelete TINYINT(1) NOT NULL,
  All_AllowRead TINYINT(1) NOT NULL,
  All_AllowCreate TINYINT(1) NOT NULL,
  All_AllowUpdate TINYINT(1) NOT NULL,
  All_AllowDelete TINYINT(1) NOT NULL,
  Added DATETIME NOT NULL,
  PRIMARY KEY (ObjectACLID)
);

CREATE TABLE IF NOT EXISTS FieldDefinition (
  FieldID CHAR(36) NOT NULL,
  ObjectID CHAR(36) NOT NULL,
  FieldName VARCHAR(255) NOT NULL,
  FieldDataType VARCHAR(255) NOT NULL,
  IsRequired TINYINT(1) NOT NULL,
  SecurityEnabled TINYINT(1) NOT NULL,
  PRIMARY KEY (FieldID)
);

CREATE TABLE IF NOT EXISTS FieldACL (
  FieldACLID INT NOT NULL AUTO_INCREMENT,
  FieldID CHAR(36) NOT NULL,
  RoleName VARCHAR(255) NOT NULL,
  Own_AllowRead TINYINT(1) NOT NULL,
  Own_AllowUpdate TINYINT(1) NOT NULL,
  All_AllowRead TINYINT(1) NOT NULL,
  All_AllowUpdate TINYINT(1) NOT NULL,
  Added DATETIME NOT NULL,
  PRIMARY KEY (FieldACLID)
);

CREATE TABLE IF NOT EXISTS ApplicationRoleMapping (
  RoleMappingID INT NOT NULL AUTO_INCREMENT,
  ApplicationKey CHAR(36) NOT NULL,
  RoleName VARCHAR(255) NOT NULL,
  RealmGroupName VARCHAR(255) NOT NULL,
  PRIMARY KEY (RoleMappingID)
);

CREATE TABLE IF NOT EXISTS UserProfileData (
  ProfileDataID INT NOT NULL AUTO_INCREMENT,
  ApplicationKey CHAR(36) NOT NULL,
  UserName VARCHAR(255) NOT NULL,
  ProfileData LONGTEXT NULL,
  LastUpdated DATETIME NOT NULL,
  PRIMARY KEY (ProfileDataID)
);
