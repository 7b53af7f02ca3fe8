-- The phone book, call log and contact ranks, as SQLite holds them for the Jet stand-in
-- (stubs/Jet). Text compares without case, as Jet does.
CREATE TABLE Contact (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ContactName TEXT COLLATE NOCASE,
    HomeNumber TEXT COLLATE NOCASE,
    WorkNumber TEXT COLLATE NOCASE,
    MobileNumber TEXT COLLATE NOCASE,
    Other1 TEXT COLLATE NOCASE,
    Other2 TEXT COLLATE NOCASE
);
CREATE TABLE InOutLog (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    TheDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
    CallerName TEXT COLLATE NOCASE,
    CallNumber TEXT COLLATE NOCASE,
    CallType BYTE,
    IsMissed BIT NOT NULL DEFAULT 0,
    IsViewed BIT NOT NULL DEFAULT 0,
    IsNewContact BIT NOT NULL DEFAULT 0
);
CREATE TABLE ContactRank (ContactId INTEGER PRIMARY KEY, Rank INTEGER);
CREATE TABLE VersionInfo (Version TEXT);
INSERT INTO VersionInfo (Version) VALUES ('1.0.0.4');
