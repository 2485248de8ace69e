-- One row per claimed id: the user who holds the claim on it.
CREATE TABLE [dbo].[EBSACTIVITY] (
    [UNIQUEID] CHAR(50) NOT NULL PRIMARY KEY,
    [USERID] CHAR(15) NOT NULL
);
