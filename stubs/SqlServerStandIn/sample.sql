-- Sample database for SqlServerStandIn (and for trying the generator against a real SQL Server).
-- Single and composite primary keys, two foreign keys from Orders to Address, money and decimal
-- columns, a bit column, identities, getdate()/newid() defaults, a computed column, a link table
-- made only of key columns (OrderProduct), a table without a primary key (AuditLog) and a view.

CREATE TABLE [dbo].[Customer] (
    [CustomerId] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [Email] nvarchar(100) NULL,
    [IsActive] bit NOT NULL CONSTRAINT [DF_Customer_IsActive] DEFAULT ((1)),
    [CreatedDate] datetime NULL CONSTRAINT [DF_Customer_CreatedDate] DEFAULT (getdate()),
    CONSTRAINT [PK_Customer] PRIMARY KEY CLUSTERED ([CustomerId] ASC)
)
GO

CREATE TABLE dbo.Address (
    AddressId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Street nvarchar(100) NULL,
    City nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[Product] (
    [ProductId] int IDENTITY(1,1) NOT NULL,
    [ProductName] nvarchar(50) NOT NULL,
    [UnitPrice] money NOT NULL,
    [Quantity] int NULL,
    [RowGuid] uniqueidentifier NOT NULL DEFAULT (newid()),
    [TotalValue] AS ([UnitPrice]*[Quantity]),
    CONSTRAINT [PK_Product] PRIMARY KEY ([ProductId])
)
GO

CREATE TABLE [dbo].[Orders] (
    [OrderId] int IDENTITY(1,1) NOT NULL CONSTRAINT [PK_Orders] PRIMARY KEY,
    [CustomerId] int NOT NULL CONSTRAINT [FK_Orders_Customer] REFERENCES [dbo].[Customer]([CustomerId]),
    [ShipAddressId] int NULL,
    [BillAddressId] int NULL,
    [OrderDate] datetime NOT NULL DEFAULT (getdate()),
    [Freight] decimal(10,2) NULL,
    CONSTRAINT [FK_Orders_ShipAddress] FOREIGN KEY ([ShipAddressId]) REFERENCES [dbo].[Address] ([AddressId]),
    CONSTRAINT [FK_Orders_BillAddress] FOREIGN KEY ([BillAddressId]) REFERENCES [dbo].[Address] ([AddressId])
)
GO

-- A link table: only key columns, each part of the primary key a foreign key.
CREATE TABLE [dbo].[OrderProduct] (
    [OrderId] int NOT NULL,
    [ProductId] int NOT NULL,
    CONSTRAINT [PK_OrderProduct] PRIMARY KEY ([OrderId], [ProductId]),
    CONSTRAINT [FK_OrderProduct_Orders] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Orders] ([OrderId]),
    CONSTRAINT [FK_OrderProduct_Product] FOREIGN KEY ([ProductId]) REFERENCES [dbo].[Product] ([ProductId])
)
GO

CREATE TABLE [dbo].[OrderLine] (
    [OrderId] int NOT NULL,
    [LineNo] int NOT NULL,
    [ProductId] int NOT NULL,
    [Amount] decimal(10,2) NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_OrderLine] PRIMARY KEY ([OrderId], [LineNo]),
    CONSTRAINT [FK_OrderLine_Product] FOREIGN KEY ([ProductId]) REFERENCES [dbo].[Product] ([ProductId])
)
GO

-- No primary key.
CREATE TABLE [dbo].[AuditLog] (
    [Message] nvarchar(200) NULL,
    [LoggedAt] datetime NULL
)
GO

CREATE VIEW [dbo].[vwCustomerList] AS
SELECT CustomerId, Name, Email FROM dbo.Customer
GO

INSERT INTO [dbo].[Customer] ([Name], [Email], [IsActive]) VALUES
    (N'Alice Martin', N'alice@example.com', 1),
    (N'Bob O''Neil', NULL, 1),
    (N'Carla Diaz', N'carla@example.com', 0)
INSERT INTO [dbo].[Address] ([Street], [City]) VALUES
    (N'1 Main Street', N'Springfield'),
    (N'22 Harbour Road', N'Portsmouth'),
    (N'5 Hill Lane', N'Springfield')
INSERT INTO [dbo].[Product] ([ProductName], [UnitPrice], [Quantity]) VALUES
    (N'Widget', 2.50, 100),
    (N'Gadget', 12.99, 7),
    (N'Gizmo', 0.75, NULL)
INSERT INTO [dbo].[Orders] ([CustomerId], [ShipAddressId], [BillAddressId], [OrderDate], [Freight]) VALUES
    (1, 1, 1, '2024-01-15 10:30:00', 5.00),
    (1, 2, 1, '2024-02-03 14:00:00', 7.25),
    (2, 3, 3, '2024-03-20 09:15:00', NULL)
INSERT INTO [dbo].[OrderProduct] ([OrderId], [ProductId]) VALUES (1, 1), (1, 2), (2, 3), (3, 1)
INSERT INTO [dbo].[OrderLine] ([OrderId], [LineNo], [ProductId], [Amount]) VALUES
    (1, 1, 1, 25.00),
    (1, 2, 2, 12.99),
    (2, 1, 3, 1.50),
    (3, 1, 1, 5.00)
INSERT INTO [dbo].[AuditLog] ([Message], [LoggedAt]) VALUES (N'Sample data loaded', '2024-01-01 00:00:00')
GO
