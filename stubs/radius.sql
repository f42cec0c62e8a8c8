-- Stand-in for the vendor's RADIUS database, loaded into the MariaDB on this machine:
-- FreeRADIUS's radcheck, and user_account, a table of the kind the program's schema scan finds
-- (a user column and an expiry column), with the accounts of stubs/accounts.txt:
-- alice expires in radcheck, bob only in user_account, carol has no expiry.
-- The program reaches it as radius/radius on 127.0.0.1 (stubs/run points its config there), over TLS only.
-- Load: bash stubs/radius-db (TLS on, then this file)
CREATE DATABASE IF NOT EXISTS radius;
CREATE OR REPLACE USER 'radius'@'127.0.0.1' IDENTIFIED BY 'radius' REQUIRE SSL;
CREATE OR REPLACE USER 'radius'@'localhost' IDENTIFIED BY 'radius' REQUIRE SSL;
GRANT ALL PRIVILEGES ON radius.* TO 'radius'@'127.0.0.1';
GRANT ALL PRIVILEGES ON radius.* TO 'radius'@'localhost';
USE radius;

DROP TABLE IF EXISTS radcheck;
CREATE TABLE radcheck (
  id int(11) unsigned NOT NULL auto_increment,
  username varchar(64) NOT NULL default '',
  attribute varchar(64) NOT NULL default '',
  op char(2) NOT NULL DEFAULT '==',
  value varchar(253) NOT NULL default '',
  PRIMARY KEY (id),
  KEY username (username(32))
);

DROP TABLE IF EXISTS user_account;
CREATE TABLE user_account (
  account varchar(64) NOT NULL,
  expire_time datetime NULL,
  PRIMARY KEY (account)
);

INSERT INTO radcheck (username, attribute, op, value) VALUES
  ('alice', 'Cleartext-Password', ':=', 'alice123'),
  ('alice', 'Expiration', ':=', 'December 31 2027 23:59:00'),
  ('bob', 'Cleartext-Password', ':=', 'bob123'),
  ('carol', 'Cleartext-Password', ':=', 'carol123');

INSERT INTO user_account (account, expire_time) VALUES
  ('bob', '2027-06-30 12:00:00'),
  ('carol', NULL);
