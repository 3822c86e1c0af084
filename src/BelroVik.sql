-- BelroVik.db: the database the selection library reads, as plain SQL.
-- The build feeds it to sqlcipher with the key of the connection string (DalneZa.csproj).
-- Declared types decide the .NET types the readers get: INT Int32, SMALLINT Int16, REAL Double,
-- BLOB byte[], DATETIME DateTime. Tables read with SELECT * keep the column order of their
-- Read methods in src/db/table.

CREATE TABLE dbinfo (guid BLOB NOT NULL, timestamp DATETIME NOT NULL);
INSERT INTO dbinfo VALUES (X'3F2504E04F8941D39A0C0305E82C3301', '2026-11-30 08:15:42');

CREATE TABLE item (id INT PRIMARY KEY, item_number TEXT NOT NULL UNIQUE);
INSERT INTO item VALUES (101, '4853');
INSERT INTO item VALUES (102, 'HRU-200');
INSERT INTO item VALUES (103, 'HRU-300');
INSERT INTO item VALUES (104, 'HRU-400');
INSERT INTO item VALUES (105, 'HRU-500');

-- Order of _T_function.Read. item_type 2 is an air handling unit.
CREATE TABLE [function] (id INT PRIMARY KEY, item_id INT NOT NULL, version_id INT NOT NULL,
	measurement_id_air INT NOT NULL, measurement_id_sound INT NOT NULL,
	inlet_diameter REAL NOT NULL, outlet_diameter REAL NOT NULL,
	standard SMALLINT NOT NULL, calculation SMALLINT NOT NULL, item_type SMALLINT NOT NULL,
	session_id INT NOT NULL);
INSERT INTO [function] VALUES (1, 101, 0, 0, 0, 0.25, 0.25, 0, 0, 2, 0);
INSERT INTO [function] VALUES (2, 102, 0, 0, 0, 0.25, 0.25, 0, 0, 2, 0);
INSERT INTO [function] VALUES (3, 103, 0, 0, 0, 0.315, 0.315, 0, 0, 2, 0);
INSERT INTO [function] VALUES (4, 104, 0, 0, 0, 0.315, 0.315, 0, 0, 2, 0);
INSERT INTO [function] VALUES (5, 105, 1, 0, 0, 0.2, 0.2, 0, 0, 2, 0);
INSERT INTO [function] VALUES (6, 105, 2, 0, 0, 0.2, 0.2, 0, 0, 2, 0);
