-- Stand-in for SAP HANA's catalog views SYS.TABLES and SYS.TABLE_COLUMNS, which the cursors of
-- reorg__default query, as PostgreSQL views over information_schema.
CREATE SCHEMA sys;
CREATE VIEW sys.tables AS
  SELECT table_schema AS schema_name, table_name FROM information_schema.tables WHERE table_type = 'BASE TABLE';
CREATE VIEW sys.table_columns AS
  SELECT table_schema AS schema_name, table_name, column_name FROM information_schema.columns;
