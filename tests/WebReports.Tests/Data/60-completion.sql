-- Fill rate, finished/cancelled and registered users: May 2025, transactions 6000-6999, users 'reg*'.
-- Range used: 2025-05-01 to 2025-05-04. 6005, 6104, 6205 are still open; 6006 was created before the range, 6007 and 6105 ended on its end date.
INSERT INTO Users (Username, Status, Department, NVTGC, Cleared, CreationDate, ElectronicDelivery) VALUES
('reg1', 'Faculty', 'Chemistry', 'MAIN', 'Yes', '2025-05-01 10:00:00', 'Yes'),
('reg2', 'Graduate', 'Chemistry', 'MAIN', 'Yes', '2025-05-01 11:00:00', 'No'),
('reg3', 'Faculty', 'Physics', 'EAST', 'DIS', '2025-05-02 10:00:00', 'Yes'),
('reg4', NULL, 'Physics', 'EAST', NULL, '2025-05-02 11:00:00', 'Yes'),
('reg5', 'Graduate', 'Physics', 'EAST', 'No', '2025-05-02 12:00:00', 'No');
INSERT INTO Transactions (TransactionNumber, Username, NVTGC, ProcessType, RequestType, TransactionStatus, CreationDate, TransactionDate, LendingLibrary) VALUES
(6001, 'ann', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2025-05-01 09:00:00', '2025-05-02 09:00:00', 'LIBA'),
(6002, 'bob', 'MAIN', 'Borrowing', 'Article', 'Cancelled by ILL Staff', '2025-05-01 10:00:00', '2025-05-03 09:00:00', 'LIBC'),
(6003, 'cat', 'EAST', 'Borrowing', 'Loan', 'Request Finished', '2025-05-02 09:00:00', '2025-05-03 10:00:00', 'LIBD'),
(6004, 'ann', 'MAIN', 'Borrowing', 'Article', 'Cancelled by Customer', '2025-05-02 10:00:00', '2025-05-02 11:00:00', NULL),
(6005, 'dan', 'EAST', 'Borrowing', 'Loan', 'Request Sent', '2025-05-03 09:00:00', '2025-05-03 09:00:00', 'LIBD'),
(6006, 'ann', 'MAIN', 'Borrowing', 'Article', 'Request Finished', '2025-04-30 09:00:00', '2025-05-01 09:00:00', 'LIBA'),
(6007, 'bob', 'MAIN', 'Borrowing', 'Loan', 'Request Finished', '2025-05-03 12:00:00', '2025-05-04 00:00:00', 'LIBB'),
(6101, 'ann', 'MAIN', 'DocumentDelivery', 'Article', 'Request Finished', '2025-05-01 09:00:00', '2025-05-02 09:00:00', NULL),
(6102, 'cat', 'EAST', 'DocumentDelivery', 'Loan', 'Cancelled by ILL Staff', '2025-05-01 10:00:00', '2025-05-02 10:00:00', NULL),
(6103, 'bob', 'MAIN', 'DocumentDelivery', 'Article', 'Cancelled by Customer', '2025-05-02 09:00:00', '2025-05-03 09:00:00', NULL),
(6104, 'dan', 'EAST', 'DocumentDelivery', 'Article', 'Awaiting Request Processing', '2025-05-02 10:00:00', '2025-05-02 10:00:00', NULL),
(6105, 'ann', 'MAIN', 'DocumentDelivery', 'Loan', 'Request Finished', '2025-05-03 09:00:00', '2025-05-04 00:00:00', NULL),
(6201, NULL, 'MAIN', 'Lending', 'Article', 'Shipped', '2025-05-01 09:00:00', '2025-05-02 09:00:00', 'LIBA'),
(6202, NULL, 'MAIN', 'Lending', 'Article', 'Unfilled', '2025-05-01 10:00:00', '2025-05-01 11:00:00', 'LIBB'),
(6203, NULL, 'EAST', 'Lending', 'Loan', 'Request Finished', '2025-05-02 09:00:00', '2025-05-03 09:00:00', 'LIBD'),
(6204, NULL, 'MAIN', 'Lending', 'Loan', 'Conditionalized', '2025-05-02 10:00:00', '2025-05-03 10:00:00', 'LIBC'),
(6205, NULL, 'MAIN', 'Lending', 'Article', 'Awaiting Request Processing', '2025-05-03 09:00:00', '2025-05-03 09:00:00', 'LIBA');
