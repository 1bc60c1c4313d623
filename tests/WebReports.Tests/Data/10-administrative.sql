-- Administrative reports: year 2020, transactions and invoices 1000-1999, users adm*.
-- Each report has its own month: invoices January, copyright February, customers March,
-- lending library April, requests by username May, staff activity June, outstanding July.
INSERT INTO Users (Username, Status, Department, NVTGC, Cleared, CreationDate) VALUES ('adm1', 'Faculty', 'Biology', 'MAIN', 'Yes', '2020-03-02 10:00:00');
INSERT INTO Users (Username, Status, Department, NVTGC, Cleared, CreationDate) VALUES ('adm2', 'Graduate', 'History', 'EAST', 'No', '2020-03-15 10:00:00');
INSERT INTO Users (Username, Status, Department, NVTGC, Cleared, CreationDate) VALUES ('adm3', 'Staff', 'Library', 'MAIN', 'B', '2020-03-20 10:00:00');

-- Invoices: 1004 is for a lending request.
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingLibrary) VALUES (1001, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-01-02 09:00:00', 'LIBA');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingLibrary) VALUES (1002, 'MAIN', 'Borrowing', 'Loan', 'Request Finished', '2020-01-03 09:00:00', 'LIBC');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingLibrary) VALUES (1003, 'EAST', 'Borrowing', 'Article', 'Request Finished', '2020-01-04 09:00:00', 'LIBD');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingLibrary) VALUES (1004, 'MAIN', 'Lending', 'Article', 'Shipped', '2020-01-05 09:00:00', 'LIBA');
INSERT INTO Invoices (InvoiceNumber, TransactionNumber, InvoiceDate, ItemAmount, OtherFees) VALUES (1001, 1001, '2020-01-10 12:00:00', 10.5, 2);
INSERT INTO Invoices (InvoiceNumber, TransactionNumber, InvoiceDate, ItemAmount, OtherFees) VALUES (1002, 1002, '2020-01-12 00:00:00', 20, 0.5);
INSERT INTO Invoices (InvoiceNumber, TransactionNumber, InvoiceDate, ItemAmount, OtherFees) VALUES (1003, 1003, '2020-01-15 00:00:00', 7, 1);
INSERT INTO Invoices (InvoiceNumber, TransactionNumber, InvoiceDate, ItemAmount, OtherFees) VALUES (1004, 1004, '2020-01-12 00:00:00', 50, 5);

-- Copyright: finished with fee 1101, 1102 (ordered), 1103 (ordered, no fee); outstanding 1104, 1105;
-- left out: cancelled 1106, loan 1107, finished after February 1108.
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1101, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-01-28 09:00:00', '2020-02-10 09:00:00', 'LIBA', 'Journal A', 5, NULL);
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1102, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-02-01 09:00:00', '2020-02-11 09:00:00', 'LIBB', 'Journal B', 3.25, 'C-1');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1103, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-02-01 09:00:00', '2020-02-12 09:00:00', 'LIBC', 'Journal C', 0, 'C-2');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1104, 'MAIN', 'Borrowing', 'Article', 'Awaiting Copyright Clearance', '2020-02-05 09:00:00', '2020-02-05 09:00:00', 'LIBA', 'Journal D', 4, NULL);
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1105, 'EAST', 'Borrowing', 'Article', 'Awaiting Request Processing', '2020-02-06 09:00:00', '2020-02-06 09:00:00', 'LIBD', 'Journal E', 1.5, NULL);
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1106, 'MAIN', 'Borrowing', 'Article', 'Cancelled by Customer', '2020-02-07 09:00:00', '2020-02-08 09:00:00', 'LIBA', 'Journal F', 2, NULL);
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, LoanTitle, CopyrightFee, CCCNumber) VALUES (1107, 'MAIN', 'Borrowing', 'Loan', 'Request Finished', '2020-02-07 09:00:00', '2020-02-10 09:00:00', 'LIBA', 'Book G', 6, NULL);
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, PhotoJournalTitle, CopyrightFee, CCCNumber) VALUES (1108, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-02-20 09:00:00', '2020-03-01 00:00:00', 'LIBA', 'Journal H', 9, 'C-3');

-- Lending library: LIBA is asked in 1301's string and lent 1303; 1304 is a lending request.
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingString, LendingLibrary) VALUES (1301, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-04-02 09:00:00', 'LIBA,LIBB', 'LIBB');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingString, LendingLibrary) VALUES (1302, 'MAIN', 'Borrowing', 'Loan', 'Request Finished', '2020-04-03 09:00:00', 'LIBC', 'LIBC');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingString, LendingLibrary) VALUES (1303, 'EAST', 'Borrowing', 'Loan', 'Request Finished', '2020-04-04 09:00:00', NULL, 'LIBA');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, LendingString, LendingLibrary) VALUES (1304, 'MAIN', 'Lending', 'Loan', 'Shipped', '2020-04-05 09:00:00', 'LIBA', 'LIBA');

-- Requests by username: adm1 2 articles + 1 loan, adm2 1 loan borrowed and 1 article by document delivery.
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1501, 'adm1', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-05-01 09:00:00');
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1502, 'adm1', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-05-02 09:00:00');
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1503, 'adm1', 'MAIN', 'Borrowing', 'Loan', 'Request Finished', '2020-05-03 09:00:00');
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1504, 'adm2', 'EAST', 'Borrowing', 'Loan', 'Request Finished', '2020-05-04 09:00:00');
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1505, 'adm2', 'EAST', 'DocumentDelivery', 'Article', 'Delivered to Web', '2020-05-05 09:00:00');

-- Staff activity in June: 'System' is not staff; the July change is out of range.
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1601, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-06-01 09:00:00');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1602, 'EAST', 'Borrowing', 'Loan', 'Checked Out to Customer', '2020-06-01 09:00:00');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate) VALUES (1603, 'MAIN', 'Lending', 'Loan', 'Shipped', '2020-06-01 09:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1601, 'Request Sent', 'reporter', '2020-06-01 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1601, 'Request Finished', 'clerk', '2020-06-05 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1601, 'Request Finished', 'reporter', '2020-07-01 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1602, 'Awaiting Request Processing', 'System', '2020-06-02 09:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1602, 'Request Sent', 'reporter', '2020-06-02 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1602, 'Request Sent', 'clerk', '2020-06-03 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1603, 'Shipped', 'clerk', '2020-06-10 10:00:00');

-- Outstanding: 1701 sent again on 10 July, 1702 sent 5 July (no Tracking entry), 1703 finished.
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, LoanTitle, PhotoJournalTitle) VALUES (1701, 'MAIN', 'Borrowing', 'Article', 'Request Sent', '2020-07-01 09:00:00', '2020-07-01 10:00:00', 'LIBA', NULL, 'Journal Q');
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, LoanTitle, PhotoJournalTitle) VALUES (1702, 'EAST', 'Borrowing', 'Loan', 'Request Sent', '2020-07-05 09:00:00', '2020-07-05 10:00:00', 'LIBD', 'Book R', NULL);
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, LoanTitle, PhotoJournalTitle) VALUES (1703, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2020-07-01 09:00:00', '2020-07-02 10:00:00', 'LIBA', NULL, 'Journal S');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1701, 'Request Sent', 'System', '2020-07-01 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1701, 'Request Sent', 'System', '2020-07-10 10:00:00');
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES (1703, 'Request Sent', 'System', '2020-07-01 10:00:00');
