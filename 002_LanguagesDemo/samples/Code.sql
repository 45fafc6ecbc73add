-- List the employees of a department.
CREATE OR REPLACE PROCEDURE list_staff (dept IN NUMBER) IS
BEGIN
    /* one row per employee */
    FOR r IN (SELECT name FROM staff WHERE dept_id = dept) LOOP
        dbms_output.put_line('Name: ' || r.name);
    END LOOP;
END;
