-- Document delivery reports: March 2023, transactions 4000-4999. Range used: 2023-03-01 to 2023-03-04.
INSERT INTO Users (Username, Status, Department, NVTGC) VALUES ('ddnone', NULL, NULL, 'MAIN');
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, PhotoJournalTitle, ReasonForCancellation) VALUES
(4001, 'ann', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2023-03-01 09:00:00', '2023-03-02 10:00:00', 'Journal A', NULL),
(4002, 'bob', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2023-03-01 15:00:00', '2023-03-02 11:00:00', 'Journal A', NULL),
(4003, 'cat', 'EAST', 'DocumentDelivery', 'Loan', 'Request Finished', '2023-03-01 10:00:00', '2023-03-03 09:00:00', NULL, NULL),
(4004, 'dan', 'EAST', 'DocumentDelivery', 'Article', 'Cancelled by ILL Staff', '2023-03-02 12:00:00', '2023-03-02 13:00:00', 'Journal C', 'Not owned'),
(4005, 'ann', 'MAIN', 'DocumentDelivery', 'Loan', 'Cancelled by Customer', '2023-03-02 08:00:00', '2023-03-03 08:00:00', NULL, NULL),
(4006, 'bob', 'MAIN', 'DocumentDelivery', 'Article', 'Cancelled by ILL Staff', '2023-03-03 09:00:00', '2023-03-03 10:00:00', 'Journal B', 'Not owned'),
(4007, 'ann', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2023-03-03 11:00:00', '2023-03-03 16:00:00', 'Journal B', NULL),
(4008, 'dan', 'EAST', 'DocumentDelivery', 'Loan', 'Awaiting Request Processing', '2023-03-03 12:00:00', '2023-03-03 12:00:00', NULL, NULL),
(4009, 'ann', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2023-02-28 23:00:00', '2023-03-01 09:00:00', 'Journal A', NULL),
(4010, 'ann', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2023-03-04 00:00:00', '2023-03-04 00:00:00', 'Journal B', NULL),
(4011, 'ann', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2023-03-01 09:00:00', '2023-03-02 09:00:00', 'Journal B', NULL),
(4012, 'ddnone', 'MAIN', 'DocumentDelivery', 'Article', 'Awaiting Request Processing', '2023-03-01 12:00:00', '2023-03-01 12:00:00', NULL, NULL);
