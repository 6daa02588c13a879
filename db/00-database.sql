-- The FennoLia database and the account that the services connect with (see App.config).
CREATE DATABASE IF NOT EXISTS dbo CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'security'@'127.0.0.1' IDENTIFIED BY 'security';
GRANT ALL PRIVILEGES ON dbo.* TO 'security'@'127.0.0.1';
