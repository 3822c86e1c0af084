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

-- Order of _T_nominalData.Columns; voltageText has no field and is skipped by Read.
CREATE TABLE nominalData (item_id INT NOT NULL, version_id INT NOT NULL, voltage REAL, voltageText TEXT,
	phase TEXT, frequency REAL, weight REAL, enclosure TEXT, insulation TEXT, capacitor REAL, power REAL,
	current REAL, rpm REAL, max_air_flow REAL, sound_pressure_level REAL, max_air_temp REAL,
	min_air_flow REAL, fan_motor_power TEXT, electric_heating_power REAL, fuse TEXT, heating_power REAL,
	fuse_heater TEXT);
INSERT INTO nominalData VALUES (101, 0, 230, '230 V 1~', '1', 50, 187, 'IP44', 'F', 4, 340, 2.9, 2650, 420, 52, 45, 60, '170+170', 3000, '16', 3300, '13');
INSERT INTO nominalData VALUES (102, 0, 400, '400 V 3N~', '3N', 60, 212, 'IP54', 'B', 6, 520, 1.7, 2480, 510, 55, 50, 80, '260+260', 0, '10', 0, '');
INSERT INTO nominalData VALUES (103, 0, 230, '230 V 1~', '1', 50, 265, 'IP34', 'H', 8, 780, 5.1, 2350, 760, 58, 40, 120, '390+390', 0, '20', 0, '');
INSERT INTO nominalData VALUES (104, 0, 400, '400 V 3~', '3', 50, 298, 'IP55', 'F', 10, 800, 1.9, 2300, 780, 57, 55, 130, '400+400', 0, '10', 0, '');
INSERT INTO nominalData VALUES (105, 0, 400, '400 V 3N~', '3N', 50, 175, 'IP44', 'F', 4, 330, 1.2, 2600, 410, 51, 45, 55, '165+165', 6000, '10', 6000, '16');

-- Item groups: 124 electric reheater, 125 hot water coil, 127 electronically controlled (EC) fans.
-- Version 0 rows hold for every version of an item.
CREATE TABLE item_itemgroup (item_id INT NOT NULL, version_id INT NOT NULL, itemgroup_id INT NOT NULL);
INSERT INTO item_itemgroup VALUES (101, 0, 124);
INSERT INTO item_itemgroup VALUES (101, 0, 127);
INSERT INTO item_itemgroup VALUES (102, 0, 125);
INSERT INTO item_itemgroup VALUES (103, 0, 125);
INSERT INTO item_itemgroup VALUES (103, 0, 127);
INSERT INTO item_itemgroup VALUES (105, 0, 124);

-- Fan curves: one curve per direction and speed step of a function.
CREATE TABLE function_curve (id INT PRIMARY KEY, function_id INT NOT NULL, direction SMALLINT NOT NULL,
	step_name TEXT NOT NULL, identifier INT NOT NULL, function_step_id INT NOT NULL,
	supply_voltage REAL NOT NULL, xmin REAL NOT NULL, xmax REAL NOT NULL, xmin_work REAL NOT NULL,
	xmax_work REAL NOT NULL);
CREATE TABLE function_polynomial (id INT PRIMARY KEY, function_curve_id INT NOT NULL, type SMALLINT NOT NULL,
	x0 REAL NOT NULL, x1 REAL NOT NULL, x2 REAL NOT NULL, x3 REAL NOT NULL, x4 REAL NOT NULL, x5 REAL NOT NULL,
	ymin REAL NOT NULL, ymax REAL NOT NULL);
CREATE TABLE function_acoustic (function_id INT NOT NULL, direction SMALLINT NOT NULL, identifier INT NOT NULL,
	type SMALLINT NOT NULL, air_flow REAL NOT NULL, air_pressure REAL NOT NULL, speed REAL NOT NULL,
	f50 REAL NOT NULL, f63 REAL NOT NULL, f80 REAL NOT NULL, f100 REAL NOT NULL, f125 REAL NOT NULL,
	f160 REAL NOT NULL, f200 REAL NOT NULL, f250 REAL NOT NULL, f315 REAL NOT NULL, f400 REAL NOT NULL,
	f500 REAL NOT NULL, f630 REAL NOT NULL, f800 REAL NOT NULL, f1000 REAL NOT NULL, f1250 REAL NOT NULL,
	f1600 REAL NOT NULL, f2000 REAL NOT NULL, f2500 REAL NOT NULL, f3150 REAL NOT NULL, f4000 REAL NOT NULL,
	f5000 REAL NOT NULL, f6300 REAL NOT NULL, f8000 REAL NOT NULL, f10000 REAL NOT NULL);
-- function_curve: order of _T_function_curve.Read; direction 2 supply, 3 exhaust. Flows in l/s.
INSERT INTO function_curve VALUES (1, 1, 2, '1', 1, 0, 140, 0, 300, 60, 270);
INSERT INTO function_curve VALUES (2, 1, 2, '2', 2, 0, 180, 0, 400, 80, 360);
INSERT INTO function_curve VALUES (3, 1, 2, '3', 3, 0, 230, 0, 500, 100, 450);
INSERT INTO function_curve VALUES (4, 1, 3, '1', 1, 0, 140, 0, 324, 65, 292);
INSERT INTO function_curve VALUES (5, 1, 3, '2', 2, 0, 180, 0, 432, 86, 389);
INSERT INTO function_curve VALUES (6, 1, 3, '3', 3, 0, 230, 0, 540, 108, 486);
INSERT INTO function_curve VALUES (7, 2, 2, '1', 1, 0, 140, 0, 360, 72, 324);
INSERT INTO function_curve VALUES (8, 2, 2, '2', 2, 0, 180, 0, 480, 96, 432);
INSERT INTO function_curve VALUES (9, 2, 2, '3', 3, 0, 230, 0, 600, 120, 540);
INSERT INTO function_curve VALUES (10, 2, 3, '1', 1, 0, 140, 0, 389, 78, 350);
INSERT INTO function_curve VALUES (11, 2, 3, '2', 2, 0, 180, 0, 518, 104, 467);
INSERT INTO function_curve VALUES (12, 2, 3, '3', 3, 0, 230, 0, 648, 130, 583);
INSERT INTO function_curve VALUES (13, 3, 2, '1', 1, 0, 140, 0, 540, 108, 486);
INSERT INTO function_curve VALUES (14, 3, 2, '2', 2, 0, 180, 0, 720, 144, 648);
INSERT INTO function_curve VALUES (15, 3, 2, '3', 3, 0, 230, 0, 900, 180, 810);
INSERT INTO function_curve VALUES (16, 3, 3, '1', 1, 0, 140, 0, 583, 117, 525);
INSERT INTO function_curve VALUES (17, 3, 3, '2', 2, 0, 180, 0, 778, 156, 700);
INSERT INTO function_curve VALUES (18, 3, 3, '3', 3, 0, 230, 0, 972, 194, 875);
INSERT INTO function_curve VALUES (19, 4, 2, '1', 1, 0, 140, 0, 540, 108, 486);
INSERT INTO function_curve VALUES (20, 4, 2, '2', 2, 0, 180, 0, 720, 144, 648);
INSERT INTO function_curve VALUES (21, 4, 2, '3', 3, 0, 230, 0, 900, 180, 810);
INSERT INTO function_curve VALUES (22, 4, 3, '1', 1, 0, 140, 0, 583, 117, 525);
INSERT INTO function_curve VALUES (23, 4, 3, '2', 2, 0, 180, 0, 778, 156, 700);
INSERT INTO function_curve VALUES (24, 4, 3, '3', 3, 0, 230, 0, 972, 194, 875);
INSERT INTO function_curve VALUES (25, 5, 2, '1', 1, 0, 140, 0, 300, 60, 270);
INSERT INTO function_curve VALUES (26, 5, 2, '2', 2, 0, 180, 0, 400, 80, 360);
INSERT INTO function_curve VALUES (27, 5, 2, '3', 3, 0, 230, 0, 500, 100, 450);
INSERT INTO function_curve VALUES (28, 5, 3, '1', 1, 0, 140, 0, 324, 65, 292);
INSERT INTO function_curve VALUES (29, 5, 3, '2', 2, 0, 180, 0, 432, 86, 389);
INSERT INTO function_curve VALUES (30, 5, 3, '3', 3, 0, 230, 0, 540, 108, 486);
INSERT INTO function_curve VALUES (31, 6, 2, '1', 1, 0, 140, 0, 300, 60, 270);
INSERT INTO function_curve VALUES (32, 6, 2, '2', 2, 0, 180, 0, 400, 80, 360);
INSERT INTO function_curve VALUES (33, 6, 2, '3', 3, 0, 230, 0, 500, 100, 450);
INSERT INTO function_curve VALUES (34, 6, 3, '1', 1, 0, 140, 0, 324, 65, 292);
INSERT INTO function_curve VALUES (35, 6, 3, '2', 2, 0, 180, 0, 432, 86, 389);
INSERT INTO function_curve VALUES (36, 6, 3, '3', 3, 0, 230, 0, 540, 108, 486);
-- function_polynomial: id, function_curve_id, type (1 pressure Pa, 3 power W, 4 speed rpm), x0..x5, ymin, ymax.
INSERT INTO function_polynomial VALUES (1, 1, 1, 216, 0, -0.0024, 0, 0, 0, 0, 216);
INSERT INTO function_polynomial VALUES (2, 1, 3, 12.96, 0.162, 0, 0, 0, 0, 12.96, 61.56);
INSERT INTO function_polynomial VALUES (3, 1, 4, 1740, -0.18, 0, 0, 0, 0, 1686, 1740);
INSERT INTO function_polynomial VALUES (4, 2, 1, 384, 0, -0.0024, 0, 0, 0, 0, 384);
INSERT INTO function_polynomial VALUES (5, 2, 3, 30.72, 0.288, 0, 0, 0, 0, 30.72, 145.92);
INSERT INTO function_polynomial VALUES (6, 2, 4, 2320, -0.24, 0, 0, 0, 0, 2224, 2320);
INSERT INTO function_polynomial VALUES (7, 3, 1, 600, 0, -0.0024, 0, 0, 0, 0, 600);
INSERT INTO function_polynomial VALUES (8, 3, 3, 60, 0.45, 0, 0, 0, 0, 60, 285);
INSERT INTO function_polynomial VALUES (9, 3, 4, 2900, -0.3, 0, 0, 0, 0, 2750, 2900);
INSERT INTO function_polynomial VALUES (10, 4, 1, 216, 0, -0.002058, 0, 0, 0, 0, 216);
INSERT INTO function_polynomial VALUES (11, 4, 3, 12.96, 0.162, 0, 0, 0, 0, 12.96, 65.448);
INSERT INTO function_polynomial VALUES (12, 4, 4, 1740, -0.18, 0, 0, 0, 0, 1681.68, 1740);
INSERT INTO function_polynomial VALUES (13, 5, 1, 384, 0, -0.002058, 0, 0, 0, 0, 384);
INSERT INTO function_polynomial VALUES (14, 5, 3, 30.72, 0.288, 0, 0, 0, 0, 30.72, 155.136);
INSERT INTO function_polynomial VALUES (15, 5, 4, 2320, -0.24, 0, 0, 0, 0, 2216.32, 2320);
INSERT INTO function_polynomial VALUES (16, 6, 1, 600, 0, -0.002058, 0, 0, 0, 0, 600);
INSERT INTO function_polynomial VALUES (17, 6, 3, 60, 0.45, 0, 0, 0, 0, 60, 303);
INSERT INTO function_polynomial VALUES (18, 6, 4, 2900, -0.3, 0, 0, 0, 0, 2738, 2900);
INSERT INTO function_polynomial VALUES (19, 7, 1, 252, 0, -0.001944, 0, 0, 0, 0, 252);
INSERT INTO function_polynomial VALUES (20, 7, 3, 15.12, 0.189, 0, 0, 0, 0, 15.12, 83.16);
INSERT INTO function_polynomial VALUES (21, 7, 4, 1740, -0.18, 0, 0, 0, 0, 1675.2, 1740);
INSERT INTO function_polynomial VALUES (22, 8, 1, 448, 0, -0.001944, 0, 0, 0, 0, 448);
INSERT INTO function_polynomial VALUES (23, 8, 3, 35.84, 0.336, 0, 0, 0, 0, 35.84, 197.12);
INSERT INTO function_polynomial VALUES (24, 8, 4, 2320, -0.24, 0, 0, 0, 0, 2204.8, 2320);
INSERT INTO function_polynomial VALUES (25, 9, 1, 700, 0, -0.001944, 0, 0, 0, 0, 700);
INSERT INTO function_polynomial VALUES (26, 9, 3, 70, 0.525, 0, 0, 0, 0, 70, 385);
INSERT INTO function_polynomial VALUES (27, 9, 4, 2900, -0.3, 0, 0, 0, 0, 2720, 2900);
INSERT INTO function_polynomial VALUES (28, 10, 1, 252, 0, -0.001667, 0, 0, 0, 0, 252);
INSERT INTO function_polynomial VALUES (29, 10, 3, 15.12, 0.189, 0, 0, 0, 0, 15.12, 88.6032);
INSERT INTO function_polynomial VALUES (30, 10, 4, 1740, -0.18, 0, 0, 0, 0, 1670.016, 1740);
INSERT INTO function_polynomial VALUES (31, 11, 1, 448, 0, -0.001667, 0, 0, 0, 0, 448);
INSERT INTO function_polynomial VALUES (32, 11, 3, 35.84, 0.336, 0, 0, 0, 0, 35.84, 210.0224);
INSERT INTO function_polynomial VALUES (33, 11, 4, 2320, -0.24, 0, 0, 0, 0, 2195.584, 2320);
INSERT INTO function_polynomial VALUES (34, 12, 1, 700, 0, -0.001667, 0, 0, 0, 0, 700);
INSERT INTO function_polynomial VALUES (35, 12, 3, 70, 0.525, 0, 0, 0, 0, 70, 410.2);
INSERT INTO function_polynomial VALUES (36, 12, 4, 2900, -0.3, 0, 0, 0, 0, 2705.6, 2900);
INSERT INTO function_polynomial VALUES (37, 13, 1, 288, 0, -0.000988, 0, 0, 0, 0, 288);
INSERT INTO function_polynomial VALUES (38, 13, 3, 17.28, 0.216, 0, 0, 0, 0, 17.28, 133.92);
INSERT INTO function_polynomial VALUES (39, 13, 4, 1740, -0.18, 0, 0, 0, 0, 1642.8, 1740);
INSERT INTO function_polynomial VALUES (40, 14, 1, 512, 0, -0.000988, 0, 0, 0, 0, 512);
INSERT INTO function_polynomial VALUES (41, 14, 3, 40.96, 0.384, 0, 0, 0, 0, 40.96, 317.44);
INSERT INTO function_polynomial VALUES (42, 14, 4, 2320, -0.24, 0, 0, 0, 0, 2147.2, 2320);
INSERT INTO function_polynomial VALUES (43, 15, 1, 800, 0, -0.000988, 0, 0, 0, 0, 800);
INSERT INTO function_polynomial VALUES (44, 15, 3, 80, 0.6, 0, 0, 0, 0, 80, 620);
INSERT INTO function_polynomial VALUES (45, 15, 4, 2900, -0.3, 0, 0, 0, 0, 2630, 2900);
INSERT INTO function_polynomial VALUES (46, 16, 1, 288, 0, -0.000847, 0, 0, 0, 0, 288);
INSERT INTO function_polynomial VALUES (47, 16, 3, 17.28, 0.216, 0, 0, 0, 0, 17.28, 143.2512);
INSERT INTO function_polynomial VALUES (48, 16, 4, 1740, -0.18, 0, 0, 0, 0, 1635.024, 1740);
INSERT INTO function_polynomial VALUES (49, 17, 1, 512, 0, -0.000847, 0, 0, 0, 0, 512);
INSERT INTO function_polynomial VALUES (50, 17, 3, 40.96, 0.384, 0, 0, 0, 0, 40.96, 339.5584);
INSERT INTO function_polynomial VALUES (51, 17, 4, 2320, -0.24, 0, 0, 0, 0, 2133.376, 2320);
INSERT INTO function_polynomial VALUES (52, 18, 1, 800, 0, -0.000847, 0, 0, 0, 0, 800);
INSERT INTO function_polynomial VALUES (53, 18, 3, 80, 0.6, 0, 0, 0, 0, 80, 663.2);
INSERT INTO function_polynomial VALUES (54, 18, 4, 2900, -0.3, 0, 0, 0, 0, 2608.4, 2900);
INSERT INTO function_polynomial VALUES (55, 19, 1, 288, 0, -0.000988, 0, 0, 0, 0, 288);
INSERT INTO function_polynomial VALUES (56, 19, 3, 17.28, 0.216, 0, 0, 0, 0, 17.28, 133.92);
INSERT INTO function_polynomial VALUES (57, 19, 4, 1740, -0.18, 0, 0, 0, 0, 1642.8, 1740);
INSERT INTO function_polynomial VALUES (58, 20, 1, 512, 0, -0.000988, 0, 0, 0, 0, 512);
INSERT INTO function_polynomial VALUES (59, 20, 3, 40.96, 0.384, 0, 0, 0, 0, 40.96, 317.44);
INSERT INTO function_polynomial VALUES (60, 20, 4, 2320, -0.24, 0, 0, 0, 0, 2147.2, 2320);
INSERT INTO function_polynomial VALUES (61, 21, 1, 800, 0, -0.000988, 0, 0, 0, 0, 800);
INSERT INTO function_polynomial VALUES (62, 21, 3, 80, 0.6, 0, 0, 0, 0, 80, 620);
INSERT INTO function_polynomial VALUES (63, 21, 4, 2900, -0.3, 0, 0, 0, 0, 2630, 2900);
INSERT INTO function_polynomial VALUES (64, 22, 1, 288, 0, -0.000847, 0, 0, 0, 0, 288);
INSERT INTO function_polynomial VALUES (65, 22, 3, 17.28, 0.216, 0, 0, 0, 0, 17.28, 143.2512);
INSERT INTO function_polynomial VALUES (66, 22, 4, 1740, -0.18, 0, 0, 0, 0, 1635.024, 1740);
INSERT INTO function_polynomial VALUES (67, 23, 1, 512, 0, -0.000847, 0, 0, 0, 0, 512);
INSERT INTO function_polynomial VALUES (68, 23, 3, 40.96, 0.384, 0, 0, 0, 0, 40.96, 339.5584);
INSERT INTO function_polynomial VALUES (69, 23, 4, 2320, -0.24, 0, 0, 0, 0, 2133.376, 2320);
INSERT INTO function_polynomial VALUES (70, 24, 1, 800, 0, -0.000847, 0, 0, 0, 0, 800);
INSERT INTO function_polynomial VALUES (71, 24, 3, 80, 0.6, 0, 0, 0, 0, 80, 663.2);
INSERT INTO function_polynomial VALUES (72, 24, 4, 2900, -0.3, 0, 0, 0, 0, 2608.4, 2900);
INSERT INTO function_polynomial VALUES (73, 25, 1, 216, 0, -0.0024, 0, 0, 0, 0, 216);
INSERT INTO function_polynomial VALUES (74, 25, 3, 12.96, 0.162, 0, 0, 0, 0, 12.96, 61.56);
INSERT INTO function_polynomial VALUES (75, 25, 4, 1740, -0.18, 0, 0, 0, 0, 1686, 1740);
INSERT INTO function_polynomial VALUES (76, 26, 1, 384, 0, -0.0024, 0, 0, 0, 0, 384);
INSERT INTO function_polynomial VALUES (77, 26, 3, 30.72, 0.288, 0, 0, 0, 0, 30.72, 145.92);
INSERT INTO function_polynomial VALUES (78, 26, 4, 2320, -0.24, 0, 0, 0, 0, 2224, 2320);
INSERT INTO function_polynomial VALUES (79, 27, 1, 600, 0, -0.0024, 0, 0, 0, 0, 600);
INSERT INTO function_polynomial VALUES (80, 27, 3, 60, 0.45, 0, 0, 0, 0, 60, 285);
INSERT INTO function_polynomial VALUES (81, 27, 4, 2900, -0.3, 0, 0, 0, 0, 2750, 2900);
INSERT INTO function_polynomial VALUES (82, 28, 1, 216, 0, -0.002058, 0, 0, 0, 0, 216);
INSERT INTO function_polynomial VALUES (83, 28, 3, 12.96, 0.162, 0, 0, 0, 0, 12.96, 65.448);
INSERT INTO function_polynomial VALUES (84, 28, 4, 1740, -0.18, 0, 0, 0, 0, 1681.68, 1740);
INSERT INTO function_polynomial VALUES (85, 29, 1, 384, 0, -0.002058, 0, 0, 0, 0, 384);
INSERT INTO function_polynomial VALUES (86, 29, 3, 30.72, 0.288, 0, 0, 0, 0, 30.72, 155.136);
INSERT INTO function_polynomial VALUES (87, 29, 4, 2320, -0.24, 0, 0, 0, 0, 2216.32, 2320);
INSERT INTO function_polynomial VALUES (88, 30, 1, 600, 0, -0.002058, 0, 0, 0, 0, 600);
INSERT INTO function_polynomial VALUES (89, 30, 3, 60, 0.45, 0, 0, 0, 0, 60, 303);
INSERT INTO function_polynomial VALUES (90, 30, 4, 2900, -0.3, 0, 0, 0, 0, 2738, 2900);
INSERT INTO function_polynomial VALUES (91, 31, 1, 216, 0, -0.0024, 0, 0, 0, 0, 216);
INSERT INTO function_polynomial VALUES (92, 31, 3, 12.96, 0.162, 0, 0, 0, 0, 12.96, 61.56);
INSERT INTO function_polynomial VALUES (93, 31, 4, 1740, -0.18, 0, 0, 0, 0, 1686, 1740);
INSERT INTO function_polynomial VALUES (94, 32, 1, 384, 0, -0.0024, 0, 0, 0, 0, 384);
INSERT INTO function_polynomial VALUES (95, 32, 3, 30.72, 0.288, 0, 0, 0, 0, 30.72, 145.92);
INSERT INTO function_polynomial VALUES (96, 32, 4, 2320, -0.24, 0, 0, 0, 0, 2224, 2320);
INSERT INTO function_polynomial VALUES (97, 33, 1, 600, 0, -0.0024, 0, 0, 0, 0, 600);
INSERT INTO function_polynomial VALUES (98, 33, 3, 60, 0.45, 0, 0, 0, 0, 60, 285);
INSERT INTO function_polynomial VALUES (99, 33, 4, 2900, -0.3, 0, 0, 0, 0, 2750, 2900);
INSERT INTO function_polynomial VALUES (100, 34, 1, 216, 0, -0.002058, 0, 0, 0, 0, 216);
INSERT INTO function_polynomial VALUES (101, 34, 3, 12.96, 0.162, 0, 0, 0, 0, 12.96, 65.448);
INSERT INTO function_polynomial VALUES (102, 34, 4, 1740, -0.18, 0, 0, 0, 0, 1681.68, 1740);
INSERT INTO function_polynomial VALUES (103, 35, 1, 384, 0, -0.002058, 0, 0, 0, 0, 384);
INSERT INTO function_polynomial VALUES (104, 35, 3, 30.72, 0.288, 0, 0, 0, 0, 30.72, 155.136);
INSERT INTO function_polynomial VALUES (105, 35, 4, 2320, -0.24, 0, 0, 0, 0, 2216.32, 2320);
INSERT INTO function_polynomial VALUES (106, 36, 1, 600, 0, -0.002058, 0, 0, 0, 0, 600);
INSERT INTO function_polynomial VALUES (107, 36, 3, 60, 0.45, 0, 0, 0, 0, 60, 303);
INSERT INTO function_polynomial VALUES (108, 36, 4, 2900, -0.3, 0, 0, 0, 0, 2738, 2900);
-- function_acoustic: function, direction, step, type (1 inlet, 2 outlet, 5 surrounding), air_flow, air_pressure,
-- speed, 24 third-octave bands 50 Hz - 10 kHz (dB). One type per direction is measured; the other rows are offsets to it.
INSERT INTO function_acoustic VALUES (1, 2, 1, 2, 105, 190, 0, 54.1, 54.6, 55.1, 57.1, 57.6, 58.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 53.1, 53.6, 54.1, 49.1, 49.6, 50.1, 44.1, 44.6, 45.1, 37.1, 37.6, 38.1);
INSERT INTO function_acoustic VALUES (1, 2, 1, 2, 255, 60, 0, 57.1, 57.6, 58.1, 60.1, 60.6, 61.1, 62.1, 62.6, 63.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 52.1, 52.6, 53.1, 47.1, 47.6, 48.1, 40.1, 40.6, 41.1);
INSERT INTO function_acoustic VALUES (1, 2, 2, 2, 140, 337, 0, 60.4, 60.9, 61.4, 63.4, 63.9, 64.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 59.4, 59.9, 60.4, 55.4, 55.9, 56.4, 50.4, 50.9, 51.4, 43.4, 43.9, 44.4);
INSERT INTO function_acoustic VALUES (1, 2, 2, 2, 340, 107, 0, 63.4, 63.9, 64.4, 66.4, 66.9, 67.4, 68.4, 68.9, 69.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 58.4, 58.9, 59.4, 53.4, 53.9, 54.4, 46.4, 46.9, 47.4);
INSERT INTO function_acoustic VALUES (1, 2, 3, 2, 175, 526, 0, 65.2, 65.7, 66.2, 68.2, 68.7, 69.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 64.2, 64.7, 65.2, 60.2, 60.7, 61.2, 55.2, 55.7, 56.2, 48.2, 48.7, 49.2);
INSERT INTO function_acoustic VALUES (1, 2, 3, 2, 425, 166, 0, 68.2, 68.7, 69.2, 71.2, 71.7, 72.2, 73.2, 73.7, 74.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 63.2, 63.7, 64.2, 58.2, 58.7, 59.2, 51.2, 51.7, 52.2);
INSERT INTO function_acoustic VALUES (1, 2, 3, 1, 0, 0, 0, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -9);
INSERT INTO function_acoustic VALUES (1, 2, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (1, 3, 1, 1, 113, 190, 0, 55.1, 55.6, 56.1, 58.1, 58.6, 59.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 54.1, 54.6, 55.1, 50.1, 50.6, 51.1, 45.1, 45.6, 46.1, 38.1, 38.6, 39.1);
INSERT INTO function_acoustic VALUES (1, 3, 1, 1, 275, 60, 0, 58.1, 58.6, 59.1, 61.1, 61.6, 62.1, 63.1, 63.6, 64.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 53.1, 53.6, 54.1, 48.1, 48.6, 49.1, 41.1, 41.6, 42.1);
INSERT INTO function_acoustic VALUES (1, 3, 2, 1, 151, 337, 0, 61.4, 61.9, 62.4, 64.4, 64.9, 65.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 60.4, 60.9, 61.4, 56.4, 56.9, 57.4, 51.4, 51.9, 52.4, 44.4, 44.9, 45.4);
INSERT INTO function_acoustic VALUES (1, 3, 2, 1, 367, 107, 0, 64.4, 64.9, 65.4, 67.4, 67.9, 68.4, 69.4, 69.9, 70.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 59.4, 59.9, 60.4, 54.4, 54.9, 55.4, 47.4, 47.9, 48.4);
INSERT INTO function_acoustic VALUES (1, 3, 3, 1, 189, 526, 0, 66.2, 66.7, 67.2, 69.2, 69.7, 70.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 65.2, 65.7, 66.2, 61.2, 61.7, 62.2, 56.2, 56.7, 57.2, 49.2, 49.7, 50.2);
INSERT INTO function_acoustic VALUES (1, 3, 3, 1, 459, 166, 0, 69.2, 69.7, 70.2, 72.2, 72.7, 73.2, 74.2, 74.7, 75.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 64.2, 64.7, 65.2, 59.2, 59.7, 60.2, 52.2, 52.7, 53.2);
INSERT INTO function_acoustic VALUES (1, 3, 3, 2, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7);
INSERT INTO function_acoustic VALUES (1, 3, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (2, 2, 1, 2, 126, 221, 0, 54.1, 54.6, 55.1, 57.1, 57.6, 58.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 53.1, 53.6, 54.1, 49.1, 49.6, 50.1, 44.1, 44.6, 45.1, 37.1, 37.6, 38.1);
INSERT INTO function_acoustic VALUES (2, 2, 1, 2, 306, 70, 0, 57.1, 57.6, 58.1, 60.1, 60.6, 61.1, 62.1, 62.6, 63.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 52.1, 52.6, 53.1, 47.1, 47.6, 48.1, 40.1, 40.6, 41.1);
INSERT INTO function_acoustic VALUES (2, 2, 2, 2, 168, 393, 0, 60.4, 60.9, 61.4, 63.4, 63.9, 64.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 59.4, 59.9, 60.4, 55.4, 55.9, 56.4, 50.4, 50.9, 51.4, 43.4, 43.9, 44.4);
INSERT INTO function_acoustic VALUES (2, 2, 2, 2, 408, 124, 0, 63.4, 63.9, 64.4, 66.4, 66.9, 67.4, 68.4, 68.9, 69.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 58.4, 58.9, 59.4, 53.4, 53.9, 54.4, 46.4, 46.9, 47.4);
INSERT INTO function_acoustic VALUES (2, 2, 3, 2, 210, 614, 0, 65.2, 65.7, 66.2, 68.2, 68.7, 69.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 64.2, 64.7, 65.2, 60.2, 60.7, 61.2, 55.2, 55.7, 56.2, 48.2, 48.7, 49.2);
INSERT INTO function_acoustic VALUES (2, 2, 3, 2, 510, 194, 0, 68.2, 68.7, 69.2, 71.2, 71.7, 72.2, 73.2, 73.7, 74.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 63.2, 63.7, 64.2, 58.2, 58.7, 59.2, 51.2, 51.7, 52.2);
INSERT INTO function_acoustic VALUES (2, 2, 3, 1, 0, 0, 0, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -9);
INSERT INTO function_acoustic VALUES (2, 2, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (2, 3, 1, 1, 136, 221, 0, 55.1, 55.6, 56.1, 58.1, 58.6, 59.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 54.1, 54.6, 55.1, 50.1, 50.6, 51.1, 45.1, 45.6, 46.1, 38.1, 38.6, 39.1);
INSERT INTO function_acoustic VALUES (2, 3, 1, 1, 330, 70, 0, 58.1, 58.6, 59.1, 61.1, 61.6, 62.1, 63.1, 63.6, 64.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 53.1, 53.6, 54.1, 48.1, 48.6, 49.1, 41.1, 41.6, 42.1);
INSERT INTO function_acoustic VALUES (2, 3, 2, 1, 181, 393, 0, 61.4, 61.9, 62.4, 64.4, 64.9, 65.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 60.4, 60.9, 61.4, 56.4, 56.9, 57.4, 51.4, 51.9, 52.4, 44.4, 44.9, 45.4);
INSERT INTO function_acoustic VALUES (2, 3, 2, 1, 441, 124, 0, 64.4, 64.9, 65.4, 67.4, 67.9, 68.4, 69.4, 69.9, 70.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 59.4, 59.9, 60.4, 54.4, 54.9, 55.4, 47.4, 47.9, 48.4);
INSERT INTO function_acoustic VALUES (2, 3, 3, 1, 227, 614, 0, 66.2, 66.7, 67.2, 69.2, 69.7, 70.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 65.2, 65.7, 66.2, 61.2, 61.7, 62.2, 56.2, 56.7, 57.2, 49.2, 49.7, 50.2);
INSERT INTO function_acoustic VALUES (2, 3, 3, 1, 551, 194, 0, 69.2, 69.7, 70.2, 72.2, 72.7, 73.2, 74.2, 74.7, 75.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 64.2, 64.7, 65.2, 59.2, 59.7, 60.2, 52.2, 52.7, 53.2);
INSERT INTO function_acoustic VALUES (2, 3, 3, 2, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7);
INSERT INTO function_acoustic VALUES (2, 3, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (3, 2, 1, 2, 189, 253, 0, 54.1, 54.6, 55.1, 57.1, 57.6, 58.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 53.1, 53.6, 54.1, 49.1, 49.6, 50.1, 44.1, 44.6, 45.1, 37.1, 37.6, 38.1);
INSERT INTO function_acoustic VALUES (3, 2, 1, 2, 459, 80, 0, 57.1, 57.6, 58.1, 60.1, 60.6, 61.1, 62.1, 62.6, 63.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 52.1, 52.6, 53.1, 47.1, 47.6, 48.1, 40.1, 40.6, 41.1);
INSERT INTO function_acoustic VALUES (3, 2, 2, 2, 252, 449, 0, 60.4, 60.9, 61.4, 63.4, 63.9, 64.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 59.4, 59.9, 60.4, 55.4, 55.9, 56.4, 50.4, 50.9, 51.4, 43.4, 43.9, 44.4);
INSERT INTO function_acoustic VALUES (3, 2, 2, 2, 612, 142, 0, 63.4, 63.9, 64.4, 66.4, 66.9, 67.4, 68.4, 68.9, 69.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 58.4, 58.9, 59.4, 53.4, 53.9, 54.4, 46.4, 46.9, 47.4);
INSERT INTO function_acoustic VALUES (3, 2, 3, 2, 315, 702, 0, 65.2, 65.7, 66.2, 68.2, 68.7, 69.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 64.2, 64.7, 65.2, 60.2, 60.7, 61.2, 55.2, 55.7, 56.2, 48.2, 48.7, 49.2);
INSERT INTO function_acoustic VALUES (3, 2, 3, 2, 765, 222, 0, 68.2, 68.7, 69.2, 71.2, 71.7, 72.2, 73.2, 73.7, 74.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 63.2, 63.7, 64.2, 58.2, 58.7, 59.2, 51.2, 51.7, 52.2);
INSERT INTO function_acoustic VALUES (3, 2, 3, 1, 0, 0, 0, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -9);
INSERT INTO function_acoustic VALUES (3, 2, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (3, 3, 1, 1, 204, 253, 0, 55.1, 55.6, 56.1, 58.1, 58.6, 59.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 54.1, 54.6, 55.1, 50.1, 50.6, 51.1, 45.1, 45.6, 46.1, 38.1, 38.6, 39.1);
INSERT INTO function_acoustic VALUES (3, 3, 1, 1, 496, 80, 0, 58.1, 58.6, 59.1, 61.1, 61.6, 62.1, 63.1, 63.6, 64.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 53.1, 53.6, 54.1, 48.1, 48.6, 49.1, 41.1, 41.6, 42.1);
INSERT INTO function_acoustic VALUES (3, 3, 2, 1, 272, 449, 0, 61.4, 61.9, 62.4, 64.4, 64.9, 65.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 60.4, 60.9, 61.4, 56.4, 56.9, 57.4, 51.4, 51.9, 52.4, 44.4, 44.9, 45.4);
INSERT INTO function_acoustic VALUES (3, 3, 2, 1, 661, 142, 0, 64.4, 64.9, 65.4, 67.4, 67.9, 68.4, 69.4, 69.9, 70.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 59.4, 59.9, 60.4, 54.4, 54.9, 55.4, 47.4, 47.9, 48.4);
INSERT INTO function_acoustic VALUES (3, 3, 3, 1, 340, 702, 0, 66.2, 66.7, 67.2, 69.2, 69.7, 70.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 65.2, 65.7, 66.2, 61.2, 61.7, 62.2, 56.2, 56.7, 57.2, 49.2, 49.7, 50.2);
INSERT INTO function_acoustic VALUES (3, 3, 3, 1, 826, 222, 0, 69.2, 69.7, 70.2, 72.2, 72.7, 73.2, 74.2, 74.7, 75.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 64.2, 64.7, 65.2, 59.2, 59.7, 60.2, 52.2, 52.7, 53.2);
INSERT INTO function_acoustic VALUES (3, 3, 3, 2, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7);
INSERT INTO function_acoustic VALUES (3, 3, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (4, 2, 1, 2, 189, 253, 0, 54.1, 54.6, 55.1, 57.1, 57.6, 58.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 53.1, 53.6, 54.1, 49.1, 49.6, 50.1, 44.1, 44.6, 45.1, 37.1, 37.6, 38.1);
INSERT INTO function_acoustic VALUES (4, 2, 1, 2, 459, 80, 0, 57.1, 57.6, 58.1, 60.1, 60.6, 61.1, 62.1, 62.6, 63.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 52.1, 52.6, 53.1, 47.1, 47.6, 48.1, 40.1, 40.6, 41.1);
INSERT INTO function_acoustic VALUES (4, 2, 2, 2, 252, 449, 0, 60.4, 60.9, 61.4, 63.4, 63.9, 64.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 59.4, 59.9, 60.4, 55.4, 55.9, 56.4, 50.4, 50.9, 51.4, 43.4, 43.9, 44.4);
INSERT INTO function_acoustic VALUES (4, 2, 2, 2, 612, 142, 0, 63.4, 63.9, 64.4, 66.4, 66.9, 67.4, 68.4, 68.9, 69.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 58.4, 58.9, 59.4, 53.4, 53.9, 54.4, 46.4, 46.9, 47.4);
INSERT INTO function_acoustic VALUES (4, 2, 3, 2, 315, 702, 0, 65.2, 65.7, 66.2, 68.2, 68.7, 69.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 64.2, 64.7, 65.2, 60.2, 60.7, 61.2, 55.2, 55.7, 56.2, 48.2, 48.7, 49.2);
INSERT INTO function_acoustic VALUES (4, 2, 3, 2, 765, 222, 0, 68.2, 68.7, 69.2, 71.2, 71.7, 72.2, 73.2, 73.7, 74.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 63.2, 63.7, 64.2, 58.2, 58.7, 59.2, 51.2, 51.7, 52.2);
INSERT INTO function_acoustic VALUES (4, 2, 3, 1, 0, 0, 0, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -9);
INSERT INTO function_acoustic VALUES (4, 2, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (4, 3, 1, 1, 204, 253, 0, 55.1, 55.6, 56.1, 58.1, 58.6, 59.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 54.1, 54.6, 55.1, 50.1, 50.6, 51.1, 45.1, 45.6, 46.1, 38.1, 38.6, 39.1);
INSERT INTO function_acoustic VALUES (4, 3, 1, 1, 496, 80, 0, 58.1, 58.6, 59.1, 61.1, 61.6, 62.1, 63.1, 63.6, 64.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 53.1, 53.6, 54.1, 48.1, 48.6, 49.1, 41.1, 41.6, 42.1);
INSERT INTO function_acoustic VALUES (4, 3, 2, 1, 272, 449, 0, 61.4, 61.9, 62.4, 64.4, 64.9, 65.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 60.4, 60.9, 61.4, 56.4, 56.9, 57.4, 51.4, 51.9, 52.4, 44.4, 44.9, 45.4);
INSERT INTO function_acoustic VALUES (4, 3, 2, 1, 661, 142, 0, 64.4, 64.9, 65.4, 67.4, 67.9, 68.4, 69.4, 69.9, 70.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 59.4, 59.9, 60.4, 54.4, 54.9, 55.4, 47.4, 47.9, 48.4);
INSERT INTO function_acoustic VALUES (4, 3, 3, 1, 340, 702, 0, 66.2, 66.7, 67.2, 69.2, 69.7, 70.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 65.2, 65.7, 66.2, 61.2, 61.7, 62.2, 56.2, 56.7, 57.2, 49.2, 49.7, 50.2);
INSERT INTO function_acoustic VALUES (4, 3, 3, 1, 826, 222, 0, 69.2, 69.7, 70.2, 72.2, 72.7, 73.2, 74.2, 74.7, 75.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 64.2, 64.7, 65.2, 59.2, 59.7, 60.2, 52.2, 52.7, 53.2);
INSERT INTO function_acoustic VALUES (4, 3, 3, 2, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7);
INSERT INTO function_acoustic VALUES (4, 3, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (5, 2, 1, 2, 105, 190, 0, 54.1, 54.6, 55.1, 57.1, 57.6, 58.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 53.1, 53.6, 54.1, 49.1, 49.6, 50.1, 44.1, 44.6, 45.1, 37.1, 37.6, 38.1);
INSERT INTO function_acoustic VALUES (5, 2, 1, 2, 255, 60, 0, 57.1, 57.6, 58.1, 60.1, 60.6, 61.1, 62.1, 62.6, 63.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 52.1, 52.6, 53.1, 47.1, 47.6, 48.1, 40.1, 40.6, 41.1);
INSERT INTO function_acoustic VALUES (5, 2, 2, 2, 140, 337, 0, 60.4, 60.9, 61.4, 63.4, 63.9, 64.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 59.4, 59.9, 60.4, 55.4, 55.9, 56.4, 50.4, 50.9, 51.4, 43.4, 43.9, 44.4);
INSERT INTO function_acoustic VALUES (5, 2, 2, 2, 340, 107, 0, 63.4, 63.9, 64.4, 66.4, 66.9, 67.4, 68.4, 68.9, 69.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 58.4, 58.9, 59.4, 53.4, 53.9, 54.4, 46.4, 46.9, 47.4);
INSERT INTO function_acoustic VALUES (5, 2, 3, 2, 175, 526, 0, 65.2, 65.7, 66.2, 68.2, 68.7, 69.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 64.2, 64.7, 65.2, 60.2, 60.7, 61.2, 55.2, 55.7, 56.2, 48.2, 48.7, 49.2);
INSERT INTO function_acoustic VALUES (5, 2, 3, 2, 425, 166, 0, 68.2, 68.7, 69.2, 71.2, 71.7, 72.2, 73.2, 73.7, 74.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 63.2, 63.7, 64.2, 58.2, 58.7, 59.2, 51.2, 51.7, 52.2);
INSERT INTO function_acoustic VALUES (5, 2, 3, 1, 0, 0, 0, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -9);
INSERT INTO function_acoustic VALUES (5, 2, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (5, 3, 1, 1, 113, 190, 0, 55.1, 55.6, 56.1, 58.1, 58.6, 59.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 54.1, 54.6, 55.1, 50.1, 50.6, 51.1, 45.1, 45.6, 46.1, 38.1, 38.6, 39.1);
INSERT INTO function_acoustic VALUES (5, 3, 1, 1, 275, 60, 0, 58.1, 58.6, 59.1, 61.1, 61.6, 62.1, 63.1, 63.6, 64.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 53.1, 53.6, 54.1, 48.1, 48.6, 49.1, 41.1, 41.6, 42.1);
INSERT INTO function_acoustic VALUES (5, 3, 2, 1, 151, 337, 0, 61.4, 61.9, 62.4, 64.4, 64.9, 65.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 60.4, 60.9, 61.4, 56.4, 56.9, 57.4, 51.4, 51.9, 52.4, 44.4, 44.9, 45.4);
INSERT INTO function_acoustic VALUES (5, 3, 2, 1, 367, 107, 0, 64.4, 64.9, 65.4, 67.4, 67.9, 68.4, 69.4, 69.9, 70.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 59.4, 59.9, 60.4, 54.4, 54.9, 55.4, 47.4, 47.9, 48.4);
INSERT INTO function_acoustic VALUES (5, 3, 3, 1, 189, 526, 0, 66.2, 66.7, 67.2, 69.2, 69.7, 70.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 65.2, 65.7, 66.2, 61.2, 61.7, 62.2, 56.2, 56.7, 57.2, 49.2, 49.7, 50.2);
INSERT INTO function_acoustic VALUES (5, 3, 3, 1, 459, 166, 0, 69.2, 69.7, 70.2, 72.2, 72.7, 73.2, 74.2, 74.7, 75.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 64.2, 64.7, 65.2, 59.2, 59.7, 60.2, 52.2, 52.7, 53.2);
INSERT INTO function_acoustic VALUES (5, 3, 3, 2, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7);
INSERT INTO function_acoustic VALUES (5, 3, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (6, 2, 1, 2, 105, 190, 0, 54.1, 54.6, 55.1, 57.1, 57.6, 58.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 53.1, 53.6, 54.1, 49.1, 49.6, 50.1, 44.1, 44.6, 45.1, 37.1, 37.6, 38.1);
INSERT INTO function_acoustic VALUES (6, 2, 1, 2, 255, 60, 0, 57.1, 57.6, 58.1, 60.1, 60.6, 61.1, 62.1, 62.6, 63.1, 59.1, 59.6, 60.1, 56.1, 56.6, 57.1, 52.1, 52.6, 53.1, 47.1, 47.6, 48.1, 40.1, 40.6, 41.1);
INSERT INTO function_acoustic VALUES (6, 2, 2, 2, 140, 337, 0, 60.4, 60.9, 61.4, 63.4, 63.9, 64.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 59.4, 59.9, 60.4, 55.4, 55.9, 56.4, 50.4, 50.9, 51.4, 43.4, 43.9, 44.4);
INSERT INTO function_acoustic VALUES (6, 2, 2, 2, 340, 107, 0, 63.4, 63.9, 64.4, 66.4, 66.9, 67.4, 68.4, 68.9, 69.4, 65.4, 65.9, 66.4, 62.4, 62.9, 63.4, 58.4, 58.9, 59.4, 53.4, 53.9, 54.4, 46.4, 46.9, 47.4);
INSERT INTO function_acoustic VALUES (6, 2, 3, 2, 175, 526, 0, 65.2, 65.7, 66.2, 68.2, 68.7, 69.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 64.2, 64.7, 65.2, 60.2, 60.7, 61.2, 55.2, 55.7, 56.2, 48.2, 48.7, 49.2);
INSERT INTO function_acoustic VALUES (6, 2, 3, 2, 425, 166, 0, 68.2, 68.7, 69.2, 71.2, 71.7, 72.2, 73.2, 73.7, 74.2, 70.2, 70.7, 71.2, 67.2, 67.7, 68.2, 63.2, 63.7, 64.2, 58.2, 58.7, 59.2, 51.2, 51.7, 52.2);
INSERT INTO function_acoustic VALUES (6, 2, 3, 1, 0, 0, 0, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7, -8, -8, -8, -9, -9, -9);
INSERT INTO function_acoustic VALUES (6, 2, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);
INSERT INTO function_acoustic VALUES (6, 3, 1, 1, 113, 190, 0, 55.1, 55.6, 56.1, 58.1, 58.6, 59.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 54.1, 54.6, 55.1, 50.1, 50.6, 51.1, 45.1, 45.6, 46.1, 38.1, 38.6, 39.1);
INSERT INTO function_acoustic VALUES (6, 3, 1, 1, 275, 60, 0, 58.1, 58.6, 59.1, 61.1, 61.6, 62.1, 63.1, 63.6, 64.1, 60.1, 60.6, 61.1, 57.1, 57.6, 58.1, 53.1, 53.6, 54.1, 48.1, 48.6, 49.1, 41.1, 41.6, 42.1);
INSERT INTO function_acoustic VALUES (6, 3, 2, 1, 151, 337, 0, 61.4, 61.9, 62.4, 64.4, 64.9, 65.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 60.4, 60.9, 61.4, 56.4, 56.9, 57.4, 51.4, 51.9, 52.4, 44.4, 44.9, 45.4);
INSERT INTO function_acoustic VALUES (6, 3, 2, 1, 367, 107, 0, 64.4, 64.9, 65.4, 67.4, 67.9, 68.4, 69.4, 69.9, 70.4, 66.4, 66.9, 67.4, 63.4, 63.9, 64.4, 59.4, 59.9, 60.4, 54.4, 54.9, 55.4, 47.4, 47.9, 48.4);
INSERT INTO function_acoustic VALUES (6, 3, 3, 1, 189, 526, 0, 66.2, 66.7, 67.2, 69.2, 69.7, 70.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 65.2, 65.7, 66.2, 61.2, 61.7, 62.2, 56.2, 56.7, 57.2, 49.2, 49.7, 50.2);
INSERT INTO function_acoustic VALUES (6, 3, 3, 1, 459, 166, 0, 69.2, 69.7, 70.2, 72.2, 72.7, 73.2, 74.2, 74.7, 75.2, 71.2, 71.7, 72.2, 68.2, 68.7, 69.2, 64.2, 64.7, 65.2, 59.2, 59.7, 60.2, 52.2, 52.7, 53.2);
INSERT INTO function_acoustic VALUES (6, 3, 3, 2, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -3, -3, -3, -4, -4, -4, -5, -5, -5, -6, -6, -6, -7, -7, -7);
INSERT INTO function_acoustic VALUES (6, 3, 3, 5, 0, 0, 0, -10, -10, -10, -12, -12, -12, -15, -15, -15, -18, -18, -18, -20, -20, -20, -22, -22, -22, -25, -25, -25, -28, -28, -28);

-- Components of the modules (type and calculation module, as the modules name them), their
-- parameters as invariant text, and the items built with them (version 0: every version).
CREATE TABLE component (id INT PRIMARY KEY, type TEXT NOT NULL, module TEXT NOT NULL, code TEXT NOT NULL);
CREATE TABLE component_parameter (component_id INT NOT NULL, name TEXT NOT NULL, value TEXT NOT NULL);
CREATE TABLE item_component (item_id INT NOT NULL, version_id INT NOT NULL, component_id INT NOT NULL,
	count INT NOT NULL);
-- Filters: width, height, depth in mm; reference air flow in m3/s with its initial pressure drop and
-- the terminal pressure drop in Pa.
INSERT INTO component VALUES (1, 'supply filter', 'SI', 'ePM1 55%');
INSERT INTO component VALUES (2, 'exhaust filter', 'SI', 'ePM10 50%');
INSERT INTO component VALUES (3, 'supply filter', 'SI', 'ePM1 70%');
INSERT INTO component VALUES (4, 'exhaust filter', 'SI', 'ePM10 60%');
INSERT INTO component_parameter VALUES (1, 'width', '490');
INSERT INTO component_parameter VALUES (1, 'height', '290');
INSERT INTO component_parameter VALUES (1, 'depth', '48');
INSERT INTO component_parameter VALUES (1, 'airflow', '0.3');
INSERT INTO component_parameter VALUES (1, 'pressure', '60');
INSERT INTO component_parameter VALUES (1, 'terminal', '150');
INSERT INTO component_parameter VALUES (2, 'width', '490');
INSERT INTO component_parameter VALUES (2, 'height', '290');
INSERT INTO component_parameter VALUES (2, 'depth', '48');
INSERT INTO component_parameter VALUES (2, 'airflow', '0.3');
INSERT INTO component_parameter VALUES (2, 'pressure', '40');
INSERT INTO component_parameter VALUES (2, 'terminal', '100');
INSERT INTO component_parameter VALUES (3, 'width', '592');
INSERT INTO component_parameter VALUES (3, 'height', '490');
INSERT INTO component_parameter VALUES (3, 'depth', '360');
INSERT INTO component_parameter VALUES (3, 'airflow', '0.6');
INSERT INTO component_parameter VALUES (3, 'pressure', '70');
INSERT INTO component_parameter VALUES (3, 'terminal', '200');
INSERT INTO component_parameter VALUES (4, 'width', '592');
INSERT INTO component_parameter VALUES (4, 'height', '490');
INSERT INTO component_parameter VALUES (4, 'depth', '360');
INSERT INTO component_parameter VALUES (4, 'airflow', '0.6');
INSERT INTO component_parameter VALUES (4, 'pressure', '45');
INSERT INTO component_parameter VALUES (4, 'terminal', '150');
-- Casings: reference air flow in m3/s and its pressure drop in Pa.
INSERT INTO component VALUES (5, 'casing', 'SI', 'Casing S');
INSERT INTO component VALUES (6, 'casing', 'SI', 'Casing L');
INSERT INTO component_parameter VALUES (5, 'airflow', '0.4');
INSERT INTO component_parameter VALUES (5, 'pressure', '40');
INSERT INTO component_parameter VALUES (6, 'airflow', '0.8');
INSERT INTO component_parameter VALUES (6, 'pressure', '50');
INSERT INTO item_component VALUES (101, 0, 1, 1);
INSERT INTO item_component VALUES (101, 0, 2, 1);
INSERT INTO item_component VALUES (101, 0, 5, 1);
INSERT INTO item_component VALUES (102, 0, 1, 1);
INSERT INTO item_component VALUES (102, 0, 2, 1);
INSERT INTO item_component VALUES (102, 0, 5, 1);
INSERT INTO item_component VALUES (103, 0, 3, 1);
INSERT INTO item_component VALUES (103, 0, 4, 1);
INSERT INTO item_component VALUES (103, 0, 6, 1);
INSERT INTO item_component VALUES (104, 0, 3, 1);
INSERT INTO item_component VALUES (104, 0, 4, 1);
INSERT INTO item_component VALUES (104, 0, 6, 1);
INSERT INTO item_component VALUES (105, 0, 1, 1);
INSERT INTO item_component VALUES (105, 0, 2, 1);
INSERT INTO item_component VALUES (105, 0, 5, 1);
