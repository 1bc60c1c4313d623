-- Lending reports: requests 3001-3011 in March 2022 (LendingLibrary = requesting library).
INSERT INTO Transactions (TransactionNumber, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, SystemID, LendingLibrary, PhotoJournalTitle, LoanTitle, ISSN, ESPNumber, IFMCost) VALUES
(3001, 'MAIN', 'Lending', 'Article', 'Shipped', '2022-03-01 09:00:00', 'OCLC', 'LIBA', 'Nature', NULL, '0028-0836', '100', 12.5),
(3002, 'MAIN', 'Lending', 'Article', 'Request Finished', '2022-03-01 10:00:00', 'OCLC', 'LIBA', 'Nature', NULL, '1476-4687', '100', 7.5),
(3003, 'MAIN', 'Lending', 'Article', 'Shipped', '2022-03-02 09:00:00', 'OCLC', 'LIBC', 'Science', NULL, '0036-8075', '200', 0),
(3004, 'MAIN', 'Lending', 'Article', 'Unfilled', '2022-03-02 10:00:00', 'DOCLINE', 'LIBB', 'Science', NULL, '0036-8075', '200', 4),
(3005, 'MAIN', 'Lending', 'Article', 'Conditionalized', '2022-03-03 09:00:00', 'LendingWeb', 'LIBE', 'Cell', NULL, '0092-8674', '300', NULL),
(3006, 'MAIN', 'Lending', 'Loan', 'Shipped', '2022-03-03 10:00:00', 'OCLC', 'LIBA', NULL, 'Dune', '0441013597', '400', 20),
(3007, 'MAIN', 'Lending', 'Loan', 'Shipped', '2022-03-01 11:00:00', 'LendingWeb', 'LIBD', NULL, 'Dune', '0441013597', '400', NULL),
(3008, 'EAST', 'Lending', 'Article', 'Shipped', '2022-03-02 11:00:00', 'OCLC', 'LIBD', 'Nature', NULL, NULL, '101', 3),
(3009, 'MAIN', 'Lending', 'Article', 'Shipped', '2022-03-04 00:00:00', 'OCLC', 'LIBA', 'Nature', NULL, '0028-0836', '100', 1),
(3010, 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2022-03-02 09:00:00', 'OCLC', 'LIBA', 'Nature', NULL, '0028-0836', '100', 2),
(3011, 'MAIN', 'Lending', 'Article', 'Unfilled', '2022-03-03 11:00:00', NULL, 'LIBC', 'Science', NULL, '0036-8075', '200', NULL);
INSERT INTO Tracking (TransactionNumber, ChangedTo, ChangedBy, DateTime) VALUES
(3001, 'Shipped', 'reporter', '2022-03-02 08:00:00'),
(3002, 'Shipped', 'reporter', '2022-03-02 09:00:00'),
(3002, 'Request Finished', 'reporter', '2022-03-03 09:00:00'),
(3003, 'Shipped', 'reporter', '2022-03-03 08:00:00'),
(3004, 'Unfilled', 'reporter', '2022-03-02 12:00:00'),
(3006, 'Shipped', 'reporter', '2022-03-03 12:00:00'),
(3007, 'Shipped', 'reporter', '2022-02-28 12:00:00'),
(3008, 'Shipped', 'reporter', '2022-03-02 12:00:00'),
(3010, 'Shipped', 'reporter', '2022-03-02 12:00:00');
