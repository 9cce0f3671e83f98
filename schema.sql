CREATE DATABASE IF NOT EXISTS permission;
CREATE USER IF NOT EXISTS permission@localhost IDENTIFIED BY 'permission';
GRANT ALL ON permission.* TO permission@localhost;
USE permission;
CREATE TABLE IF NOT EXISTS PermissionGroupName (PermissionGroupID INT NOT NULL, LangID INT NOT NULL, PermissionGroupName VARCHAR(100) NOT NULL, PRIMARY KEY (PermissionGroupID, LangID));
CREATE TABLE IF NOT EXISTS PermissionItem (PermissionItemID INT NOT NULL PRIMARY KEY, PermissionGroupID INT NOT NULL, Deleted INT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS PermissionItemName (PermissionItemID INT NOT NULL, LangID INT NOT NULL, PermissionItemName VARCHAR(100) NOT NULL, PRIMARY KEY (PermissionItemID, LangID));
