-- Schema of WebCam.mdb, an SQLite file here (see stubs/OleDb.cs), with what frmReport reads and writes.
CREATE TABLE tblEmployeeProfile (ID INTEGER PRIMARY KEY, EmployeeLoginId TEXT);
CREATE TABLE tblWebCam (ID INTEGER PRIMARY KEY, EmployeeID INTEGER, CaptureDate DATETIME, TotalTime TEXT, Picture BLOB);
CREATE TABLE TotalHours (EmployeeId INTEGER, SelectedTotalHours TEXT);
-- The report's data: one row per capture, with the employee's login and selected total hours.
CREATE VIEW qryData AS
SELECT w.*, e.EmployeeLoginId, t.SelectedTotalHours
FROM tblWebCam w JOIN tblEmployeeProfile e ON e.ID = w.EmployeeID
LEFT JOIN TotalHours t ON t.EmployeeId = w.EmployeeID;
