-- Borrowing report test data: year 2021, transactions 2000-2999.
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary, LoanTitle, LoanAuthor, PhotoJournalTitle, ISSN, ESPNumber) VALUES
(2001, 'ann', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2021-03-01 00:00:00', '2021-03-04 10:00:00', 'LIBA', NULL, NULL, 'Cell', '1111', 'E1'),
(2002, 'bob', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2021-03-01 10:00:00', '2021-03-05 09:00:00', 'LIBA', NULL, NULL, 'Cell', '1111', 'E1'),
(2003, 'cat', 'EAST', 'Borrowing', 'Loan', 'Request Finished', '2021-03-02 11:00:00', '2021-03-10 12:00:00', 'LIBD', 'Dune', 'Herbert', NULL, NULL, NULL),
(2004, 'dan', 'EAST', 'Borrowing', 'Article', 'Cancelled by ILL Staff', '2021-03-02 15:00:00', '2021-03-03 09:00:00', 'LIBB', NULL, NULL, 'Nature', '2222', 'E2'),
(2005, 'ann', 'MAIN', 'Borrowing', 'Loan', 'Request Sent', '2021-03-03 08:00:00', '2021-03-04 00:00:00', 'LIBC', 'Dune', 'Herbert', NULL, NULL, NULL),
(2006, 'bob', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2021-01-10 09:00:00', '2021-03-20 10:00:00', 'LIBC', NULL, NULL, 'Nature', '2222', 'E2'),
(2007, 'cat', 'EAST', 'Borrowing', 'Article', 'Awaiting Request Processing', '2021-03-05 09:00:00', '2021-03-05 09:00:00', NULL, NULL, NULL, 'Cell', '1111', 'E3'),
(2008, 'ann', 'MAIN', 'Lending', 'Article', 'Request Finished', '2021-03-01 12:00:00', '2021-03-02 12:00:00', 'LIBE', NULL, NULL, 'Cell', '1111', 'E1'),
(2009, 'dan', 'EAST', 'Borrowing', 'Loan', 'Awaiting Request Processing', '2021-03-06 09:00:00', '2021-03-06 09:00:00', NULL, 'Emma', 'Austen', NULL, NULL, NULL);
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES
(2001, 'Request Sent', 'reporter', '2021-03-01 09:30:00'),
(2001, 'Delivered to Web', 'reporter', '2021-03-03 10:00:00'),
(2002, 'Request Sent', 'reporter', '2021-03-01 10:15:00'),
(2002, 'Request Sent', 'reporter', '2021-03-02 14:00:00'),
(2002, 'Customer Notified via E-Mail', 'reporter', '2021-03-05 08:00:00'),
(2003, 'Request Sent', 'reporter', '2021-03-02 11:30:00'),
(2003, 'Customer Notified via E-Mail', 'reporter', '2021-03-09 09:00:00'),
(2003, 'Customer Notified via E-Mail', 'reporter', '2021-03-12 09:00:00'),
(2004, 'Request Sent', 'reporter', '2021-03-02 16:00:00'),
(2005, 'Request Sent', 'reporter', '2021-03-04 00:00:00'),
(2006, 'Delivered to Web', 'reporter', '2021-03-20 10:00:00');
INSERT INTO WorldCatInformation (TransactionNumber, Type, Value) VALUES
(2001, 'Publisher', 'Cell Press'), (2001, 'Language', 'eng'), (2003, 'Publisher', 'Ace Books'), (2003, 'Language', 'eng');
