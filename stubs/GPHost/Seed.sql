-- Stand-in for the company database of Dynamics GP (SQL Server): seed of a small company for GPHost.
-- Runs once, when GPHost creates the SQLite company file. The Dexterity tables of Dictionary.txt
-- (GL00100, RM00101, IV00101, IV40700, IV40100, SOP40100, SOP00100, the lookups' tables RM00102, RM00301,
-- RM00303, SY03300, SY04200, TX00101, SY03000, SOP40200, SOP40102, IV40202, IV40800, MC40200, IV40400
-- and the RCB tables) exist already;
-- this script creates the other host tables that the add-in and its framework read by SQL and fills
-- them. The RCB tables stay empty: the add-in starts on a company without RCB setup.

CREATE TABLE [dbo].[GL00105] ([ACTINDX] INTEGER NOT NULL PRIMARY KEY, [ACTNUMST] CHAR(129) NOT NULL);
CREATE TABLE [dbo].[SY00300] ([SGMTNUMB] SMALLINT NOT NULL PRIMARY KEY, [LOFSGMNT] SMALLINT NOT NULL);
CREATE TABLE [dbo].[MC40000] ([FUNLCURR] CHAR(15) NOT NULL);
CREATE TABLE [dbo].[SY06000] ([CustomerVendor_ID] CHAR(15) NOT NULL, [ADRSCODE] CHAR(15) NOT NULL, [INACTIVE] TINYINT NOT NULL, [EFTPrenoteDate] DATETIME NOT NULL);
CREATE TABLE [dbo].[IV00105] ([ITEMNMBR] CHAR(31) NOT NULL, [CURNCYID] CHAR(15) NOT NULL, [DECPLCUR] SMALLINT NOT NULL, PRIMARY KEY ([ITEMNMBR], [CURNCYID]));
CREATE TABLE [dbo].[SY03900] ([NOTEINDX] NUMERIC(19,5) NOT NULL);
CREATE TABLE [dbo].[SOP40600] ([CURNCYID] CHAR(15) NOT NULL PRIMARY KEY, [DECPLCUR] SMALLINT NOT NULL);
CREATE TABLE [dbo].[IVC40100] ([DECPLQTY] SMALLINT NOT NULL, [DECPLCUR] SMALLINT NOT NULL);
CREATE TABLE [dbo].[RM40101] ([PRCLEVEL] CHAR(11) NOT NULL);
CREATE TABLE [dbo].[WDC41300] ([WDC_Dict] SMALLINT NOT NULL, [WDC_Form] CHAR(79) NOT NULL, [WDC_Window] CHAR(79) NOT NULL, [WDC_Field] CHAR(79) NOT NULL, [WDC_Security_Mode] SMALLINT NOT NULL);

-- Accounts: 3 segments (3-4-2).
INSERT INTO [dbo].[SY00300] VALUES (1, 3), (2, 4), (3, 2);
INSERT INTO [dbo].[GL00100] ([ACTINDX], [ACTNUMST], [ACTDESCR], [ACCTTYPE], [ACTIVE]) VALUES
  (1, '000-1100-00', 'Cash - Operating', 1, 1),
  (2, '000-1200-00', 'Accounts Receivable', 1, 1),
  (3, '000-4100-00', 'Sales - Services', 1, 1),
  (4, '000-4150-00', 'Sales Markdowns', 1, 1),
  (5, '000-5100-00', 'Cost of Sales', 1, 1),
  (6, '000-2400-00', 'Deferred Revenue', 1, 1);
INSERT INTO [dbo].[GL00105] ([ACTINDX], [ACTNUMST]) SELECT [ACTINDX], [ACTNUMST] FROM [dbo].[GL00100];

-- Currencies (DECPLCUR is decimal places + 1); Z-US$ is the functional currency.
INSERT INTO [dbo].[MC40000] VALUES ('Z-US$');
INSERT INTO [dbo].[MC40200] ([CURNCYID], [CRNCYSYM], [DECPLCUR]) VALUES ('Z-US$', '$', 3), ('Z-EURO', 'EUR', 3);
INSERT INTO [dbo].[SOP40600] VALUES ('Z-US$', 3), ('Z-EURO', 3);

-- Sales setup.
INSERT INTO [dbo].[SOP40100] ([SETUPKEY], [LOCNCODE], [DECPLQTY], [DECPLCUR], [SOPALLOW_4], [USRDFPR1], [USRDFPR2]) VALUES (1, 'MAIN', 1, 3, 1, 'Region', 'Contract Type');
INSERT INTO [dbo].[SOP40200] ([SOPTYPE], [DOCID]) VALUES (1, 'STDQUOTE'), (2, 'STDORD'), (3, 'STDINV');
INSERT INTO [dbo].[SOP40102] ([USRDFIND], [USRDFSTR]) VALUES (1, 'NORTH'), (1, 'SOUTH'), (2, 'SERVICE'), (2, 'HOSTING');
INSERT INTO [dbo].[SOP00100] ([PRCHLDID], [DSCRIPTN]) VALUES ('CREDIT', 'Credit check hold');
INSERT INTO [dbo].[IVC40100] VALUES (1, 3);
INSERT INTO [dbo].[IV40100] ([SETUPKEY], [NXTNTIDX]) VALUES (1, 100);

-- Sales people, territories, terms, tax schedules, shipping methods, comments, price levels.
INSERT INTO [dbo].[RM00303] ([SALSTERR]) VALUES ('NORTH'), ('SOUTH');
INSERT INTO [dbo].[RM00301] ([SLPRSNID], [SALSTERR]) VALUES ('ANNA', 'NORTH'), ('BRUNO', 'SOUTH');
INSERT INTO [dbo].[SY03300] ([PYMTRMID]) VALUES ('Net 15'), ('Net 30');
INSERT INTO [dbo].[TX00101] ([TAXSCHID]) VALUES ('STDTAX'), ('EXEMPT');
INSERT INTO [dbo].[SY03000] ([SHIPMTHD]) VALUES ('COURIER'), ('PICKUP');
INSERT INTO [dbo].[SY04200] ([COMMNTID], [CMMTTEXT]) VALUES ('THANKS', 'Thank you for your business.');
INSERT INTO [dbo].[IV40800] ([PRCLEVEL]) VALUES ('RETAIL'), ('WHOLESALE');
INSERT INTO [dbo].[RM40101] VALUES ('RETAIL');

-- Sites, units of measure, item classes, items.
INSERT INTO [dbo].[IV40700] ([LOCNCODE], [LOCNDSCR]) VALUES ('MAIN', 'Main warehouse'), ('EAST', 'East depot');
INSERT INTO [dbo].[IV40400] ([ITMCLSCD], [ITMCLSDC]) VALUES ('SERVICES', 'Services'), ('HARDWARE', 'Hardware');
INSERT INTO [dbo].[IV40202] ([UOMSCHDL], [UOFM]) VALUES ('EACH', 'Each'), ('EACH', 'Month'), ('EACH', 'Year'), ('HOURS', 'Hour'), ('HOURS', 'Day');
INSERT INTO [dbo].[IV00101] ([ITEMNMBR], [ITEMDESC], [ITEMTYPE], [ITMCLSCD], [DECPLQTY], [DECPLCUR], [UOMSCHDL], [SELNGUOM], [PRCLEVEL], [CURRCOST], [STNDCOST], [SLSINDX], [MKDNINDX], [CSLSINDX]) VALUES
  ('SUPPORT-STD', 'Standard support plan', 4, 'SERVICES', 1, 3, 'EACH', 'Month', 'RETAIL', 20, 20, 3, 4, 5),
  ('HOSTING-WEB', 'Web hosting', 4, 'SERVICES', 1, 3, 'EACH', 'Month', 'RETAIL', 5, 5, 3, 4, 5),
  ('ROUTER-100', 'Office router', 1, 'HARDWARE', 1, 3, 'EACH', 'Each', 'RETAIL', 80, 80, 3, 4, 5);
INSERT INTO [dbo].[IV00105] SELECT [ITEMNMBR], 'Z-US$', 3 FROM [dbo].[IV00101];

-- Customers with their addresses.
INSERT INTO [dbo].[RM00101] ([CUSTNMBR], [CUSTNAME], [CUSTCLAS], [CURNCYID], [ADRSCODE], [PRBTADCD], [PRSTADCD], [SLPRSNID], [SALSTERR], [TAXSCHID], [SHIPMTHD], [PYMTRMID], [PRCLEVEL], [RMARACC]) VALUES
  ('BLUEHARBOR', 'Blue Harbor Cafe', 'RETAIL', 'Z-US$', 'PRIMARY', 'PRIMARY', 'PRIMARY', 'ANNA', 'NORTH', 'STDTAX', 'COURIER', 'Net 30', 'RETAIL', 2),
  ('GRANITEPEAK', 'Granite Peak Builders', 'WHOLESALE', 'Z-US$', 'PRIMARY', 'PRIMARY', 'SITE', 'BRUNO', 'SOUTH', 'STDTAX', 'PICKUP', 'Net 15', 'WHOLESALE', 2),
  ('LAKESIDE', 'Lakeside Dental Clinic', 'RETAIL', 'Z-US$', 'PRIMARY', 'PRIMARY', 'PRIMARY', 'ANNA', 'NORTH', 'EXEMPT', 'COURIER', 'Net 30', 'RETAIL', 2);
INSERT INTO [dbo].[RM00102] ([CUSTNMBR], [ADRSCODE]) VALUES ('BLUEHARBOR', 'PRIMARY'), ('GRANITEPEAK', 'PRIMARY'), ('GRANITEPEAK', 'SITE'), ('LAKESIDE', 'PRIMARY');
INSERT INTO [dbo].[SY06000] VALUES ('BLUEHARBOR', 'PRIMARY', 0, '2024-01-15 00:00:00');
