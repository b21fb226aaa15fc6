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
    User_address2 VARCHAR(255),
    Password_Question1 VARCHAR(255),
    Password_Answer1 VARCHAR(255),
    Password_Question2 VARCHAR(255),
    Password_Answer2 VARCHAR(255),
    Status VARCHAR(20),
    IsFree TINYINT(1) NOT NULL DEFAULT 0,
    IsArchived TINYINT(1) NOT NULL DEFAULT 0,
    Last_Login DATETIME,
    IsWebsite TINYINT(1) NOT NULL DEFAULT 0,
    IsFlyers TINYINT(1) NOT NULL DEFAULT 0,
    IsUpdate TINYINT(1) NOT NULL DEFAULT 0,
    IsCoupon TINYINT(1) NOT NULL DEFAULT 0,
    IsEventCalendar TINYINT(1) NOT NULL DEFAULT 0,
    IsAppointmentCalendar TINYINT(1) NOT NULL DEFAULT 0,
    IsSocialmedia TINYINT(1) NOT NULL DEFAULT 0,
    IsCustomDomain TINYINT(1) NOT NULL DEFAULT 0,
    Total_Emails INT NOT NULL DEFAULT 0,
    Selected_Emails_Count INT NOT NULL DEFAULT 0,
    Tools_Total_Price DECIMAL(12,2),
    Tools_Discount DECIMAL(12,2),
    Tools_Modified_By VARCHAR(100),
    Tools_Modified_Date DATETIME,
    Role_ID INT,
    Parent_UserID INT,
    Refer_By INT,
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
    Country_Code VARCHAR(10),
    Mobile_Number VARCHAR(50),
    Profile_Ext VARCHAR(20),
    Profile_Fax VARCHAR(50),
    Alternate_Phone VARCHAR(50),
    Profile_WebSite1 VARCHAR(255),
    Profile_WebSite2 VARCHAR(255),
    Facebook_Link VARCHAR(255),
    Facebook_Fanpage VARCHAR(255),
    LinkedIn_Link VARCHAR(255),
    Twitter_Link VARCHAR(255),
    Profile_BusinessHours TEXT,
    Profile_BusinessDays VARCHAR(255),
    Business_Keywords TEXT,
    Profile_Description TEXT,
    No_Of_Emp VARCHAR(50),
    Business_duration VARCHAR(50),
    Year_Established TINYINT(1) NOT NULL DEFAULT 0,
    No_of_Employees TINYINT(1) NOT NULL DEFAULT 0,
    PrimaryImage_Flag TINYINT(1) NOT NULL DEFAULT 0,
    Profile_Mission TEXT,
    Profile_CoreValues TEXT,
    Profile_Aboutus TEXT,
    Profile_Entity VARCHAR(100),
    Local_memberships TEXT,
    Template_Name VARCHAR(100),
    Profile_Categories VARCHAR(255),
    BusinessType_ID INT,
    IsEzSmartSite TINYINT(1) NOT NULL DEFAULT 0,
    Vertical VARCHAR(50),
    SubscriptionType_ID INT,
    Package_Number INT,
    Industry_ID INT,
    BCode VARCHAR(50),
    App_Name VARCHAR(100),
    PrivateQRConnect_UsedCredits INT NOT NULL DEFAULT 0,
    Profile_logo_path VARCHAR(255),
    IsShortLogo TINYINT(1) NOT NULL DEFAULT 1,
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
    UserModule_ID INT,
    Profile_ID INT,
    Group_Description TEXT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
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
    UserModule_ID INT,
    Profile_ID INT,
    Company_Name VARCHAR(255),
    Address VARCHAR(255),
    City VARCHAR(100),
    State VARCHAR(100),
    Zipcode VARCHAR(20),
    Landline VARCHAR(50),
    Fax_Number VARCHAR(50),
    Position VARCHAR(100),
    Organization VARCHAR(255),
    IsAllowedToSendInvitation TINYINT(1) NOT NULL DEFAULT 0,
    IsEmail_SMS_Unsubscribe TINYINT(1) NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
    Modified_Date DATETIME,
    Description TEXT,
    Sch_ID INT,
    Email_Type VARCHAR(50),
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
    LTManager_ID INT,
    LTManager_Commission INT,
    ChannelPartner_ID INT,
    ChannelPartner_Commission INT,
    ChannelManager_ID INT,
    ChannelManager_Commission INT,
    ChannelAffiliate_ID INT,
    ChannelAffiliate_Commission INT,
    Agreement_Date DATETIME,
    AgreementExpiry_Date DATETIME,
    Notes TEXT,
    Created_User INT,
    Created_By_Name VARCHAR(100),
    Approved_By VARCHAR(100),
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
    SubscriptionType_ID INT,
    Subscription_Package VARCHAR(100),
    Subscription_EndDate DATETIME,
    Total_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Discount_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    OneTimeSetup_Fee DECIMAL(12,2),
    Billable_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    PaidAmount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Billing_FirstName VARCHAR(100),
    Billing_LastName VARCHAR(100),
    Billing_Address1 VARCHAR(255),
    Billing_Address2 VARCHAR(255),
    Billing_City VARCHAR(100),
    Billing_State VARCHAR(100),
    Billing_Zipcode VARCHAR(20),
    Billing_Country VARCHAR(100),
    Billing_Phone VARCHAR(50),
    Billing_Email VARCHAR(255),
    IsRecurring TINYINT(1) NOT NULL DEFAULT 0,
    Card_Number VARCHAR(255),
    Card_ExpMonth INT,
    Card_ExpYear INT,
    Card_CVV VARCHAR(10),
    Card_Type VARCHAR(50),
    Check_Number VARCHAR(50),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_OrderDetails (
    OrderDetails_ID INT AUTO_INCREMENT PRIMARY KEY,
    Order_ID INT NOT NULL,
    Item_Type INT,
    Item_Name VARCHAR(255),
    Email_Description VARCHAR(500),
    Quantity INT NOT NULL DEFAULT 1,
    Total_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
    Discount_Code VARCHAR(50),
    Discount_Amount DECIMAL(12,2) NOT NULL DEFAULT 0,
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
    Subscription_Name VARCHAR(100) NOT NULL,
    Subscription_Period VARCHAR(50),
    Subscription_Description TEXT,
    Subscription_Price DECIMAL(12,2),
    Subscription_Type VARCHAR(50),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Modified_By VARCHAR(100)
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
    DefaultButton_ID INT,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modified_User INT,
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
    Modified_User INT,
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
    Printer_Html MEDIUMTEXT,
    Custom_Xml MEDIUMTEXT,
    List_Description TEXT,
    Category VARCHAR(100),
    Template_ID INT,
    IsPhotoCapture TINYINT(1) NOT NULL DEFAULT 0,
    IsPrivate TINYINT(1) NOT NULL DEFAULT 0,
    IsPublic TINYINT(1) NOT NULL DEFAULT 0,
    IsPublished TINYINT(1) NOT NULL DEFAULT 0,
    Publish_Date DATETIME,
    Published_By INT,
    Expiry_Date DATETIME,
    IsArchive TINYINT(1) NOT NULL DEFAULT 0,
    IsCall TINYINT(1) NOT NULL DEFAULT 0,
    IsContactUs TINYINT(1) NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0,
    Short_Url VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modified_User INT,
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
    IsArchive TINYINT(1) NOT NULL DEFAULT 0,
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
    City_Name VARCHAR(100),
    Region_Code VARCHAR(10),
    Region_Name VARCHAR(100),
    Zip_Code VARCHAR(20),
    Latitude VARCHAR(20),
    Longitude VARCHAR(20),
    IP_Address VARCHAR(50),
    Browser VARCHAR(255)
);

CREATE TABLE T_DefaultAppButtons (
    DefaultButton_ID INT AUTO_INCREMENT PRIMARY KEY,
    Domain_Name VARCHAR(100) NOT NULL,
    Module_ID INT,
    TabName VARCHAR(255) NOT NULL,
    App_Icon VARCHAR(255),
    ButtonType VARCHAR(50) NOT NULL,
    Manage_Url VARCHAR(255),
    IsHasChilds TINYINT(1) NOT NULL DEFAULT 0,
    IsInitialAddOn TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_Forms (
    Form_ID INT AUTO_INCREMENT PRIMARY KEY,
    Domain_Name VARCHAR(100) NOT NULL,
    Form_Name VARCHAR(255) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_PurchasedForms (
    PurchasedForm_ID INT AUTO_INCREMENT PRIMARY KEY,
    Form_ID INT NOT NULL,
    UserModule_ID INT NOT NULL,
    Module_ID INT,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ContactGroupAssignments (
    Assign_ID INT AUTO_INCREMENT PRIMARY KEY,
    ContactGroup_ID INT NOT NULL,
    Contact_ID INT NOT NULL,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_CallIndexItems (
    Custom_ID INT AUTO_INCREMENT PRIMARY KEY,
    UserModule_ID INT NOT NULL,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Title VARCHAR(255),
    Image_Urls TEXT,
    Mobile_Number VARCHAR(50),
    IsAutoEmail TINYINT(1) NOT NULL DEFAULT 0,
    Email_Subject VARCHAR(255),
    Email_Description TEXT,
    Email_GroupIDs VARCHAR(255),
    IsAutoPushNotification TINYINT(1) NOT NULL DEFAULT 0,
    PushNotification_Subject VARCHAR(255),
    PushNotification_Description TEXT,
    PushNotification_GroupIDs VARCHAR(255),
    IsAutoTextMessage TINYINT(1) NOT NULL DEFAULT 0,
    SMS_Subject VARCHAR(255),
    SMS_Description TEXT,
    SMS_GroupIDs VARCHAR(255),
    IsGPSInformation TINYINT(1) NOT NULL DEFAULT 0,
    IsAllPhoneInformation TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    IsPublish TINYINT(1) NOT NULL DEFAULT 0,
    IsPublic TINYINT(1) NOT NULL DEFAULT 0,
    Description TEXT,
    Preview_Html MEDIUMTEXT,
    IsVisible TINYINT(1) NOT NULL DEFAULT 1,
    IsInitiatesPhoneCall TINYINT(1) NOT NULL DEFAULT 0,
    IsPredefinedMessage TINYINT(1) NOT NULL DEFAULT 0,
    IsUploadImage TINYINT(1) NOT NULL DEFAULT 0,
    IsAnonymous TINYINT(1) NOT NULL DEFAULT 0,
    AppUserAnonymousType INT NOT NULL DEFAULT 0,
    Category_ID INT NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0,
    Short_Url VARCHAR(255),
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modify_User INT,
    Modified_Date DATETIME
);

CREATE TABLE T_CallModuleDefaultItems (
    DefaultItem_ID INT AUTO_INCREMENT PRIMARY KEY,
    Domain_Name VARCHAR(100) NOT NULL,
    Module_Type VARCHAR(50) NOT NULL,
    CallTitle VARCHAR(255) NOT NULL,
    ImagePath VARCHAR(255),
    MobileNumber VARCHAR(50),
    EmailSubject VARCHAR(255),
    EmailDescription TEXT,
    SMSSubject VARCHAR(255),
    SMSDescription TEXT,
    Description TEXT,
    PreviewHtml MEDIUMTEXT,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_AppMessages (
    AppMessage_ID INT AUTO_INCREMENT PRIMARY KEY,
    UserModule_ID INT NOT NULL,
    Custom_ID INT,
    Profile_ID INT,
    User_ID INT,
    Message_Type INT NOT NULL DEFAULT 0,
    Subject VARCHAR(255),
    Message TEXT,
    Parent_ID INT NOT NULL DEFAULT 0,
    Status INT,
    Source_Type VARCHAR(50),
    Photo_Name VARCHAR(255),
    Latitude DOUBLE,
    Longitude DOUBLE,
    Address VARCHAR(500),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    IsRead TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Countries (
    Country_ID INT AUTO_INCREMENT PRIMARY KEY,
    Country_Name VARCHAR(100) NOT NULL,
    Country_Code VARCHAR(10) NOT NULL
);

CREATE TABLE T_TimeZones (
    Time_ZoneId VARCHAR(100) PRIMARY KEY,
    UTC_Offset INT NOT NULL
);

CREATE TABLE T_BulletinCategories (
    Category_ID INT AUTO_INCREMENT PRIMARY KEY,
    Vertical_Name VARCHAR(50) NOT NULL,
    Category_Name VARCHAR(100) NOT NULL,
    IsContentModule TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_CustomFormHeaders (
    Header_ID INT AUTO_INCREMENT PRIMARY KEY,
    Vertical_Name VARCHAR(50) NOT NULL,
    Header_Html TEXT
);

CREATE TABLE T_CallAlerts (
    Alert_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    UserModule_ID INT,
    IsPublic TINYINT(1) NOT NULL DEFAULT 1,
    Item_Title VARCHAR(255),
    Message TEXT,
    Sender_Name VARCHAR(255),
    Sender_Email VARCHAR(255),
    Mobile_Number VARCHAR(50),
    Latitude DECIMAL(10,6),
    Longitude DECIMAL(10,6),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_UserActivityLog (
    Activity_ID INT AUTO_INCREMENT PRIMARY KEY,
    Description TEXT,
    Navigation_Link VARCHAR(500),
    User_ID INT,
    Profile_ID INT,
    Created_Date DATETIME NOT NULL,
    Created_By INT
);

CREATE TABLE T_HelpVideos (
    Video_ID INT AUTO_INCREMENT PRIMARY KEY,
    Domain_Name VARCHAR(100) NOT NULL,
    Video_Title VARCHAR(255) NOT NULL,
    Video_Description TEXT,
    Video_File VARCHAR(255) NOT NULL,
    Video_Type VARCHAR(50),
    IsLiteVersion TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_HelpVideoViews (
    View_ID INT AUTO_INCREMENT PRIMARY KEY,
    Video_ID INT NOT NULL,
    Profile_ID INT NOT NULL,
    Viewed_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ModuleDisplaySettings (
    Profile_ID INT NOT NULL,
    UserModule_ID INT NOT NULL DEFAULT 0,
    Button_Type VARCHAR(50) NOT NULL,
    Display_Order_Type INT NOT NULL,
    Modified_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (Profile_ID, UserModule_ID, Button_Type)
);

CREATE TABLE T_ProfileAccessTypes (
    AccessType_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Message TEXT,
    Message_Type VARCHAR(50) NOT NULL,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ProfileImages (
    Image_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    UserModule_ID INT NOT NULL DEFAULT 0,
    User_ID INT NOT NULL,
    Image_Path VARCHAR(500) NOT NULL,
    Image_Name VARCHAR(255) NOT NULL,
    Image_Dimension VARCHAR(50),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Modified_User INT,
    Modified_Date DATETIME
);

CREATE TABLE T_SystemImages (
    SystemImage_ID INT AUTO_INCREMENT PRIMARY KEY,
    Module_Name VARCHAR(50) NOT NULL,
    Domain_Name VARCHAR(100) NOT NULL,
    Image_Path VARCHAR(500) NOT NULL,
    Image_Name VARCHAR(255) NOT NULL,
    Image_Dimension VARCHAR(50),
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_MobileAppSettings (
    User_ID INT PRIMARY KEY,
    M_SettingValue TEXT NOT NULL,
    Modified_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Surveys (
    Survey_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Survey_Name VARCHAR(255),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_SurveyQuestions (
    Question_ID INT AUTO_INCREMENT PRIMARY KEY,
    Survey_ID INT NOT NULL,
    Text TEXT NOT NULL,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_SurveyQuestionOptions (
    Option_ID INT AUTO_INCREMENT PRIMARY KEY,
    Question_ID INT NOT NULL,
    Answer_Option VARCHAR(500) NOT NULL,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_CalendarAddOnItems (
    CalendarEvent_ID INT AUTO_INCREMENT PRIMARY KEY,
    UserModule_ID INT NOT NULL,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    EventTitle VARCHAR(255),
    EventDesc MEDIUMTEXT,
    EventStartDate DATETIME,
    EventEndDate DATETIME,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_AppStoreDetails (
    AppStore_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    App_DisplayName VARCHAR(255),
    Store_Type VARCHAR(20),
    Store_Url VARCHAR(500),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_OTPLogs (
    OTPLog_ID INT AUTO_INCREMENT PRIMARY KEY,
    Content TEXT,
    Profile_ID INT,
    User_ID INT,
    OTP_Code VARCHAR(20),
    Mobile_Number VARCHAR(50),
    Device_ID VARCHAR(255),
    Status VARCHAR(50),
    Method_Name VARCHAR(100),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_BulletinTemplates (
    Template_ID INT AUTO_INCREMENT PRIMARY KEY,
    Category_ID INT NOT NULL,
    Template_Name VARCHAR(255) NOT NULL,
    Template_Image VARCHAR(255),
    Template_HTML MEDIUMTEXT,
    Template_XML MEDIUMTEXT,
    IsBlank TINYINT(1) NOT NULL DEFAULT 0,
    Order_No INT NOT NULL DEFAULT 0
);

CREATE TABLE T_FavoriteTemplates (
    Favorite_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    User_ID INT NOT NULL,
    Template_ID INT NOT NULL,
    Module_Type VARCHAR(50),
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_CrisisLogDownloads (
    Download_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    Start_Date DATETIME NOT NULL,
    End_Date DATETIME NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Regions (
    Region_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Region_Name VARCHAR(100) NOT NULL,
    Department_Type VARCHAR(50) NOT NULL
);

CREATE TABLE T_Officers (
    Officer_ID INT AUTO_INCREMENT PRIMARY KEY,
    Region_ID INT NOT NULL,
    Officer_Name VARCHAR(255) NOT NULL,
    Officer_Type VARCHAR(100) NOT NULL,
    Email VARCHAR(255),
    Mobile_Number VARCHAR(50)
);

CREATE TABLE T_ProfilePhotos (
    Profile_Photo_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Photo_Type INT NOT NULL DEFAULT 1,
    Photo_Num INT,
    Image_OrderNo INT NOT NULL DEFAULT 0,
    Photo_image_path VARCHAR(255) NOT NULL,
    Photo_Desc TEXT,
    Photo_Prime_Flag TINYINT(1) NOT NULL DEFAULT 0,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_WebLinks (
    WebLink_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Link_Title VARCHAR(255) NOT NULL,
    Link_Url VARCHAR(500) NOT NULL,
    Order_No INT NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_AppDevices (
    AppDevice_ID INT AUTO_INCREMENT PRIMARY KEY,
    Device_ID VARCHAR(255) NOT NULL,
    Profile_ID INT NOT NULL,
    Device_Type VARCHAR(50),
    Business_Name VARCHAR(255),
    Address VARCHAR(500),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UQ_AppDevice (Device_ID, Profile_ID)
);

CREATE TABLE T_PushNotifications (
    Push_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Message TEXT,
    Total_Devices INT NOT NULL DEFAULT 0,
    Sent_Devices INT NOT NULL DEFAULT 0,
    Device_IDs MEDIUMTEXT,
    Flag INT NOT NULL DEFAULT 0,
    Created_User INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_SilentPushMessages (
    SilentPush_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    Item_ID INT NOT NULL DEFAULT 0,
    Module_Name VARCHAR(100) NOT NULL,
    Message_Type VARCHAR(100) NOT NULL,
    IsSent TINYINT(1) NOT NULL DEFAULT 0,
    Created_Date DATETIME NOT NULL
);

CREATE TABLE T_LoginHistory (
    Login_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    Login_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_DeletedUsers (
    User_ID INT NOT NULL,
    Username VARCHAR(255),
    User_email VARCHAR(255),
    Deleted_By INT,
    IP_Address VARCHAR(50),
    Deleted_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_Industries (
    Industry_ID INT AUTO_INCREMENT PRIMARY KEY,
    Industry_name VARCHAR(255) NOT NULL,
    Industry_Category VARCHAR(255),
    Industry_Description TEXT,
    Industry_Keywords TEXT,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Modified_By VARCHAR(100),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_BusinessLinks (
    BLink_ID INT AUTO_INCREMENT PRIMARY KEY,
    BLink_Name VARCHAR(255) NOT NULL,
    BLink_Url VARCHAR(500),
    BLink_Description TEXT,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Modified_By VARCHAR(100),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_DiscountCodes (
    DiscountCode_ID INT AUTO_INCREMENT PRIMARY KEY,
    Discount_Code VARCHAR(50) NOT NULL,
    Discount_Percentage DECIMAL(5,2) NOT NULL,
    Description TEXT,
    Expiry_Date DATE,
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_AdSlots (
    Slot_ID INT AUTO_INCREMENT PRIMARY KEY,
    Page_Name VARCHAR(255) NOT NULL,
    Max_Slots INT NOT NULL DEFAULT 0,
    Available_Slots INT NOT NULL DEFAULT 0,
    Slot_Cost DECIMAL(12,2),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Modified_By VARCHAR(100),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_WordFilters (
    Word_ID INT AUTO_INCREMENT PRIMARY KEY,
    Word VARCHAR(100) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE T_BusinessTypes (
    BusinessType_ID INT AUTO_INCREMENT PRIMARY KEY,
    Business_Type VARCHAR(100) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_AlertTemplates (
    Template_ID INT AUTO_INCREMENT PRIMARY KEY,
    Alert_Group VARCHAR(100),
    Subject VARCHAR(255),
    Event_Name VARCHAR(255),
    Message TEXT,
    From_Date DATETIME NOT NULL,
    To_Date DATETIME NOT NULL,
    Dest_Type VARCHAR(50),
    Event_Winner TINYINT(1) NOT NULL DEFAULT 0,
    Filter VARCHAR(255),
    Modified_By INT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_CustomerDeskNotes (
    DeskNote_ID INT AUTO_INCREMENT PRIMARY KEY,
    User_ID INT NOT NULL,
    Notes TEXT,
    Admin_UserName VARCHAR(100),
    Notes_By VARCHAR(100),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ContactUs (
    ContactUs_ID INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(255),
    Email VARCHAR(255),
    Phone VARCHAR(50),
    Contact_Type VARCHAR(50),
    Subject VARCHAR(255),
    Comments TEXT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ReportExports (
    Export_ID INT AUTO_INCREMENT PRIMARY KEY,
    Report_Type VARCHAR(20) NOT NULL,
    SalePerson_ID INT,
    Start_Date DATETIME NOT NULL,
    End_Date DATETIME NOT NULL,
    Exported_By VARCHAR(100),
    Comments TEXT,
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE T_ChannelPartners (
    ChannelPartner_ID INT AUTO_INCREMENT PRIMARY KEY,
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    Company_Name VARCHAR(255),
    Address VARCHAR(255),
    City VARCHAR(100),
    State VARCHAR(100),
    ZipCode VARCHAR(20),
    Email VARCHAR(255),
    WebSite VARCHAR(255),
    Role_ID INT NOT NULL,
    Phone VARCHAR(50),
    Extension VARCHAR(20),
    Created_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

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

-- Reference rows: the app buttons and forms a new site of a domain starts with
INSERT INTO T_DefaultAppButtons (DefaultButton_ID, Domain_Name, Module_ID, TabName, App_Icon, ButtonType, Manage_Url, IsHasChilds, IsInitialAddOn, Order_No) VALUES
    (1, 'uspdhub.com', NULL, 'Bulletins', 'AppIcons/bulletins.png', 'Bulletins', 'ManageBulletins.aspx', 1, 0, 1),
    (2, 'uspdhub.com', 1, 'Most Wanted', 'AppIcons/wanted.png', 'AddOn', 'ManageAddOns.aspx', 1, 1, 2);

INSERT INTO T_Forms (Form_ID, Domain_Name, Form_Name) VALUES
    (1, 'uspdhub.com', 'Incident Report'),
    (2, 'uspdhub.com', 'Volunteer Sign-up');

-- Reference rows: the call items a new public call module of a domain starts with
INSERT INTO T_CallModuleDefaultItems (Domain_Name, Module_Type, CallTitle, ImagePath, MobileNumber, EmailSubject, EmailDescription, SMSSubject, SMSDescription, Description, PreviewHtml, Order_No) VALUES
    ('uspdhub.com', 'PublicCallAddOns', 'Report a Tip', 'tip.png', '5550100', 'New tip', 'A tip came in from the app.', 'New tip', 'A tip came in.',
     'Send a tip to the department.', '<img src="##ImagePathUrl##" /><a href="##Rootpath##">Report a Tip</a>', 1);

-- Reference rows: countries, time zones, bulletin categories, form headers and help videos
INSERT INTO T_Countries (Country_Name, Country_Code) VALUES ('Australia', '+61'), ('United States', '+1');

INSERT INTO T_TimeZones (Time_ZoneId, UTC_Offset) VALUES
    ('Hawaiian Standard Time', -600), ('Alaskan Standard Time', -540), ('Pacific Standard Time', -480),
    ('US Mountain Standard Time', -420), ('Mountain Standard Time', -420), ('Central Standard Time', -360),
    ('Eastern Standard Time', -300), ('India Standard Time', 330), ('AUS Eastern Standard Time', 600);

INSERT INTO T_BulletinCategories (Vertical_Name, Category_Name, IsContentModule, Order_No) VALUES
    ('USPDhub', 'Crime Alert', 0, 1),
    ('USPDhub', 'Community News', 0, 2),
    ('USPDhub', 'Most Wanted', 1, 3);

INSERT INTO T_CustomFormHeaders (Vertical_Name, Header_Html) VALUES
    ('USPDhub', '<div class="formheader">Request Form</div>');

INSERT INTO T_HelpVideos (Domain_Name, Video_Title, Video_Description, Video_File, Video_Type, IsLiteVersion, Order_No) VALUES
    ('uspdhub.com', 'Create a Bulletin', 'Choose a template and publish a bulletin.', 'HelpVideos/CreateBulletin.mp4', 'Bulletins', 0, 1),
    ('uspdhub.com', 'Schedule an E-mail', 'Send a bulletin to your contacts.', 'HelpVideos/ScheduleEmail.mp4', 'Bulletins', 0, 2),
    ('uspdhub.com', 'Lite: Your First Bulletin', 'A bulletin in the lite version.', 'HelpVideos/LiteBulletin.mp4', 'Bulletins', 1, 1);

-- Reference rows: the images the site offers per call module and domain, which a new public call module starts with
INSERT INTO T_SystemImages (Module_Name, Domain_Name, Image_Path, Image_Name, Image_Dimension, Order_No) VALUES
    ('PublicCallAddOns', 'uspdhub.com', 'Upload/DefaultPublicCallModules/uspdhub.com/ambulance.png', 'ambulance.png', '120x120', 1),
    ('PublicCallAddOns', 'twovie.com', 'Upload/DefaultPublicCallModules/twovie.com/help-desk.png', 'help-desk.png', '120x120', 1);

-- Reference rows: bulletin templates
INSERT INTO T_BulletinTemplates (Category_ID, Template_Name, Template_Image, Template_HTML, Template_XML, IsBlank, Order_No)
    SELECT c.Category_ID, t.Template_Name, t.Template_Image, t.Template_HTML, '<Bulletin/>', t.IsBlank, t.Order_No FROM T_BulletinCategories c JOIN (
        SELECT 'Crime Alert' AS Category_Name, 'Crime Alert' AS Template_Name, 'Templates/CrimeAlert.jpg' AS Template_Image, '<h1>Crime Alert</h1><p>#Details#</p>' AS Template_HTML, 0 AS IsBlank, 1 AS Order_No
        UNION ALL SELECT 'Community News', 'Blank', 'Templates/Blank.jpg', '<p></p>', 1, 1) t ON t.Category_Name=c.Category_Name
    WHERE c.Vertical_Name='USPDhub';

-- Reference rows: discount codes and filtered words
INSERT INTO T_DiscountCodes (DiscountCode_ID, Discount_Code, Discount_Percentage, Description, Expiry_Date) VALUES
    (1, 'SPRING10', 10.00, 'Spring sign-up offer', '2030-06-30'),
    (2, 'SCHOOL25', 25.00, 'Schools', NULL);

INSERT INTO T_WordFilters (Word_ID, Word) VALUES
    (1, 'spam'), (2, 'scam');

-- Reference rows: sales commissions
INSERT INTO T_Commissions (Commission_ID, Commission_Name, Percentage, IsActive) VALUES
    (1, 'Standard', 10, 1),
    (2, 'Retired plan', 5, 0);
