-- RALLETRO / WELMEVEXDAL schema (MariaDB). Loaded into a fresh database by the tests and the example.

CREATE TABLE T_Users (
    User_ID INT AUTO_INCREMENT PRIMARY KEY,
    Username VARCHAR(255) NOT NULL,
    Password VARCHAR(255),
    Firstname VARCHAR(100),
    Lastname VARCHAR(100),
    User_email VARCHAR(255),
    Mobile_Number VARCHAR(50),
    User_address1 VARCHAR(255),
    user_city VARCHAR(100),
    user_state VARCHAR(100),
    user_zipcode VARCHAR(20),
    user_country VARCHAR(100),
    Role_ID INT,
    Parent_UserID INT,
    Vertical VARCHAR(50),
    Optout_Flag TINYINT(1) NOT NULL DEFAULT 0,
    Auto_Email TINYINT(1) NOT NULL DEFAULT 1,
    IsTraining TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Profiles (
    Profile_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    Parent_ProfileID INT,
    Profile_name VARCHAR(255),
    Profile_displayname VARCHAR(255),
    Profile_ContactName VARCHAR(255),
    Profile_ContactEmail VARCHAR(255),
    Profile_StreetAddress1 VARCHAR(255),
    Profile_StreetAddress2 VARCHAR(255),
    Profile_City VARCHAR(100),
    Profile_State VARCHAR(100),
    Profile_Zipcode VARCHAR(20),
    Profile_County VARCHAR(100),
    Mobile_Number VARCHAR(50),
    Profile_Ext VARCHAR(20),
    Profile_Fax VARCHAR(50),
    Alternate_Phone VARCHAR(50),
    Profile_WebSite1 VARCHAR(255),
    Profile_WebSite2 VARCHAR(255),
    Profile_BusinessHours TEXT,
    Profile_BusinessDays VARCHAR(255),
    Business_Keywords TEXT,
    Profile_Description TEXT,
    No_Of_Emp VARCHAR(50),
    Business_duration VARCHAR(50),
    Profile_Mission TEXT,
    Profile_CoreValues TEXT,
    Profile_Aboutus TEXT,
    Profile_Entity VARCHAR(100),
    Local_memberships TEXT,
    Template_Name VARCHAR(100),
    Vertical VARCHAR(50),
    SubscriptionType_ID INT,
    App_Name VARCHAR(100),
    Profile_logo_path VARCHAR(255),
    latitude1 DECIMAL(10,6),
    longitude1 DECIMAL(10,6),
    Contact_Public_Flag TINYINT(1) NOT NULL DEFAULT 1,
    Time_ZoneId VARCHAR(100),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Modified_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_SMS (
    SMS_ID INT AUTO_INCREMENT PRIMARY KEY,
    Message TEXT,
    User_ID INT,
    Profile_ID INT NOT NULL,
    Mobile_Numbers TEXT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_SMSNotifications (
    SMSNotification_ID INT AUTO_INCREMENT PRIMARY KEY,
    Message TEXT,
    Contact_ID INT,
    ContactGroup_ID INT,
    Push_ID INT,
    Sent_Date DATETIME,
    Profile_ID INT,
    Sent_Flag INT
);

CREATE TABLE T_ContactGroups (
    ContactGroup_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    GroupName VARCHAR(255),
    Group_Type VARCHAR(50) NOT NULL DEFAULT 'customgroup',
    IsPrivateModule TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Contacts (
    Contact_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    ContactGroup_ID INT,
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    Email VARCHAR(255),
    Mobile_Number VARCHAR(50),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Schedules (
    Schedule_ID INT AUTO_INCREMENT PRIMARY KEY,
    Privacy VARCHAR(50),
    Subject VARCHAR(255),
    User_ID INT NOT NULL,
    Profile_ID INT NOT NULL,
    Start_Date DATE NOT NULL,
    End_Date DATE NOT NULL,
    Start_Time TIME NOT NULL,
    End_Time TIME NOT NULL,
    Message TEXT,
    Business_Accept TINYINT(1) NOT NULL DEFAULT 0,
    Consumer_Accept TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Schedule_Location VARCHAR(255),
    Modified_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_BusinessCalendar (
    Calendar_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT,
    Day_Value VARCHAR(20) NOT NULL,
    Start_Time TIME,
    End_Time TIME,
    Break_Start_Time TIME,
    Break_End_Time TIME,
    Business24Hours TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Appointments_Per_Slot INT NOT NULL DEFAULT 1,
    Slot_Duration INT NOT NULL DEFAULT 30,
    Modified_By INT
);

CREATE TABLE T_ezSmartSiteWizard (
    User_ID INT PRIMARY KEY,
    Wizard_Mode INT,
    Wizard_Option INT,
    Modified_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ezSmartSiteTemplates (
    Template_ID INT AUTO_INCREMENT PRIMARY KEY,
    Master_ID INT NOT NULL DEFAULT 0,
    Template_Name VARCHAR(100) NOT NULL,
    Template_Image VARCHAR(255),
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_HelpMenu (
    Help_ID INT AUTO_INCREMENT PRIMARY KEY,
    HelpMaster_ID INT NOT NULL DEFAULT 0,
    Help_Name VARCHAR(255) NOT NULL,
    Help_Content TEXT,
    Video_File VARCHAR(255),
    IsLiteVersion TINYINT(1) NOT NULL DEFAULT 0,
    Vertical_Name VARCHAR(100),
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_Glossary (
    Glossary_ID INT AUTO_INCREMENT PRIMARY KEY,
    GlossaryMaster_ID INT NOT NULL DEFAULT 0,
    Glossary_Name VARCHAR(255) NOT NULL,
    Glossary_Content TEXT,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_SalesCodeConfig (
    Config_ID INT AUTO_INCREMENT PRIMARY KEY,
    Sales_Code VARCHAR(50) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_SocialMediaAccounts (
    SocialMedia_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT,
    User_ID INT NOT NULL,
    Created_User_ID INT,
    Media_Type VARCHAR(20) NOT NULL,
    Profile_Name VARCHAR(255),
    FbProfileID VARCHAR(100),
    FbUserAccessToken TEXT,
    FbAppAccessToken TEXT,
    TwitterAccessToken TEXT,
    TwitterPin VARCHAR(255),
    Twitter_UserName VARCHAR(255),
    IsAutoShare TINYINT(1) NOT NULL DEFAULT 0,
    IsDefault TINYINT(1) NOT NULL DEFAULT 0,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_FacebookPages (
    PageId VARCHAR(100) PRIMARY KEY,
    PageName VARCHAR(255),
    FbProfileID VARCHAR(100),
    PageAccessToken TEXT,
    PageDefault TINYINT(1) NOT NULL DEFAULT 0,
    Profile_ID INT
);

CREATE TABLE T_AutoShareDetails (
    AutoShare_ID INT AUTO_INCREMENT PRIMARY KEY,
    Content_Type VARCHAR(50),
    Content_ID INT,
    Content_Title VARCHAR(255),
    Send_Status INT,
    Send_Date DATETIME,
    Media_Type VARCHAR(20),
    User_ID INT,
    Created_User_ID INT,
    Sent_Flag INT NOT NULL DEFAULT 0
);

CREATE TABLE T_ErrorLog (
    ErrorLog_ID INT AUTO_INCREMENT PRIMARY KEY,
    Error_Type VARCHAR(20),
    Message TEXT,
    Stack_Trace TEXT,
    Inner_Exception TEXT,
    Data TEXT,
    Page_Name VARCHAR(255),
    Method_Name VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Verticals (
    Vertical_ID INT AUTO_INCREMENT PRIMARY KEY,
    Vertical_Name VARCHAR(50) NOT NULL,
    Domain_Name VARCHAR(100) NOT NULL,
    Country VARCHAR(50) NOT NULL DEFAULT 'United States',
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_VerticalConfigs (
    Config_ID INT AUTO_INCREMENT PRIMARY KEY,
    Vertical_ID INT NOT NULL,
    Config_Type VARCHAR(50) NOT NULL,
    Name VARCHAR(100) NOT NULL,
    Value TEXT
);

CREATE TABLE T_SiteConfig (
    Config_Name VARCHAR(100) PRIMARY KEY,
    Config_Value TEXT
);

CREATE TABLE T_States (
    State_ID INT AUTO_INCREMENT PRIMARY KEY,
    state_code VARCHAR(5) NOT NULL,
    State_Name VARCHAR(100) NOT NULL,
    Country VARCHAR(50) NOT NULL
);

CREATE TABLE T_ZipCodes (
    Zipcode VARCHAR(20) NOT NULL,
    City VARCHAR(100) NOT NULL,
    state_code VARCHAR(5) NOT NULL,
    Country VARCHAR(50) NOT NULL,
    Latitude DECIMAL(10,6),
    Longitude DECIMAL(10,6)
);

CREATE TABLE T_ReferAFriend (
    Refer_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT,
    Referrer_FirstName VARCHAR(100),
    Referrer_LastName VARCHAR(100),
    Friend_FirstName VARCHAR(100),
    Friend_LastName VARCHAR(100),
    Friend_Email VARCHAR(255),
    Message TEXT,
    Contact_Flag TINYINT(1) NOT NULL DEFAULT 0,
    Temp_ProfileID INT,
    Created_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_UnsubscribedEmails (
    Email VARCHAR(255) PRIMARY KEY,
    OptOut_Flag VARCHAR(10) NOT NULL,
    Modified_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Commissions (
    Commission_ID INT AUTO_INCREMENT PRIMARY KEY,
    Commission_Name VARCHAR(100) NOT NULL,
    Percentage INT NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_SalesPersons (
    SalePerson_ID INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100),
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    Email VARCHAR(255),
    Phone VARCHAR(50),
    Effected_Date DATETIME,
    Comments TEXT,
    Commission_ID INT,
    Manager_ID INT,
    Percentage INT,
    Verticals VARCHAR(255),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Orders (
    Order_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT,
    Profile_ID INT,
    Inquiry_ID INT,
    PurchaseOrder_No VARCHAR(50),
    SalesPersonID INT,
    Subscription_Period INT,
    Total_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Discount_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Billable_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    PaidAmount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Card_Number VARCHAR(255),
    Card_ExpMonth INT,
    Card_ExpYear INT,
    Card_CVV VARCHAR(10),
    Card_Type VARCHAR(50),
    Check_Number VARCHAR(50)
);

CREATE TABLE T_OrderDetails (
    OrderDetails_ID INT AUTO_INCREMENT PRIMARY KEY,
    Order_ID INT NOT NULL,
    Item_Type INT,
    Item_Name VARCHAR(255),
    Quantity INT NOT NULL DEFAULT 1,
    Total_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    OrderBillable_Amt DECIMAL(12,2) NOT NULL DEFAULT 0,
    ParentOrderDetailsID INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_SalesReports (
    SalesReport_ID INT AUTO_INCREMENT PRIMARY KEY,
    Order_ID INT NOT NULL,
    Total_Amount DECIMAL(12,2),
    Purchase_Amount DECIMAL(12,2),
    SalePerson_ID INT NOT NULL,
    Commission_Amount DECIMAL(12,2),
    User_ID INT,
    Transaction_Date DATETIME,
    Percentage INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Inquiries (
    Inquiry_ID INT AUTO_INCREMENT PRIMARY KEY,
    Agency_Name VARCHAR(255),
    Email VARCHAR(255),
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    Phone VARCHAR(50),
    Inquiry_Date VARCHAR(50),
    Remarks TEXT,
    Title VARCHAR(100),
    How_I_Know VARCHAR(255),
    Vertical VARCHAR(50),
    Country VARCHAR(50),
    Address1 VARCHAR(255),
    Address2 VARCHAR(255),
    City VARCHAR(100),
    State VARCHAR(100),
    Zipcode VARCHAR(20),
    Website_URL VARCHAR(255),
    Promo_Code VARCHAR(50),
    Sales_Code VARCHAR(50),
    SalesPerson_ID INT,
    Parent_ProfileID INT,
    AffiliateInv_ID INT,
    IsLiteVersion TINYINT(1) NOT NULL DEFAULT 0,
    Status VARCHAR(50) NOT NULL DEFAULT 'New',
    Facebook_Link VARCHAR(255),
    Twitter_Link VARCHAR(255),
    Logo VARCHAR(255),
    IsOptionalDone TINYINT(1) NOT NULL DEFAULT 0,
    User_ID INT,
    Profile_ID INT,
    Order_ID INT,
    Subscription_Period INT,
    Branded VARCHAR(50),
    IsUpgrade TINYINT(1) NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Created_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Subscription_Package VARCHAR(100)
);

CREATE TABLE T_InquiryNotes (
    Note_ID INT AUTO_INCREMENT PRIMARY KEY,
    Inquiry_ID INT NOT NULL,
    Note_Text TEXT,
    Added_By VARCHAR(100),
    Note_Flag TINYINT(1) NOT NULL DEFAULT 0,
    Next_Action_Date DATETIME,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Promocodes (
    Promocode_ID INT AUTO_INCREMENT PRIMARY KEY,
    Promocode_Name VARCHAR(50) NOT NULL,
    Domain_Name VARCHAR(100),
    IsSingle TINYINT(1) NOT NULL DEFAULT 0,
    Allowed_Count INT NOT NULL DEFAULT 0,
    Used_Count INT NOT NULL DEFAULT 0,
    IsAutoGenerated TINYINT(1) NOT NULL DEFAULT 0,
    Product_ID INT,
    Product_Price DECIMAL(12,2),
    Product_Amt_Charged DECIMAL(12,2),
    Setup_Fee DECIMAL(12,2),
    Setup_Fee_Charged DECIMAL(12,2),
    IsLifeTime TINYINT(1) NOT NULL DEFAULT 0,
    Expiry_Date DATETIME,
    Description TEXT,
    Duration INT,
    IsProduct TINYINT(1) NOT NULL DEFAULT 0,
    IsDollarAmount TINYINT(1) NOT NULL DEFAULT 0,
    IsArchive TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Initial_First VARCHAR(50),
    Initial_Last VARCHAR(50),
    Valid_For INT
);

CREATE TABLE T_Products (
    Product_ID INT AUTO_INCREMENT PRIMARY KEY,
    Domain_Name VARCHAR(100) NOT NULL,
    Product_Name VARCHAR(255) NOT NULL,
    Price DECIMAL(12,2) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_ProfileSubscriptionTypes (
    SubscriptionType_ID INT PRIMARY KEY,
    Subscription_Name VARCHAR(100) NOT NULL
);

CREATE TABLE T_GroupTypes (
    GroupType_ID INT AUTO_INCREMENT PRIMARY KEY,
    GroupType_Name VARCHAR(100) NOT NULL
);

CREATE TABLE T_UserPermissions (
    Permission_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    Associate_ID INT NOT NULL,
    ModuleName VARCHAR(100) NOT NULL,
    Settings INT NOT NULL DEFAULT 0,
    IsTipsAdmin TINYINT(1) NOT NULL DEFAULT 0,
    Created_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_UserModulePermissions (
    ModulePermission_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    UserModule_ID INT,
    Associate_ID INT NOT NULL,
    Page_Title VARCHAR(100) NOT NULL,
    IsAuthor TINYINT(1) NOT NULL DEFAULT 0,
    IsPublisher TINYINT(1) NOT NULL DEFAULT 0,
    IsReviewer TINYINT(1) NOT NULL DEFAULT 0,
    IsDeleter TINYINT(1) NOT NULL DEFAULT 0,
    Modified_By INT,
    Modified_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_InvitationCodes (
    InvCode_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Invitation_Code VARCHAR(20) NOT NULL UNIQUE,
    IsPaid TINYINT(1) NOT NULL DEFAULT 0,
    IsUsed TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_AffiliateInvitations (
    AffiliateInv_ID INT AUTO_INCREMENT PRIMARY KEY,
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    Email VARCHAR(255) NOT NULL,
    Profile_ID INT NOT NULL,
    User_ID INT,
    InvCode_ID INT,
    Status VARCHAR(20) NOT NULL DEFAULT 'Invited',
    Cancelled_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_DataFeeds (
    Feed_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Feeds_Type VARCHAR(50) NOT NULL,
    UserModule_ID INT NOT NULL DEFAULT 0,
    Feed_Title VARCHAR(255),
    Feed_Url VARCHAR(500),
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_AudioTipsManager (
    Audio_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT,
    Audio_Name VARCHAR(255),
    Audio_File VARCHAR(255),
    IsDefault TINYINT(1) NOT NULL DEFAULT 0,
    DefaultAudio_ID INT,
    Audio_Type VARCHAR(50),
    Vertical_Domain VARCHAR(100),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_AppPinCodes (
    App_Name VARCHAR(100) PRIMARY KEY,
    Pin_Code VARCHAR(20) NOT NULL,
    Modified_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_CustomModuleTemplates (
    Module_ID INT AUTO_INCREMENT PRIMARY KEY,
    Domain_Name VARCHAR(100) NOT NULL,
    Module_Name VARCHAR(255) NOT NULL,
    IsTemplate TINYINT(1) NOT NULL DEFAULT 1,
    Template_Html TEXT
);

CREATE TABLE T_CustomModuleAppIcons (
    Icon_ID INT AUTO_INCREMENT PRIMARY KEY,
    Module_ID INT NOT NULL DEFAULT 0,
    Domain_Name VARCHAR(100) NOT NULL,
    IsPrivate TINYINT(1) NOT NULL DEFAULT 0,
    Icon_Path VARCHAR(255) NOT NULL
);

CREATE TABLE T_UserCustomModules (
    UserModule_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Module_ID INT,
    App_Icon VARCHAR(255),
    TabName VARCHAR(255),
    ButtonType VARCHAR(50),
    Purchase_Type VARCHAR(50),
    Access_Type VARCHAR(50),
    Manage_Url VARCHAR(255),
    IsHasChilds TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    IsVisible TINYINT(1) NOT NULL DEFAULT 1,
    Order_No INT NOT NULL DEFAULT 0,
    OrderDetails_ID INT,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modify_Date DATETIME,
    Expired_Date DATETIME
);

CREATE TABLE T_CustomModuleItems (
    Custom_ID INT AUTO_INCREMENT PRIMARY KEY,
    UserModule_ID INT NOT NULL,
    Module_ID INT,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Created_User INT,
    Item_Title VARCHAR(255),
    Item_Html MEDIUMTEXT,
    Item_Xml MEDIUMTEXT,
    Printer_Html MEDIUMTEXT,
    Custom_Xml MEDIUMTEXT,
    List_Description TEXT,
    Category VARCHAR(100),
    IsArchive TINYINT(1) NOT NULL DEFAULT 0,
    IsCall TINYINT(1) NOT NULL DEFAULT 0,
    IsPhotoCapture TINYINT(1) NOT NULL DEFAULT 0,
    IsContactUs TINYINT(1) NOT NULL DEFAULT 0,
    Expiry_Date DATETIME,
    IsPublished TINYINT(1) NOT NULL DEFAULT 0,
    Publish_Date DATETIME,
    Published_By INT,
    Order_No INT NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Short_Url VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modified_Date DATETIME
);

CREATE TABLE T_Bulletins (
    Bulletin_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Created_User INT,
    Bulletin_Title VARCHAR(255),
    Bulletin_HTML MEDIUMTEXT,
    Bulletin_XML MEDIUMTEXT,
    Category VARCHAR(100),
    Template_ID INT,
    IsPublished TINYINT(1) NOT NULL DEFAULT 0,
    Publish_Date DATETIME,
    Expiry_Date DATETIME,
    IsArchive TINYINT(1) NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0,
    Short_Url VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modified_Date DATETIME
);

CREATE TABLE T_BusinessUpdates (
    UpdateId INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    UpdateTitle VARCHAR(255),
    UpdatedText MEDIUMTEXT,
    IsPublished TINYINT(1) NOT NULL DEFAULT 0,
    Publish_Date DATETIME,
    Expiry_Date DATETIME,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0,
    Short_Url VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Events (
    EventId INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    EventTitle VARCHAR(255),
    EventDesc MEDIUMTEXT,
    EventStartDate DATETIME,
    EventEndDate DATETIME,
    IsPublished TINYINT(1) NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Short_Url VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ScheduledEmails (
    Schedule_ID INT AUTO_INCREMENT PRIMARY KEY,
    Content_Type VARCHAR(50) NOT NULL,
    Content_ID INT NOT NULL,
    Sender_ProfileID INT,
    Sender_UserID INT,
    Subject VARCHAR(255),
    Receiver_EmailIDs MEDIUMTEXT,
    Group_IDs VARCHAR(255),
    Sending_Date DATETIME,
    Schedule_Date DATETIME,
    Sent_Flag INT NOT NULL DEFAULT 0,
    IsToday TINYINT(1) NOT NULL DEFAULT 0,
    Contactus_Checked TINYINT(1) NOT NULL DEFAULT 0,
    Store_Links_Checked TINYINT(1) NOT NULL DEFAULT 0,
    Share_Bulletin VARCHAR(50),
    Vertical_ID INT,
    IsCancelled TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ScheduleHistory (
    SchHis_ID INT AUTO_INCREMENT PRIMARY KEY,
    Schedule_ID INT NOT NULL,
    User_ID INT,
    Email VARCHAR(255) NOT NULL,
    Sent_Date DATETIME,
    IsOpened TINYINT(1) NOT NULL DEFAULT 0,
    Opened_Date DATETIME,
    IsBounced TINYINT(1) NOT NULL DEFAULT 0,
    IsUnsubscribed TINYINT(1) NOT NULL DEFAULT 0,
    Country_Code VARCHAR(10),
    Country_Name VARCHAR(100),
    City_Name VARCHAR(100)
);

-- [C-items] tables

-- [C-calls] tables

-- [C-common1] tables

-- [C-common2] tables

-- [D-bulletins] tables

-- [D-app] tables

-- [E-a] tables

-- [E-b] tables

-- [E-c] tables
CREATE TABLE T_SubscriptionRenewDates (
    RenewDate_ID INT AUTO_INCREMENT PRIMARY KEY,
    Subscription_Text VARCHAR(500),
    Renew_Date DATETIME NOT NULL,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_InquiryInvoices (
    Invoice_ID INT AUTO_INCREMENT PRIMARY KEY,
    Inquiry_ID INT NOT NULL,
    PurchaseOrder_No VARCHAR(50),
    Invoice_Email VARCHAR(255),
    Invoice_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Package VARCHAR(100),
    OneTimeSetup_Fee DECIMAL(12,2),
    Invoice_Discount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Custom_Notes TEXT,
    IsUpgrade TINYINT(1) NOT NULL DEFAULT 0,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_InvoiceSendHistory (
    History_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT,
    Renewal_Amount DECIMAL(12,2),
    Initial_Name VARCHAR(100),
    Remarks TEXT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_BusinessAccessCodes (
    AccessCode_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Access_Code VARCHAR(50) NOT NULL UNIQUE,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Webinars (
    SystemTip_ID INT AUTO_INCREMENT PRIMARY KEY,
    Webinar_Title VARCHAR(255) NOT NULL,
    Webinar_Date DATETIME,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_WebinarRegistrations (
    Registration_ID INT AUTO_INCREMENT PRIMARY KEY,
    SystemTip_ID INT NOT NULL,
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    Email VARCHAR(255) NOT NULL,
    Phone VARCHAR(50),
    Organization VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_BrandedAppOrders (
    BrandedApp_OrderId INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Order_ID INT,
    App_Name VARCHAR(100),
    App_Version VARCHAR(20),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_BrandedAppRequests (
    BrandedAppRequest_ID INT AUTO_INCREMENT PRIMARY KEY,
    BrandedApp_OrderId INT NOT NULL,
    Request_Details TEXT,
    Status VARCHAR(50) NOT NULL DEFAULT 'New',
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ActivityLogs (
    Activity_ID INT AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(255),
    Edit_HTML MEDIUMTEXT,
    Preview_HTML MEDIUMTEXT,
    Domain_Name VARCHAR(100),
    Profile_ID INT,
    Expiry_Date DATETIME,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modified_Date DATETIME
);

-- Reference rows: site templates, help menus and glossary that the wizard reads
INSERT INTO T_ezSmartSiteTemplates (Template_ID, Master_ID, Template_Name, Template_Image, Order_No) VALUES
    (1, 0, 'Classic', 'Templates/Classic.jpg', 1),
    (2, 1, 'ClassicBlue', 'Templates/ClassicBlue.jpg', 1),
    (3, 1, 'ClassicGreen', 'Templates/ClassicGreen.jpg', 2);

INSERT INTO T_HelpMenu (Help_ID, HelpMaster_ID, Help_Name, Help_Content, Video_File, IsLiteVersion, Vertical_Name, Order_No) VALUES
    (1, 0, 'Getting Started', NULL, NULL, 0, NULL, 1),
    (2, 1, 'Create a Bulletin', '<p>Choose a template and fill in the bulletin.</p>', NULL, 0, NULL, 1),
    (3, 0, 'Lite Getting Started', NULL, NULL, 1, NULL, 1);

INSERT INTO T_Glossary (Glossary_ID, GlossaryMaster_ID, Glossary_Name, Glossary_Content, Order_No) VALUES
    (1, 0, 'A', NULL, 1),
    (2, 1, 'App Button', '<p>A button on the home screen of the app.</p>', 1);

-- Reference rows: verticals, subscription types, group types, places, and the custom module catalogue
INSERT INTO T_Verticals (Vertical_ID, Vertical_Name, Domain_Name, Country) VALUES
    (1, 'USPDhub', 'uspdhub.com', 'United States'),
    (2, 'Twovie', 'twovie.com', 'United States'),
    (3, 'InSchoolHub', 'inschoolhub.com', 'Australia');

INSERT INTO T_ProfileSubscriptionTypes (SubscriptionType_ID, Subscription_Name) VALUES
    (101, 'Premium'), (102, 'Basic'), (103, 'Custom');

INSERT INTO T_GroupTypes (GroupType_ID, GroupType_Name) VALUES
    (1, 'Police Department'), (2, 'School'), (3, 'Business');

INSERT INTO T_States (state_code, State_Name, Country) VALUES
    ('IL', 'Illinois', 'United States'),
    ('CA', 'California', 'United States'),
    ('NSW', 'New South Wales', 'Australia');

INSERT INTO T_ZipCodes (Zipcode, City, state_code, Country, Latitude, Longitude) VALUES
    ('62701', 'Springfield', 'IL', 'United States', 39.801055, -89.643604),
    ('62702', 'Springfield', 'IL', 'United States', 39.823240, -89.641700),
    ('60601', 'Chicago', 'IL', 'United States', 41.885847, -87.618123),
    ('94103', 'San Francisco', 'CA', 'United States', 37.772605, -122.410930);

INSERT INTO T_CustomModuleTemplates (Module_ID, Domain_Name, Module_Name, IsTemplate) VALUES
    (1, 'uspdhub.com', 'Most Wanted', 1),
    (2, 'uspdhub.com', 'Blank Module', 0);

INSERT INTO T_CustomModuleAppIcons (Module_ID, Domain_Name, IsPrivate, Icon_Path) VALUES
    (0, 'uspdhub.com', 0, 'AppIcons/default.png'),
    (1, 'uspdhub.com', 0, 'AppIcons/wanted.png'),
    (1, 'uspdhub.com', 1, 'AppIcons/wanted-private.png');

-- [C-items] reference rows

-- [C-calls] reference rows

-- [C-common1] reference rows

-- [C-common2] reference rows

-- [D-bulletins] reference rows

-- [D-app] reference rows

-- [E-a] reference rows

-- [E-b] reference rows

-- [E-c] reference rows
