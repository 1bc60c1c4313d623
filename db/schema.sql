-- The tables and columns the reporting web client reads, in their plainest form.
-- Plain T-SQL that SQLite also accepts (the SQL Server stand-in runs it there).

-- Staff who may log on to the web reports (Login.aspx).
CREATE TABLE Staff (
    Username nvarchar(50) NOT NULL PRIMARY KEY,
    Password nvarchar(100) NOT NULL,
    WebReportsAccess nvarchar(10) NULL
);

-- Lending-library groups, each belonging to a site (NVTGC).
CREATE TABLE Groups (
    GroupNumber int NOT NULL PRIMARY KEY,
    GroupName nvarchar(100) NOT NULL,
    NVTGC nvarchar(20) NULL
);

-- Which library symbols belong to each group.
CREATE TABLE GroupsLink (
    GroupNumber int NOT NULL,
    LenderString nvarchar(20) NOT NULL
);

-- Other libraries, by symbol.
CREATE TABLE LenderAddresses (
    LenderString nvarchar(20) NOT NULL PRIMARY KEY,
    LibraryName nvarchar(255) NULL
);

-- Sites: each NVTGC code in use; a parent site has no parent of its own.
CREATE TABLE Sites (
    NVTGC nvarchar(20) NOT NULL PRIMARY KEY,
    SiteName nvarchar(100) NULL,
    ParentNVTGC nvarchar(20) NULL
);

-- Customers (patrons).
CREATE TABLE Users (
    Username nvarchar(50) NOT NULL PRIMARY KEY,
    LastName nvarchar(100) NULL,
    FirstName nvarchar(100) NULL,
    Status nvarchar(50) NULL,
    Department nvarchar(100) NULL,
    NVTGC nvarchar(20) NULL,
    Cleared nvarchar(10) NULL,          -- Yes, No, B (blocked), DIS (disavowed)
    CreationDate datetime NULL,
    ElectronicDelivery nvarchar(10) NULL -- Yes when the customer takes articles electronically
);

-- Requests. ProcessType: Borrowing, Lending or DocumentDelivery; RequestType: Article or Loan.
-- LendingLibrary is the other library: the lender when borrowing, the requesting library when lending.
CREATE TABLE Transactions (
    TransactionNumber int NOT NULL PRIMARY KEY,
    Username nvarchar(50) NULL,
    NVTGC nvarchar(20) NULL,
    ProcessType nvarchar(20) NOT NULL,
    RequestType nvarchar(20) NOT NULL,
    DocumentType nvarchar(50) NULL,
    TransactionStatus nvarchar(100) NULL,
    CreationDate datetime NOT NULL,
    TransactionDate datetime NULL,
    SystemID nvarchar(20) NULL,
    LendingString nvarchar(255) NULL,
    LendingLibrary nvarchar(20) NULL,
    LoanTitle nvarchar(255) NULL,
    LoanAuthor nvarchar(255) NULL,
    PhotoJournalTitle nvarchar(255) NULL,
    PhotoArticleTitle nvarchar(255) NULL,
    ISSN nvarchar(50) NULL,
    ESPNumber nvarchar(50) NULL,
    IFMCost float NULL,
    CopyrightFee float NULL,
    CCCNumber nvarchar(50) NULL,
    ReasonForCancellation nvarchar(255) NULL
);

-- Every status a request passed through, with who changed it and when.
CREATE TABLE Tracking (
    TransactionNumber int NOT NULL,
    ChangedTo nvarchar(100) NOT NULL,
    ChangedBy nvarchar(50) NULL,
    DateTime datetime NOT NULL
);

-- Invoices received from lenders for borrowing requests.
CREATE TABLE Invoices (
    InvoiceNumber int NOT NULL PRIMARY KEY,
    TransactionNumber int NOT NULL,
    InvoiceDate datetime NOT NULL,
    ItemAmount float NULL,
    OtherFees float NULL
);

-- WorldCat record details kept for a request, as type/value pairs.
CREATE TABLE WorldCatInformation (
    TransactionNumber int NOT NULL,
    Type nvarchar(50) NOT NULL,
    Value nvarchar(255) NULL
);
