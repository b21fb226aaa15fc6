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

CREATE TABLE T_SMSPurchases (
    Purchase_ID INT AUTO_INCREMENT PRIMARY KEY,
    Profile_ID INT NOT NULL,
    SMS_Count INT NOT NULL,
    Purchase_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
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
