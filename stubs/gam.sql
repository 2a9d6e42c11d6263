-- Stand-in sample of the database before the upgrade: the 18 tables that src/reorg.cs changes, in
-- the schema of role gam (HANA's default schema is the user's own), each with the column that its
-- block changes, narrower and nullable, and a different number of rows.
CREATE SCHEMA gam;
CREATE TABLE "ROLEAPPTYPEPRMPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "ROLEAPPTYPEPRMPROPVALUE" FROM generate_series(1, 1) i;
CREATE TABLE "APPMENUPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "APPMNUPROPVALUE" FROM generate_series(1, 2) i;
CREATE TABLE "APPMENUOPTIONPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "APPMNUOPTPROPVALUE" FROM generate_series(1, 3) i;
CREATE TABLE "ROLEPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "ROLEPROPVALUE" FROM generate_series(1, 4) i;
CREATE TABLE "APPLICATIONPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "APPPROPVALUE" FROM generate_series(1, 5) i;
CREATE TABLE "REPOSITORYPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "REPPROPVAL" FROM generate_series(1, 6) i;
CREATE TABLE "USER" AS SELECT ('guid ' || i)::VARCHAR(40) AS "USERGUID" FROM generate_series(1, 7) i;
CREATE TABLE "USERATT" AS SELECT ('value ' || i)::VARCHAR(254) AS "USERATTVAL" FROM generate_series(1, 8) i;
CREATE TABLE "USERATTMULTIVALUE" AS SELECT ('value ' || i)::VARCHAR(254) AS "USERATTMVVAL" FROM generate_series(1, 9) i;
CREATE TABLE "AUTHENTICATIONTYPEPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "AUTTYPEPROPVALUE" FROM generate_series(1, 10) i;
CREATE TABLE "APPPERMISSIONPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "APPPRMPROPVALUE" FROM generate_series(1, 11) i;
CREATE TABLE "ROLEAPPPRMPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "ROLEAPPPRMPROPVALUE" FROM generate_series(1, 12) i;
CREATE TABLE "USERAPPPRMPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "USERAPPPRMPROPVALUE" FROM generate_series(1, 13) i;
CREATE TABLE "SECURITYPOLICYPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "SECPOLPROPVALUE" FROM generate_series(1, 14) i;
CREATE TABLE "USERMEMAPPROLEPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "USERMEMAPPROLEPROPVALUE" FROM generate_series(1, 15) i;
CREATE TABLE "USERMEMROLEPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "USERMEMROLEPROPVALUE" FROM generate_series(1, 16) i;
CREATE TABLE "EVENTSUSCRIPTIONPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "EVESUSPROPVALUE" FROM generate_series(1, 17) i;
CREATE TABLE "USERREPOSITORYPROP" AS SELECT ('value ' || i)::VARCHAR(254) AS "USERREPPROPVALUE" FROM generate_series(1, 18) i;
