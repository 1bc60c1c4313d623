-- Test data shared by every area: sites, groups, libraries, staff and a few customers.
-- Each area's file adds its own requests in its own year and transaction-number range.
INSERT INTO Sites (NVTGC, SiteName, ParentNVTGC) VALUES ('MAIN', 'Main Library', NULL);
INSERT INTO Sites (NVTGC, SiteName, ParentNVTGC) VALUES ('EAST', 'East Campus', NULL);
INSERT INTO Sites (NVTGC, SiteName, ParentNVTGC) VALUES ('EASTMED', 'East Medical Desk', 'EAST');

INSERT INTO Groups (GroupNumber, GroupName, NVTGC) VALUES (1, 'Local Libraries', 'MAIN');
INSERT INTO Groups (GroupNumber, GroupName, NVTGC) VALUES (2, 'State Consortium', 'MAIN');
INSERT INTO Groups (GroupNumber, GroupName, NVTGC) VALUES (3, 'East Partners', 'EAST');

INSERT INTO LenderAddresses (LenderString, LibraryName) VALUES ('LIBA', 'Alpha University Library');
INSERT INTO LenderAddresses (LenderString, LibraryName) VALUES ('LIBB', 'Beta College Library');
INSERT INTO LenderAddresses (LenderString, LibraryName) VALUES ('LIBC', 'Gamma State Library');
INSERT INTO LenderAddresses (LenderString, LibraryName) VALUES ('LIBD', 'Delta Medical Library');
INSERT INTO LenderAddresses (LenderString, LibraryName) VALUES ('LIBE', 'Epsilon Public Library');

INSERT INTO GroupsLink (GroupNumber, LenderString) VALUES (1, 'LIBA');
INSERT INTO GroupsLink (GroupNumber, LenderString) VALUES (1, 'LIBB');
INSERT INTO GroupsLink (GroupNumber, LenderString) VALUES (2, 'LIBC');
INSERT INTO GroupsLink (GroupNumber, LenderString) VALUES (3, 'LIBD');

-- Passwords are stored as Password.Encrypt gives them: 'secret' for both.
INSERT INTO Staff (Username, Password, WebReportsAccess) VALUES ('reporter', '2bb80d537b1da3e38bd30361aa855686bde0eacd7162fef6a25fe97bf527a25b', 'Yes');
INSERT INTO Staff (Username, Password, WebReportsAccess) VALUES ('clerk', '2bb80d537b1da3e38bd30361aa855686bde0eacd7162fef6a25fe97bf527a25b', 'No');

INSERT INTO Users (Username, LastName, FirstName, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES ('ann', 'Archer', 'Ann', 'Faculty', 'Biology', 'MAIN', 'Yes', '2019-05-02 10:00:00', 'Yes');
INSERT INTO Users (Username, LastName, FirstName, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES ('bob', 'Baker', 'Bob', 'Graduate', 'Biology', 'MAIN', 'Yes', '2019-06-10 09:00:00', 'No');
INSERT INTO Users (Username, LastName, FirstName, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES ('cat', 'Carter', 'Cat', 'Faculty', 'History', 'EAST', 'Yes', '2019-07-15 11:30:00', 'Yes');
INSERT INTO Users (Username, LastName, FirstName, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES ('dan', 'Dunn', 'Dan', 'Undergraduate', 'History', 'EAST', 'No', '2019-08-20 14:00:00', 'No');
INSERT INTO Users (Username, LastName, FirstName, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES ('eve', 'Evans', 'Eve', 'Staff', 'Library', 'MAIN', 'DIS', '2019-09-01 08:00:00', 'No');
