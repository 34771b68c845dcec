-- Stand-in CRM database (SQLite) for the CRM server stand-in: the tables the add-in's queries and the SOAP operations use.
-- Keys: businesses 1001+, contacts 2001+ (new ones share one sequence, see Database.NewKey), activities 3001+,
-- attachments 4001+, documents 5001+. Dates are stored as text 'yyyy-MM-dd HH:mm:ss'.

CREATE TABLE prep (iRepKey INTEGER PRIMARY KEY, Crep TEXT COLLATE NOCASE, cPassword TEXT, lBlocked BIT DEFAULT 0, lExpired BIT DEFAULT 0, cEmail TEXT COLLATE NOCASE);
CREATE TABLE preproles (crep TEXT COLLATE NOCASE, iuserrolekey INT);
CREATE TABLE prolefunctions (iuserrolekey INT, ifunctionkey INT);
CREATE TABLE p_rolefunctions (ifunctionkey INT, cfunctiontag TEXT COLLATE NOCASE);
CREATE TABLE LicenseUser (LicenseID INT, Rep TEXT COLLATE NOCASE);
CREATE TABLE pDefaultPrivacyScope (cBusinessType TEXT COLLATE NOCASE, cPrivacyScope TEXT);
CREATE TABLE pTeamMembership (cRep TEXT COLLATE NOCASE, cTeamName TEXT, lIsDefault BIT, lIsPrivate BIT);
CREATE TABLE SystemConfiguration (Name TEXT COLLATE NOCASE, Value TEXT);
CREATE TABLE p_config (lTwoWay BIT, lTwoWayAct BIT, UnassignedEmailsLimit INT, lAllowUnassignedContacts BIT);
CREATE TABLE VersionInfo (Major INT, Minor INT, Build INT);

CREATE TABLE pbus (ibuskey INTEGER PRIMARY KEY, Cbusiness TEXT COLLATE NOCASE, Crep TEXT COLLATE NOCASE, Cudf3 TEXT COLLATE NOCASE,
    cbphSwitch TEXT, ldeleted BIT DEFAULT 0, dlastupd DATETIME);
CREATE VIEW vw_pclientinfo AS SELECT ibuskey, Cudf3 FROM pbus;
CREATE TABLE pcontact (iconkey INTEGER PRIMARY KEY, ibuskey INT, lkey BIT, lmail BIT, lnoupdate BIT, Cprefix TEXT, Cfirst TEXT COLLATE NOCASE,
    Clast TEXT COLLATE NOCASE, Csalut TEXT, Ctitle TEXT, Cassistant TEXT, Cudf1 TEXT, Cudf2 TEXT, Cudf3 TEXT, Cudf4 TEXT, Cudf5 TEXT,
    Cudf6 TEXT, Crep TEXT COLLATE NOCASE, ccphDirect TEXT, ccphDirFax TEXT, ccphCell TEXT, ccEmail TEXT COLLATE NOCASE,
    cprivacyscope TEXT, cteamname TEXT, ldeleted BIT DEFAULT 0, dlastupd DATETIME);
CREATE TABLE paddress (iaddkey INTEGER PRIMARY KEY, ibusconkey INT, Cowner TEXT, Ccompany TEXT, Caddress1 TEXT, Caddress2 TEXT,
    Caddress3 TEXT, Ccity TEXT COLLATE NOCASE, Cprovince TEXT, Czippost TEXT, cCountry TEXT, Caddresstype TEXT, lmailadd BIT DEFAULT 0);
CREATE TABLE pphone (iphonekey INTEGER PRIMARY KEY, Ibusconkey INT, Cowner TEXT, Cnumber TEXT COLLATE NOCASE, cPhoneType TEXT);
CREATE TABLE OutlookSyncFlagsForContactsByRep (iConkey INT, iRepKey INT);
CREATE TABLE p_cntry (Cdesc TEXT COLLATE NOCASE);
CREATE TABLE p_act (cdesc TEXT COLLATE NOCASE);

CREATE TABLE ptickler (icomkey INTEGER PRIMARY KEY, ibuskey INT, iconkey INT, crep TEXT COLLATE NOCASE, cactivity TEXT COLLATE NOCASE,
    cproduct TEXT, lclosed BIT DEFAULT 0, dcomment DATETIME, lbill BIT, ybill MONEY, ctime TEXT, campm TEXT, denddate DATETIME,
    cendtime TEXT, cendampm TEXT, ditemutcstartdate DATETIME, lhot BIT, ccontact TEXT, cnoteudf3 TEXT COLLATE NOCASE,
    cemailheaderinfo TEXT, cemailid TEXT, cdirection TEXT, denterdate DATETIME, mcomment TEXT, dcreated DATETIME, dclosed DATETIME,
    cprivacyscope TEXT, cteamname TEXT, iudf2 INT DEFAULT 0, ldeleted BIT DEFAULT 0, dlastupd DATETIME);
CREATE TABLE pticklercontacts (ipckey INTEGER PRIMARY KEY, icomkey INT, iconkey INT, ccontact TEXT, lprimary BIT);
CREATE TABLE pticklerdocs (iptdkey INTEGER PRIMARY KEY, icomkey INT, idockey INT);
CREATE TABLE pdoc (idockey INTEGER PRIMARY KEY, ibuskey INT, iconkey INT, ddocument DATETIME, lmassmail BIT, cdesc TEXT, ccontact TEXT,
    lreply BIT, cudf1 TEXT, cudf2 TEXT, cudf3 TEXT, cdoctype TEXT, crep TEXT COLLATE NOCASE, dcreated DATETIME, cprivacyscope TEXT,
    cteamname TEXT, ldeleted BIT DEFAULT 0, dlastupd DATETIME);
CREATE TABLE pdoccontacts (ipdckey INTEGER PRIMARY KEY, idockey INT, iconkey INT, ccontact TEXT, lprimary BIT);
CREATE TABLE pdocemb (idocembkey INTEGER PRIMARY KEY, idockey INT, mdocpath TEXT, mdocument BLOB);
CREATE TABLE pdoctype (Cdesc TEXT COLLATE NOCASE, Active BIT);
CREATE TABLE plabel (Ilblkey INT, Menglish TEXT);
CREATE TABLE pdictionary (iLblKey INT, cname TEXT COLLATE NOCASE, cTable TEXT COLLATE NOCASE);
CREATE TABLE ppreference (cPrefCode TEXT COLLATE NOCASE, cUDF1 TEXT);
CREATE TABLE DropboxIgnoredDomains (Domain TEXT COLLATE NOCASE);
CREATE TABLE DropboxIgnoredFilenames (Filename TEXT COLLATE NOCASE);
CREATE TABLE pmergedocs (category TEXT COLLATE NOCASE, doc_name TEXT COLLATE NOCASE, doc_content BLOB);

-- Unassigned items: the column names are the SOAP parameter names, so the operations store their parameters as they come.
CREATE TABLE UnassignedEmails (iuaekey INTEGER PRIMARY KEY, Crep TEXT COLLATE NOCASE, sentDate DATETIME, subject TEXT, body TEXT,
    htmlBody TEXT, toAddresses TEXT, fromAddress TEXT, cc TEXT, bcc TEXT, doctype TEXT, header TEXT, important BIT, direction TEXT,
    itemUtcStartDate DATETIME, cEmailId TEXT);
CREATE TABLE UnassignedEmailAttachments (iuaeattkey INTEGER PRIMARY KEY, iuaekey INT, filePath TEXT, document BLOB);
CREATE TABLE UnassignedActivities (iuaakey INTEGER PRIMARY KEY, Crep TEXT COLLATE NOCASE, activityType TEXT, startDate DATETIME,
    endDate DATETIME, subject TEXT, body TEXT, recipients TEXT, doctype TEXT, important BIT, complete BIT, itemUtcStartDate DATETIME,
    cEmailId TEXT);
CREATE TABLE UnassignedActivityAttachments (iuaaattkey INTEGER PRIMARY KEY, unassignedActivityKey INT, filePath TEXT, document BLOB);
CREATE TABLE UnassignedContacts (iucKey INTEGER PRIMARY KEY, EmailAddress TEXT COLLATE NOCASE, ActivityType TEXT, StartDate DATETIME,
    Subject TEXT, Rep TEXT COLLATE NOCASE, UnassignedActivityKey INT, UnassignedEmailKey INT, Icomkey INT);

CREATE TABLE OutlookAddInJobs (JobGuid TEXT COLLATE NOCASE, DetailFormKey INT, Subject TEXT, Body TEXT, ContactXml TEXT, "To" TEXT,
    Cc TEXT, Bcc TEXT, Importance BIT DEFAULT 0, AttachmentKeys TEXT, AddActivity BIT DEFAULT 0, FromEmailAddress TEXT,
    WatermarkText TEXT, WatermarkFont TEXT, WatermarkFontSize INT, WatermarkOpacity INT, WatermarkColor TEXT,
    WatermarkPositionTop BIT, WatermarkPositionBottom BIT, WatermarkPositionCenter BIT, WatermarkPositionDiagonal BIT,
    MailTracking BIT DEFAULT 0, MailingType TEXT, MailingDateSent DATETIME, Location TEXT, StartDate DATETIME, EndDate DATETIME,
    MergeDocCategory TEXT, MergeDocName TEXT);
CREATE TABLE MailTracking (imtkey INTEGER PRIMARY KEY, JobGuid TEXT, iconkey INT, MailingType TEXT, Crep TEXT, dsent DATETIME);

-- Reps: password "secret1" for all; jsmith has the three roles, norights has none, blocked and expired fail sign-in.
INSERT INTO prep VALUES (1, 'jsmith', 'secret1', 0, 0, 'jsmith@example.com');
INSERT INTO prep VALUES (2, 'norights', 'secret1', 0, 0, 'norights@example.com');
INSERT INTO prep VALUES (3, 'blocked', 'secret1', 1, 0, 'blocked@example.com');
INSERT INTO prep VALUES (4, 'expired', 'secret1', 0, 1, 'expired@example.com');
INSERT INTO p_rolefunctions VALUES (1, 'ADD_CONTACT');
INSERT INTO p_rolefunctions VALUES (2, 'ADD_TASK');
INSERT INTO p_rolefunctions VALUES (3, 'ADD_DOCUMENT');
INSERT INTO prolefunctions VALUES (10, 1);
INSERT INTO prolefunctions VALUES (10, 2);
INSERT INTO prolefunctions VALUES (10, 3);
INSERT INTO preproles VALUES ('jsmith', 10);
-- LicenseUser stays empty: no rep holds the licence.
INSERT INTO pDefaultPrivacyScope VALUES ('pcontact', 'Global');
INSERT INTO pDefaultPrivacyScope VALUES ('ptickler', 'Global');
INSERT INTO pDefaultPrivacyScope VALUES ('pdoc', 'Global');
INSERT INTO pTeamMembership VALUES ('jsmith', 'Sales', 1, 0);
INSERT INTO SystemConfiguration VALUES ('OutlookAddinBulkLimit', '25');
INSERT INTO SystemConfiguration VALUES ('EmailTemplateDelay', '0');
INSERT INTO p_config VALUES (1, 1, 30, 1);
INSERT INTO VersionInfo VALUES (17, 3, 2);
INSERT INTO VersionInfo VALUES (17, 4, 0);

INSERT INTO pbus (ibuskey, Cbusiness, Crep, Cudf3, cbphSwitch, dlastupd) VALUES (1001, 'Acme Corp', 'jsmith', 'ACME01', '555-0100', datetime('now', 'localtime', '-10 day'));
INSERT INTO pbus (ibuskey, Cbusiness, Crep, Cudf3, cbphSwitch, dlastupd) VALUES (1002, 'Globex Ltd', 'jsmith', 'GLX02', '555-0200', datetime('now', 'localtime', '-10 day'));
INSERT INTO pbus (ibuskey, Cbusiness, Crep, Cudf3, cbphSwitch, dlastupd) VALUES (1003, 'Initech', 'norights', 'INI03', '555-0300', datetime('now', 'localtime', '-10 day'));
INSERT INTO paddress (iaddkey, ibusconkey, Cowner, Ccompany, Caddress1, Caddress2, Caddress3, Ccity, Cprovince, Czippost, cCountry, Caddresstype, lmailadd) VALUES
    (1, 1001, '1', 'Acme Corp', '1 Main Street', 'Suite 100', '', 'Boston', 'MA', '02101', 'United States', '', 1),
    (2, 1002, '1', 'Globex Ltd', '20 Market Road', '', '', 'Chicago', 'IL', '60601', 'United States', '', 1),
    (3, 1003, '1', 'Initech', '300 Lake Drive', '', '', 'Toronto', 'ON', 'M5H 2N2', 'Canada', '', 1),
    (11, 2001, '1', 'Acme Corp', '1 Main Street', 'Suite 100', '', 'Boston', 'MA', '02101', 'United States', '', 1),
    (12, 2002, '1', 'Acme Corp', '1 Main Street', 'Suite 100', '', 'Boston', 'MA', '02101', 'United States', '', 1),
    (13, 2003, '1', 'Globex Ltd', '20 Market Road', '', '', 'Chicago', 'IL', '60601', 'United States', '', 1),
    (14, 2004, '1', 'Globex Ltd', '20 Market Road', '', '', 'Chicago', 'IL', '60601', 'United States', '', 1),
    (15, 2005, '1', 'Initech', '300 Lake Drive', '', '', 'Toronto', 'ON', 'M5H 2N2', 'Canada', '', 1);
INSERT INTO pcontact (iconkey, ibuskey, Cprefix, Cfirst, Clast, Csalut, Ctitle, Crep, ccphDirect, ccphDirFax, ccphCell, ccEmail, dlastupd) VALUES
    (2001, 1001, 'Ms.', 'Alice', 'Anderson', 'Alice', 'CFO', 'jsmith', '555-0101', '555-0109', '555-0191', 'alice@acme.example', datetime('now', 'localtime', '-5 day')),
    (2002, 1001, 'Mr.', 'Bob', 'Brown', 'Bob', 'Buyer', 'jsmith', '555-0102', '', '555-0192', 'bob@acme.example', datetime('now', 'localtime', '-5 day')),
    (2003, 1002, 'Ms.', 'Carol', 'Clark', 'Carol', 'CEO', 'jsmith', '555-0201', '', '555-0291', 'carol@globex.example', datetime('now', 'localtime', '-5 day')),
    (2004, 1002, 'Mr.', 'Dave', 'Davis', 'Dave', 'Engineer', 'jsmith', '555-0202', '', '555-0292', 'dave@globex.example', datetime('now', 'localtime', '-5 day')),
    (2005, 1003, 'Ms.', 'Erin', 'Evans', 'Erin', 'Analyst', 'norights', '555-0301', '', '555-0391', 'erin@initech.example', datetime('now', 'localtime', '-5 day'));
INSERT INTO pphone (Ibusconkey, Cowner, Cnumber, cPhoneType) VALUES (2004, '1', '+15550204', 'Mobile');
INSERT INTO OutlookSyncFlagsForContactsByRep VALUES (2001, 1);
INSERT INTO OutlookSyncFlagsForContactsByRep VALUES (2003, 1);
INSERT INTO OutlookSyncFlagsForContactsByRep VALUES (2005, 2);
INSERT INTO p_cntry VALUES ('United States');
INSERT INTO p_cntry VALUES ('Canada');
INSERT INTO p_cntry VALUES ('United Kingdom');
INSERT INTO p_act VALUES ('E-mail');
INSERT INTO p_act VALUES ('Appointment');
INSERT INTO p_act VALUES ('Task');
INSERT INTO p_act VALUES ('Phone Call');

-- Activities: 3001-3004 are the rep's open appointments and tasks within the last 60 days (synced), 3005 an added e-mail,
-- 3006 an appointment too old to sync, 3007 another rep's appointment.
INSERT INTO ptickler (icomkey, ibuskey, iconkey, crep, cactivity, lclosed, dcomment, ctime, campm, denddate, cendtime, cendampm, ditemutcstartdate, lhot, ccontact, cnoteudf3, denterdate, mcomment, dcreated, dlastupd) VALUES
    (3001, 1001, 2001, 'jsmith', 'Appointment', 0, date('now', 'localtime', '-3 day') || ' 00:00:00', '10:00', 'AM', date('now', 'localtime', '-3 day') || ' 00:00:00', '11:00', 'AM', NULL, 0, 'Alice Anderson', 'Quarterly review', datetime('now', 'localtime', '-20 day'), 'Review of the quarter', datetime('now', 'localtime', '-20 day'), datetime('now', 'localtime', '-4 day')),
    (3002, 1002, 2003, 'jsmith', 'Appointment', 0, date('now', 'localtime', '+2 day') || ' 00:00:00', '2:30', 'PM', date('now', 'localtime', '+2 day') || ' 00:00:00', '3:00', 'PM', NULL, 0, 'Carol Clark', 'Product demo', datetime('now', 'localtime', '-20 day'), 'Demo of the new product', datetime('now', 'localtime', '-20 day'), datetime('now', 'localtime', '-4 day')),
    (3003, 1001, 2002, 'jsmith', 'Task', 0, date('now', 'localtime', '-1 day') || ' 00:00:00', '9:00', 'AM', date('now', 'localtime', '-1 day') || ' 00:00:00', '9:30', 'AM', NULL, 1, 'Bob Brown', 'Send proposal', datetime('now', 'localtime', '-20 day'), 'Send the proposal to Bob', datetime('now', 'localtime', '-20 day'), datetime('now', 'localtime', '-4 day')),
    (3004, 1002, 2004, 'jsmith', 'Task', 0, date('now', 'localtime', '+5 day') || ' 00:00:00', '', '', date('now', 'localtime', '+5 day') || ' 00:00:00', '', '', NULL, 0, 'Dave Davis', 'Follow up call', datetime('now', 'localtime', '-20 day'), 'Call Dave about the order', datetime('now', 'localtime', '-20 day'), datetime('now', 'localtime', '-4 day')),
    (3005, 1001, 2001, 'jsmith', 'E-mail', 1, date('now', 'localtime', '-2 day') || ' 00:00:00', '8:15', 'AM', date('now', 'localtime', '-2 day') || ' 00:00:00', '8:15', 'AM', '2024-03-01 13:15:00', 0, 'Alice Anderson', 'Invoice question', datetime('now', 'localtime', '-2 day'), 'About the invoice', datetime('now', 'localtime', '-2 day'), datetime('now', 'localtime', '-2 day')),
    (3006, 1001, 2001, 'jsmith', 'Appointment', 0, date('now', 'localtime', '-90 day') || ' 00:00:00', '10:00', 'AM', date('now', 'localtime', '-90 day') || ' 00:00:00', '11:00', 'AM', NULL, 0, 'Alice Anderson', 'Old meeting', datetime('now', 'localtime', '-95 day'), 'Long ago', datetime('now', 'localtime', '-95 day'), datetime('now', 'localtime', '-90 day')),
    (3007, 1003, 2005, 'norights', 'Appointment', 0, date('now', 'localtime', '-1 day') || ' 00:00:00', '1:00', 'PM', date('now', 'localtime', '-1 day') || ' 00:00:00', '2:00', 'PM', NULL, 0, 'Erin Evans', 'Other rep meeting', datetime('now', 'localtime', '-5 day'), 'Not ours', datetime('now', 'localtime', '-5 day'), datetime('now', 'localtime', '-5 day'));
UPDATE ptickler SET cemailid = '<seed-invoice-1@acme.example>', cdirection = 'Incoming' WHERE icomkey = 3005;
-- Task 3003 is linked to a client issue (iudf2 = the issue's key): the sync updates it with UpdateClientIssue.
UPDATE ptickler SET iudf2 = 1 WHERE icomkey = 3003;
INSERT INTO pticklercontacts (icomkey, iconkey, ccontact, lprimary) VALUES (3001, 2001, 'Alice Anderson', 1), (3002, 2003, 'Carol Clark', 1),
    (3003, 2002, 'Bob Brown', 1), (3004, 2004, 'Dave Davis', 1), (3005, 2001, 'Alice Anderson', 1);

-- Documents and attachments: 4001 is a one-page PDF, 4002 a text file.
INSERT INTO pdoc (idockey, ibuskey, iconkey, ddocument, lmassmail, cdesc, ccontact, lreply, cdoctype, crep, dcreated, dlastupd) VALUES
    (5001, 1001, 2001, datetime('now', 'localtime', '-30 day'), 0, 'Product brochure', 'Alice Anderson', 0, 'Marketing', 'jsmith', datetime('now', 'localtime', '-30 day'), datetime('now', 'localtime', '-30 day'));
INSERT INTO pdocemb (idocembkey, idockey, mdocpath, mdocument) VALUES (4001, 5001, 'C:\Documents\brochure.pdf', X'255044462d312e340a312030206f626a0a3c3c202f54797065202f436174616c6f67202f5061676573203220302052203e3e0a656e646f626a0a322030206f626a0a3c3c202f54797065202f5061676573202f4b696473205b33203020525d202f436f756e742031203e3e0a656e646f626a0a332030206f626a0a3c3c202f54797065202f50616765202f506172656e74203220302052202f4d65646961426f78205b30203020333030203230305d202f436f6e74656e7473203420302052202f5265736f7572636573203c3c202f466f6e74203c3c202f4631203520302052203e3e203e3e203e3e0a656e646f626a0a342030206f626a0a3c3c202f4c656e677468203437203e3e0a73747265616d0a4254202f463120313820546620343020313030205464202850726f647563742062726f63687572652920546a2045540a656e6473747265616d0a656e646f626a0a352030206f626a0a3c3c202f54797065202f466f6e74202f53756274797065202f5479706531202f42617365466f6e74202f48656c766574696361203e3e0a656e646f626a0a787265660a3020360a303030303030303030302036353533352066200a30303030303030303039203030303030206e200a30303030303030303538203030303030206e200a30303030303030313135203030303030206e200a30303030303030323431203030303030206e200a30303030303030333338203030303030206e200a747261696c65720a3c3c202f53697a652036202f526f6f74203120302052203e3e0a7374617274787265660a3430380a2525454f460a');
INSERT INTO pdocemb (idocembkey, idockey, mdocpath, mdocument) VALUES (4002, 5001, 'C:\Documents\notes.txt', CAST('Notes for the meeting.' AS BLOB));
INSERT INTO pdocemb (idocembkey, idockey, mdocpath, mdocument) VALUES (4003, 5001, 'http://www.example.com/terms.txt', CAST('Terms of sale.' AS BLOB));
INSERT INTO pdoctype VALUES ('Contract', 1);
INSERT INTO pdoctype VALUES ('Marketing', 1);
INSERT INTO pdoctype VALUES ('Proposal', 1);
INSERT INTO pdoctype VALUES ('Retired', 0);
INSERT INTO plabel VALUES (1, 'Document Type');
INSERT INTO plabel VALUES (2, 'Description');
INSERT INTO pdictionary VALUES (1, 'cdoctype', 'pdoc');
INSERT INTO pdictionary VALUES (2, 'cdesc', 'pdoc');
INSERT INTO ppreference VALUES ('MaxDocSize', '10');
INSERT INTO DropboxIgnoredDomains VALUES ('@ignored.example');
INSERT INTO DropboxIgnoredDomains VALUES ('noreply@example.com');
INSERT INTO DropboxIgnoredDomains VALUES (NULL);
INSERT INTO DropboxIgnoredFilenames VALUES ('image001.png');
INSERT INTO DropboxIgnoredFilenames VALUES ('image002.gif');
INSERT INTO pmergedocs VALUES ('Letters', 'Welcome Letter', CAST('Dear «Cfirst» «Clast»,

Welcome to «Cbusiness». We will send your documents to «Caddress1», «Ccity» «Cprovince» «Czippost».

Kind regards' AS BLOB));

INSERT INTO UnassignedEmails (Crep, sentDate, subject, body, htmlBody, toAddresses, fromAddress, cc, bcc, doctype, header, important, direction, itemUtcStartDate, cEmailId)
    VALUES ('jsmith', datetime('now', 'localtime', '-1 day'), 'Hello from a stranger', 'Hi', '<p>Hi</p>', '', 'stranger@unknown.example', '', '', '', '', 0, 'Incoming', NULL, '<seed-unassigned-1@unknown.example>');

-- Jobs the CRM web site hands to Outlook, one for each job e-mail kind; the e-mail subject is the prefix followed by JobGuid.
-- EmailTemplateRun: two contacts, CC/BCC, the PDF attachment with a watermark, activities and mail tracking.
INSERT INTO OutlookAddInJobs (JobGuid, DetailFormKey, Subject, Body, ContactXml, "To", Cc, Bcc, Importance, AttachmentKeys, AddActivity, FromEmailAddress,
    WatermarkText, WatermarkFont, WatermarkFontSize, WatermarkOpacity, WatermarkColor, WatermarkPositionTop, WatermarkPositionBottom, WatermarkPositionCenter, WatermarkPositionDiagonal,
    MailTracking, MailingType, MailingDateSent) VALUES
    ('10000000-0000-0000-0000-000000000001', NULL, 'News for {pcontact.cfirst}', '<p>Dear {pcontact.cfirst} {pcontact.clast},</p><p>Here is our brochure.</p>',
    '<contacts><contact><pcontact.iconkey>2001</pcontact.iconkey><pcontact.cfirst>Alice</pcontact.cfirst><pcontact.clast>Anderson</pcontact.clast><pcontact.ccemail>alice@acme.example</pcontact.ccemail></contact><contact><pcontact.iconkey>2003</pcontact.iconkey><pcontact.cfirst>Carol</pcontact.cfirst><pcontact.clast>Clark</pcontact.clast><pcontact.ccemail>carol@globex.example</pcontact.ccemail><AdditionalContactsEmails>dave@globex.example</AdditionalContactsEmails><AttachmentKeys>4002</AttachmentKeys></contact></contacts>',
    '', 'manager@example.com', 'archive@example.com', 1, '4001', 1, 'jsmith@example.com',
    'Confidential for {pcontact.cfirst}', 'Helvetica', 36, 30, '#FF0000', 0, 0, 0, 1, 1, 'Newsletter', datetime('now', 'localtime'));
-- EmailTemplateRun without activities or tracking: Erin's document key is not a number, which fails her e-mail.
INSERT INTO OutlookAddInJobs (JobGuid, Subject, Body, ContactXml, Cc, Bcc, Importance, AttachmentKeys, FromEmailAddress) VALUES
    ('10000000-0000-0000-0000-000000000007', 'Hello {pcontact.cfirst}', '<p>Hello {pcontact.cfirst}</p>',
    '<contacts><contact><pcontact.iconkey>2004</pcontact.iconkey><pcontact.cfirst>Dave</pcontact.cfirst><pcontact.clast>Davis</pcontact.clast><pcontact.ccemail>dave@globex.example</pcontact.ccemail></contact><contact><pcontact.iconkey>2005</pcontact.iconkey><pcontact.cfirst>Erin</pcontact.cfirst><pcontact.clast>Evans</pcontact.clast><pcontact.ccemail>erin@initech.example</pcontact.ccemail><AttachmentKeys>notes</AttachmentKeys></contact></contacts>',
    '', '', 0, '', 'jsmith@example.com');
-- EmailTemplateRun: Frank has no e-mail address, Dave's document keys end in ";" and name a web address, Erin's PDF takes a watermark in a CSS colour.
INSERT INTO OutlookAddInJobs (JobGuid, Subject, Body, ContactXml, Cc, Bcc, Importance, AttachmentKeys, FromEmailAddress,
    WatermarkText, WatermarkFont, WatermarkFontSize, WatermarkOpacity, WatermarkColor, WatermarkPositionTop, WatermarkPositionBottom, WatermarkPositionCenter, WatermarkPositionDiagonal) VALUES
    ('10000000-0000-0000-0000-000000000008', 'Terms for {pcontact.cfirst}', '<p>Hello {pcontact.cfirst}</p>',
    '<contacts><contact><pcontact.iconkey>2006</pcontact.iconkey><pcontact.cfirst>Frank</pcontact.cfirst><pcontact.clast>Fox</pcontact.clast></contact><contact><pcontact.iconkey>2004</pcontact.iconkey><pcontact.cfirst>Dave</pcontact.cfirst><pcontact.clast>Davis</pcontact.clast><pcontact.ccemail>dave@globex.example</pcontact.ccemail><AttachmentKeys>4003;</AttachmentKeys></contact><contact><pcontact.iconkey>2005</pcontact.iconkey><pcontact.cfirst>Erin</pcontact.cfirst><pcontact.clast>Evans</pcontact.clast><pcontact.ccemail>erin@initech.example</pcontact.ccemail><AttachmentKeys>4001</AttachmentKeys></contact></contacts>',
    '', '', 0, '', 'jsmith@example.com', 'Draft', 'Helvetica', 36, 30, 'rgb(255,0,0)', 0, 0, 1, 0);
-- OpenInOutlook: one e-mail to open, with the PDF attached.
INSERT INTO OutlookAddInJobs (JobGuid, Subject, Body, "To", Cc, Bcc, Importance, AttachmentKeys, FromEmailAddress) VALUES
    ('10000000-0000-0000-0000-000000000002', 'Proposal for Acme', '<p>Dear Alice,</p><p>Please find our proposal attached.</p>', 'alice@acme.example', 'bob@acme.example', '', 0, '4001', 'jsmith@example.com');
-- AddToOutlookCalendar: activity 3002 as a meeting with Carol.
INSERT INTO OutlookAddInJobs (JobGuid, DetailFormKey, Subject, Body, "To", Cc, Bcc, Importance, AttachmentKeys, Location, StartDate, EndDate) VALUES
    ('10000000-0000-0000-0000-000000000003', 3002, 'Product demo', '<p>Demo of the new product</p>', '', 'carol@globex.example', '', 0, '',
    'Room 1', date('now', 'localtime', '+2 day') || ' 14:30:00', date('now', 'localtime', '+2 day') || ' 15:00:00');
-- AddToOutlookCalendar: a meeting whose attendee list ends in ";".
INSERT INTO OutlookAddInJobs (JobGuid, DetailFormKey, Subject, Body, "To", Cc, Bcc, Importance, AttachmentKeys) VALUES
    ('10000000-0000-0000-0000-000000000009', 3002, 'Product review', '', '', 'carol@globex.example;dave@globex.example;', '', 0, '');
-- AddTaskToOutlook: activity 3004.
INSERT INTO OutlookAddInJobs (JobGuid, DetailFormKey, Subject, Body, "To", Cc, Bcc, Importance, AttachmentKeys, StartDate, EndDate) VALUES
    ('10000000-0000-0000-0000-000000000004', 3004, 'Follow up call', '<p>Call Dave about the order</p>', '', '', '', 1, '',
    date('now', 'localtime', '+5 day') || ' 09:00:00', date('now', 'localtime', '+6 day') || ' 09:00:00');
-- MailMergeBcc: the BCC list of a mail merge.
INSERT INTO OutlookAddInJobs (JobGuid, Subject, Body, "To", Cc, Bcc, Importance, AttachmentKeys) VALUES
    ('10000000-0000-0000-0000-000000000005', '', '', '', '', 'alice@acme.example;carol@globex.example;dave@globex.example', 0, '');
-- MergeDocument: the welcome letter merged with contact 2001.
INSERT INTO OutlookAddInJobs (JobGuid, DetailFormKey, Subject, Body, Importance, AttachmentKeys, MergeDocCategory, MergeDocName) VALUES
    ('10000000-0000-0000-0000-000000000006', 2001, '', '', 0, '', 'Letters', 'Welcome Letter');
