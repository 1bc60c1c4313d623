-- Sample data for trying the app on the SQL Server stand-in: log on as admin / admin and pick November 2026.
INSERT INTO Staff (Username, Password, WebReportsAccess) VALUES
('admin', '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918', 'Yes');

INSERT INTO Sites (NVTGC, SiteName, ParentNVTGC) VALUES ('MAIN', 'Main Library', NULL), ('EAST', 'East Campus', NULL);

INSERT INTO Groups (GroupNumber, GroupName, NVTGC) VALUES (1, 'Local Libraries', 'MAIN'), (2, 'State Consortium', 'MAIN'), (3, 'East Partners', 'EAST');
INSERT INTO LenderAddresses (LenderString, LibraryName) VALUES
('LIBA', 'Alpha University Library'), ('LIBB', 'Beta College Library'), ('LIBC', 'Gamma State Library'), ('LIBD', 'Delta Medical Library');
INSERT INTO GroupsLink (GroupNumber, LenderString) VALUES (1, 'LIBA'), (1, 'LIBB'), (2, 'LIBC'), (3, 'LIBD');

INSERT INTO Users (Username, LastName, FirstName, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES
('ann', 'Archer', 'Ann', 'Faculty', 'Biology', 'MAIN', 'Yes', '2026-10-05 10:00:00', 'Yes'),
('bob', 'Baker', 'Bob', 'Graduate', 'Biology', 'MAIN', 'Yes', '2026-11-02 09:00:00', 'No'),
('cat', 'Carter', 'Cat', 'Faculty', 'History', 'EAST', 'Yes', '2026-11-03 11:30:00', 'Yes'),
('dan', 'Dunn', 'Dan', 'Undergraduate', 'History', 'EAST', 'No', '2026-11-10 14:00:00', 'No');

INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, SystemID, LendingString, LendingLibrary, LoanTitle, LoanAuthor, PhotoJournalTitle, PhotoArticleTitle, ISSN, IFMCost, CopyrightFee, CCCNumber, ReasonForCancellation) VALUES
(1, 'ann', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2026-11-02 09:00:00', '2026-11-04 10:00:00', NULL, 'LIBA,LIBB', 'LIBA', NULL, NULL, 'Nature', 'Cells at work', '0028-0836', NULL, 5, 'C-1', NULL),
(2, 'bob', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2026-11-03 14:00:00', '2026-11-06 09:00:00', NULL, 'LIBB', 'LIBB', NULL, NULL, 'Nature', 'Deep oceans', '0028-0836', NULL, 0, NULL, NULL),
(3, 'cat', 'EAST', 'Borrowing', 'Loan', 'Request Finished', '2026-11-04 11:00:00', '2026-11-12 12:00:00', NULL, 'LIBD', 'LIBD', 'Dune', 'Herbert', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(4, 'dan', 'EAST', 'Borrowing', 'Article', 'Cancelled by ILL Staff', '2026-11-05 15:00:00', '2026-11-06 09:00:00', NULL, 'LIBC', 'LIBC', NULL, NULL, 'Science', 'Old rocks', '0036-8075', NULL, NULL, NULL, 'Not available'),
(5, 'ann', 'MAIN', 'Borrowing', 'Loan', 'Request Sent', '2026-11-09 08:00:00', '2026-11-09 10:00:00', NULL, 'LIBC', 'LIBC', 'Emma', 'Austen', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(6, 'bob', 'MAIN', 'Borrowing', 'Article', 'Awaiting Request Processing', '2026-10-28 09:00:00', '2026-10-28 09:00:00', NULL, NULL, NULL, NULL, NULL, 'Cell', 'Small things', '0092-8674', NULL, 2, NULL, NULL),
(11, NULL, 'MAIN', 'Lending', 'Article', 'Shipped', '2026-11-02 10:00:00', '2026-11-03 08:00:00', 'OCLC', NULL, 'LIBA', NULL, NULL, 'Nature', 'Tides', '0028-0836', 12.5, NULL, NULL, NULL),
(12, NULL, 'MAIN', 'Lending', 'Loan', 'Shipped', '2026-11-03 10:00:00', '2026-11-04 12:00:00', 'LendingWeb', NULL, 'LIBB', 'Dune', 'Herbert', NULL, NULL, NULL, 20, NULL, NULL, NULL),
(13, NULL, 'MAIN', 'Lending', 'Article', 'Unfilled', '2026-11-04 09:00:00', '2026-11-04 12:00:00', 'DOCLINE', NULL, 'LIBD', NULL, NULL, 'Science', 'Stars', '0036-8075', NULL, NULL, NULL, NULL),
(14, NULL, 'EAST', 'Lending', 'Article', 'Request Finished', '2026-11-10 09:00:00', '2026-11-12 09:00:00', 'OCLC', NULL, 'LIBC', NULL, NULL, 'Cell', 'Membranes', '0092-8674', 4, NULL, NULL, NULL),
(21, 'ann', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2026-11-02 09:00:00', '2026-11-03 10:00:00', NULL, NULL, NULL, NULL, NULL, 'Nature', 'Tides', '0028-0836', NULL, NULL, NULL, NULL),
(22, 'cat', 'EAST', 'DocumentDelivery', 'Loan', 'Request Finished', '2026-11-05 10:00:00', '2026-11-06 09:00:00', NULL, NULL, NULL, 'Emma', 'Austen', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(23, 'dan', 'EAST', 'DocumentDelivery', 'Article', 'Cancelled by ILL Staff', '2026-11-11 12:00:00', '2026-11-11 13:00:00', NULL, NULL, NULL, NULL, NULL, 'Cell', 'Membranes', '0092-8674', NULL, NULL, NULL, 'Not owned');

INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES
(1, 'Request Sent', 'admin', '2026-11-02 09:30:00'), (1, 'Delivered to Web', 'admin', '2026-11-04 10:00:00'), (1, 'Request Finished', 'admin', '2026-11-04 10:00:00'),
(2, 'Request Sent', 'admin', '2026-11-03 15:00:00'), (2, 'Customer Notified via E-Mail', 'admin', '2026-11-06 08:00:00'), (2, 'Request Finished', 'admin', '2026-11-06 09:00:00'),
(3, 'Request Sent', 'admin', '2026-11-04 11:30:00'), (3, 'Customer Notified via E-Mail', 'admin', '2026-11-11 09:00:00'), (3, 'Request Finished', 'admin', '2026-11-12 12:00:00'),
(4, 'Request Sent', 'admin', '2026-11-05 16:00:00'), (4, 'Cancelled by ILL Staff', 'admin', '2026-11-06 09:00:00'),
(5, 'Request Sent', 'admin', '2026-11-09 10:00:00'),
(11, 'Shipped', 'admin', '2026-11-03 08:00:00'), (12, 'Shipped', 'admin', '2026-11-04 12:00:00'), (13, 'Unfilled', 'admin', '2026-11-04 12:00:00'),
(14, 'Shipped', 'admin', '2026-11-11 09:00:00'), (14, 'Request Finished', 'admin', '2026-11-12 09:00:00'),
(21, 'Delivered to Web', 'admin', '2026-11-03 10:00:00'), (21, 'Request Finished', 'admin', '2026-11-03 10:00:00'),
(22, 'Request Finished', 'admin', '2026-11-06 09:00:00'), (23, 'Cancelled by ILL Staff', 'admin', '2026-11-11 13:00:00');

INSERT INTO Invoices (InvoiceNumber, TransactionNumber, InvoiceDate, ItemAmount, OtherFees) VALUES
(1, 1, '2026-11-10 00:00:00', 10.5, 2), (2, 3, '2026-11-15 00:00:00', 20, 0.5);
INSERT INTO WorldCatInformation (TransactionNumber, Type, Value) VALUES
(1, 'Publisher', 'Nature Publishing'), (1, 'Language', 'eng'), (3, 'Publisher', 'Ace Books'), (3, 'Language', 'eng');
