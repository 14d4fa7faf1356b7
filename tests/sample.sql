-- Sample database for the tests and for trying the program (loaded by scripts/db.sh start --sample).
-- Routines have one-statement bodies, so no statement holds an inner ';'.
DROP DATABASE IF EXISTS sample;
CREATE DATABASE sample;
USE sample;
CREATE TABLE dept (id INT PRIMARY KEY, name VARCHAR(50) NOT NULL) MAX_ROWS=100 PACK_KEYS=1 CHECKSUM=1;
CREATE TABLE emp (id INT PRIMARY KEY, name VARCHAR(50), dept_id INT,
  CONSTRAINT fk_emp_dept FOREIGN KEY (dept_id) REFERENCES dept (id));
INSERT INTO dept VALUES (1, 'Sales'), (2, 'Research');
INSERT INTO emp VALUES (1, 'Ann', 1), (2, 'Bob', 2);
CREATE VIEW emp_dept AS SELECT e.name, d.name AS dept FROM emp e JOIN dept d ON d.id = e.dept_id;
CREATE PROCEDURE list_emp() SELECT id, name FROM emp ORDER BY id;
CREATE PROCEDURE echo(IN p INT) SELECT p AS value, 'x' AS name;
CREATE PROCEDURE same() SELECT 1 AS one;
CREATE FUNCTION same() RETURNS INT DETERMINISTIC RETURN 1;
CREATE FUNCTION add_nums(a INT, b INT) RETURNS INT DETERMINISTIC RETURN a + b;
