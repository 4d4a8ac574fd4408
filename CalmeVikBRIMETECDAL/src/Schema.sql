-- The program's database: one CREATE TABLE per table, in Jet SQL (TEXT, INTEGER = Long, SMALLINT, DOUBLE, DATETIME, YESNO).
-- UserInfoDAL.Adjust creates every table that is missing, in this order; statements end with ";".
-- Dates: the empty date is 1753-01-01. Discounts are percentages (100 = full price).

CREATE TABLE BaseInfo (MdsType TEXT(1), NodeType TEXT(2), Code TEXT(6), Name TEXT, ChsCode TEXT);

CREATE TABLE SysDisposition (ID INTEGER, KeyCode TEXT, Name TEXT, [Value] TEXT);

CREATE TABLE UserInfo (ID INTEGER, Name TEXT, [Password] TEXT, RoleID INTEGER, IsEffective YESNO);

CREATE TABLE Role (ID INTEGER, Name TEXT);

CREATE TABLE RolePermission (RoleID INTEGER, Code TEXT);

CREATE TABLE Permission (Code TEXT, Name TEXT, [Key] TEXT);

CREATE TABLE DictionaryMdc (No INTEGER, BarCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, LicenseTitle TEXT, Standards TEXT,
    ProductionFactoryCode TEXT, IsSysMdc YESNO, DrugFormCode TEXT);

CREATE TABLE DictionaryMdcChs (No INTEGER, Name TEXT, ChsCode TEXT, UnitCode TEXT, Standards TEXT, ProductionAreaCode TEXT, IsSysMdc YESNO);

CREATE TABLE OutPatientsFees (Code TEXT(3), Name TEXT, ChsCode TEXT, Price DOUBLE, Unit TEXT, SubjectStudioCode TEXT, TypeCode TEXT,
    IsMemberDiscount YESNO);

CREATE TABLE SupplyFactoryMdc (SupplyFactoryCode TEXT, Telephone TEXT, ContactPerson TEXT, [Memo] TEXT);

CREATE TABLE SupplyFactoryMdcChs (SupplyFactoryCode TEXT, Telephone TEXT, ContactPerson TEXT, [Memo] TEXT);

CREATE TABLE MdcRoom (BarCode TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, LicenseTitle TEXT, Standards TEXT,
    ProductionFactoryCode TEXT, MinStorage INTEGER, MaxStorage INTEGER, IsFraction YESNO, IsDiscount YESNO, IsUnSell YESNO,
    FractionBase DOUBLE, Discount INTEGER, DrugFormCode TEXT, WorkMoney DOUBLE);

CREATE TABLE MdcChsRoom (ID TEXT(8), TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, Standards TEXT, ProductionAreaCode TEXT,
    MinStorage INTEGER, MaxStorage INTEGER, IsFraction YESNO, IsDiscount YESNO, IsUnSell YESNO, FractionBase DOUBLE, Discount INTEGER,
    ProductionFactoryCode TEXT);

CREATE TABLE MdcBatch (BarCode TEXT, InPrice DOUBLE, OutPrice DOUBLE, BatchNumber TEXT, ProductionDate DATETIME, EffectiveDate DATETIME,
    SupplyFactoryCode TEXT, InStorageDate DATETIME, [Count] INTEGER, InCount INTEGER, PriceCode TEXT, Location TEXT);

CREATE TABLE MdcChsBatch (ID TEXT(8), InPrice DOUBLE, OutPrice DOUBLE, SupplyFactoryCode TEXT, InStorageDate DATETIME, [Count] INTEGER,
    InCount INTEGER, PriceCode TEXT, BatchNumber TEXT, ProductionDate DATETIME, EffectiveDate DATETIME, Location TEXT);

CREATE TABLE MdcPrice (BarCode TEXT, PriceCode TEXT, PriceValue DOUBLE);

CREATE TABLE MdcChsPrice (ChsMdcID TEXT, PriceCode TEXT, PriceValue DOUBLE);

CREATE TABLE MdcPriceTag (BarCode TEXT, Type TEXT, Name TEXT, LicenseTitle TEXT, Standards TEXT, ProductionFactory TEXT, Unit TEXT,
    OutPrice DOUBLE);

CREATE TABLE MdcChsPriceTag (ID TEXT, Type TEXT, Name TEXT, Standards TEXT, ProductionArea TEXT, Unit TEXT, OutPrice DOUBLE);

CREATE TABLE OutMdcStorage (BarCode TEXT, OutPrice DOUBLE, SellCount INTEGER);

CREATE TABLE OutMdcChsStorage (ChsMdcID TEXT, OutPrice DOUBLE, SellCount INTEGER);

CREATE TABLE InterPlan (BarCode TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, LicenseTitle TEXT, Standards TEXT,
    ProductionFactoryCode TEXT, SupplyFactoryCode TEXT, DrugFormCode TEXT, Worker TEXT, Price DOUBLE, [Count] INTEGER, InDate DATETIME);

CREATE TABLE InterChsPlan (ChsMdcID TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, Standards TEXT, ProductionAreaCode TEXT,
    SupplyFactoryCode TEXT, Worker TEXT, Price DOUBLE, [Count] DOUBLE, InDate DATETIME);

CREATE TABLE SupplyMdc (ID TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, LicenseTitle TEXT, Standards TEXT, ProductionFactoryCode TEXT,
    SupplyFactoryCode TEXT, DrugFormCode TEXT, Price DOUBLE, LoginDate DATETIME);

CREATE TABLE SupplyMdcChs (ID TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, Standards TEXT, ProductionAreaCode TEXT, SupplyFactoryCode TEXT,
    Price DOUBLE, LoginDate DATETIME);

CREATE TABLE InStorage (BarCode TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, LicenseTitle TEXT, Standards TEXT,
    BatchNumber TEXT, ProductionFactoryCode TEXT, InStorageID TEXT, SupplyFactoryCode TEXT, Worker TEXT, DrugFormCode TEXT, Location TEXT,
    Price DOUBLE, [Count] INTEGER, ProductionDate DATETIME, EffectiveDate DATETIME, InDate DATETIME);

CREATE TABLE InStorageHistory (BarCode TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, LicenseTitle TEXT, Standards TEXT,
    BatchNumber TEXT, ProductionFactoryCode TEXT, InStorageID TEXT, SupplyFactoryCode TEXT, Worker TEXT, DrugFormCode TEXT, Location TEXT,
    Price DOUBLE, [Count] INTEGER, ProductionDate DATETIME, EffectiveDate DATETIME, InDate DATETIME, InStorageDate DATETIME);

CREATE TABLE InChsStorage (ChsMdcID TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, Standards TEXT, ProductionAreaCode TEXT,
    SupplyFactoryCode TEXT, InStorageID TEXT, Worker TEXT, BatchNumber TEXT, ProductionFactoryCode TEXT, Location TEXT, Price DOUBLE,
    [Count] DOUBLE, InDate DATETIME, ProductionDate DATETIME, EffectiveDate DATETIME);

CREATE TABLE InChsStorageHistory (ChsMdcID TEXT, TypeCode TEXT, Name TEXT, ChsCode TEXT, UnitCode TEXT, Standards TEXT,
    ProductionAreaCode TEXT, SupplyFactoryCode TEXT, InStorageID TEXT, Worker TEXT, BatchNumber TEXT, ProductionFactoryCode TEXT,
    Location TEXT, Price DOUBLE, [Count] DOUBLE, InDate DATETIME, ProductionDate DATETIME, EffectiveDate DATETIME, InStorageDate DATETIME);

CREATE TABLE MdcInVouchers (ID TEXT, SupplyFactoryCode TEXT, VoucherNo TEXT, InWorker TEXT, InStorageTypeCode TEXT, [Memo] TEXT,
    VoucherDate DATETIME, IsIn YESNO);

CREATE TABLE MdcChsInVouchers (ID TEXT, SupplyFactoryCode TEXT, VoucherNo TEXT, InWorker TEXT, InStorageTypeCode TEXT, [Memo] TEXT,
    VoucherDate DATETIME, IsIn YESNO);

CREATE TABLE MdcMaintenance (ID TEXT, BarCode TEXT, InStorageDate DATETIME, MaintenanceCount INTEGER, MaintenancePerson TEXT,
    MaintenanceDate DATETIME, MaintenanceInfo TEXT, [Memo] TEXT);

CREATE TABLE MdcChsMaintenance (ID TEXT, ChsMdcID TEXT, InStorageDate DATETIME, MaintenanceCount INTEGER, MaintenancePerson TEXT,
    MaintenanceDate DATETIME, MaintenanceInfo TEXT, [Memo] TEXT);

CREATE TABLE Consumption (ID TEXT, Cost DOUBLE, RealPay DOUBLE, PayDate DATETIME, Amount SMALLINT, Worker TEXT, IsPrescribe YESNO);

CREATE TABLE GuideRecord (ConsumptionID TEXT, Guider INTEGER);

CREATE TABLE ConsumptionPay (ConsumptionID TEXT, Pay DOUBLE, PayWay TEXT);

CREATE TABLE Retail (BarCode TEXT, [Count] INTEGER, UnitCode TEXT, InPrice DOUBLE, OutPrice DOUBLE, ConsumptionID TEXT, Discount DOUBLE,
    RetailDate DATETIME, InStorageDate DATETIME, PriceCode TEXT);

CREATE TABLE RetailChs (ChsMdcID TEXT, [Count] INTEGER, UnitCode TEXT, InPrice DOUBLE, OutPrice DOUBLE, ConsumptionID TEXT,
    Discount DOUBLE, RetailDate DATETIME, InStorageDate DATETIME, PriceCode TEXT);

CREATE TABLE ReturnedMedicine (ConsumptionID TEXT, BarCode TEXT, PayWay TEXT, RetailWorker TEXT, ReturnWorker TEXT, UnitCode TEXT,
    Reason TEXT, InPrice DOUBLE, OutPrice DOUBLE, [Count] INTEGER, Discount SMALLINT, RetailDate DATETIME, ReturnDate DATETIME);

CREATE TABLE RegisterPrescribe (ConsumptionID TEXT, Name TEXT, Sex YESNO, Age INTEGER, Telephone TEXT, Address TEXT, RegDate DATETIME,
    RegAddress TEXT, RegPartType TEXT, Doctor TEXT, Checker TEXT, Taker TEXT, Illness TEXT, [Memo] TEXT);

CREATE TABLE ItemFees (ID TEXT, Pay DOUBLE, PayDate DATETIME, Worker TEXT, PayWay TEXT, PatientName TEXT);

CREATE TABLE RetailFees (FeesID TEXT, ItemID TEXT, Price DOUBLE, [Count] DOUBLE, Discount DOUBLE, PayDate DATETIME);

CREATE TABLE MemberCard (ID TEXT, Name TEXT, Sex YESNO, Birthday DATETIME, IdentityCard TEXT, Telephone TEXT, Mobilephone TEXT,
    Address TEXT, IsEffective YESNO, Cash DOUBLE, Fraction DOUBLE, Discount SMALLINT, LoginDate DATETIME, StateChangeDate DATETIME,
    Remarks TEXT, Worker TEXT, CardState TEXT(1));

CREATE TABLE MemberFillCash (CardID TEXT, IdentityCard TEXT, Cash DOUBLE, Surplus DOUBLE, FillDate DATETIME, Worker TEXT);

CREATE TABLE MemberConsumption (CardID TEXT, IdentityCard TEXT, Fraction DOUBLE, ConsumptionID TEXT, Consumption DOUBLE);

CREATE TABLE OutContactShop (ConsumptionID TEXT, ContactShopCode TEXT);

CREATE TABLE MemberConsumptionReport (MdcType TEXT, ConsumptionID TEXT, ID TEXT, RetailDate DATETIME, Name TEXT,
    ProductionFactoryName TEXT, Unit TEXT, OutPrice DOUBLE, Discount DOUBLE, [Count] DOUBLE);

CREATE TABLE WorkOverReport (MdcType TEXT, MdcID TEXT, [Count] DOUBLE, Discont DOUBLE, OutPrice DOUBLE, Name TEXT, Worker TEXT,
    Amount SMALLINT, PayWayName TEXT, Standards TEXT, Unit TEXT, ProductionFactory TEXT);
