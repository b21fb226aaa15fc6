/*
 * Holds MySQL data access for many separate features: scheduled newsletter emails, the address
 * book, verticals and their domains, call alerts, open tracking and logs, short URLs and social
 * auto-share, help videos, display settings, profile and call-module images, custom modules and
 * OTP logs. Most methods build one statement and pass it to DataAccess with an anonymous object
 * whose property names match the @ placeholders, then convert the scalar or DataTable that comes
 * back. No state is shared between calls apart from constants and the ContentTables map, which
 * ContentSelect and UpdateShortenURl both read. Deletes here only flag rows (IsActive=0 or
 * IsDeleted=1), and most reads skip flagged rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WELMEVEXDAL
{
    public static class CommonDAL
    {
        #region Newsletters and scheduled counts
        public static void ArchiveSelectedNewsletter(int id, bool archiveFlag, string module, int userID)
        {
            // The row must match the id, the module's content type and the sending user, so an id
            // belonging to another sender or module changes nothing.
            DataAccess.ExecuteNonQuery("UPDATE T_ScheduledEmails SET IsArchive=@archiveFlag WHERE Schedule_ID=@id AND Content_Type=@module AND Sender_UserID=@userID",
                new { id, archiveFlag, module, userID });
        }

        public static string GetScheduledCount(int detailID, int flag)
        {
            // The content type comes from BulletinDAL, so only bulletin schedules are counted.
            // Cancelled and archived rows are excluded. The count is returned as text through
            // Convert.ToString.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ScheduledEmails WHERE Content_Type=@contentType AND Content_ID=@detailID AND Sent_Flag=@flag AND IsCancelled=0 AND IsArchive=0",
                new { contentType = BulletinDAL.BulletinContentType, detailID, flag }));
        }

        public static void RemainingScheduledEmailsCount(int userID, int profileID, int totalEmails, out int remainingEmailCount)
        {
            // Recipients are counted as commas plus one per row, so "a@x,b@y,c@z" gives 2 + 1 = 3.
            // Only rows sent in the current calendar month count, from the 1st up to the 1st of
            // next month. With no rows, IFNULL makes the result totalEmails. Nothing clamps the
            // subtraction, so it goes negative when more recipients were scheduled than
            // totalEmails.
            remainingEmailCount = Convert.ToInt32(DataAccess.ExecuteScalar("SELECT @totalEmails - IFNULL(SUM(LENGTH(Receiver_EmailIDs) - LENGTH(REPLACE(Receiver_EmailIDs, ',', '')) + 1), 0)"
                + " FROM T_ScheduledEmails WHERE Sender_UserID=@userID AND Sender_ProfileID=@profileID AND IsCancelled=0 AND IFNULL(Receiver_EmailIDs, '')<>''"
                + " AND Sending_Date>=DATE_FORMAT(CURDATE(), '%Y-%m-01') AND Sending_Date<DATE_FORMAT(CURDATE(), '%Y-%m-01') + INTERVAL 1 MONTH",
                new { userID, profileID, totalEmails }));
        }
        #endregion

        #region Address book
        /// <summary>
        /// This is the shared column list for contact reads. Callers append their own WHERE clause.
        /// </summary>
        private const string EmailContactSelect = "SELECT Contact_ID, User_ID, ContactGroup_ID, FirstName, LastName, Email, Address, Mobile_Number, Description, Sch_ID, Email_Type, Created_Date FROM T_Contacts";

        public static DataTable GetcontactgroupnameforEmailID(string emailID, int userID)
        {
            // DISTINCT collapses repeats when several active contacts with this email sit in the
            // same group. Inactive contacts and groups are ignored.
            return DataAccess.GetDataTable("SELECT DISTINCT g.ContactGroup_ID, g.GroupName FROM T_Contacts c JOIN T_ContactGroupAssignments a ON a.Contact_ID=c.Contact_ID JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID"
                + " WHERE c.Email=@emailID AND c.User_ID=@userID AND c.IsActive=1 AND g.IsActive=1 ORDER BY g.GroupName", new { emailID, userID });
        }

        public static void AddandUpdateEmaiContacts(string firstname, string lastname, string email, string address, string phone,
            string description, int userid, int schID, string emailType, int contactID)
        {
            // The same parameter object feeds both statements. The insert simply leaves contactID
            // unused.
            var values = new { firstname, lastname, email, address, phone, description, userid, schID, emailType, contactID };
            // A contactID of 0 means a new contact. Any other value is treated as an existing row
            // to update.
            if (contactID == 0)
            {
                DataAccess.ExecuteNonQuery("INSERT INTO T_Contacts (User_ID, FirstName, LastName, Email, Address, Mobile_Number, Description, Sch_ID, Email_Type)"
                    + " VALUES (@userid, @firstname, @lastname, @email, @address, @phone, @description, @schID, @emailType)", values);
                return;
            }
            // The User_ID condition limits the update to a contact owned by userid; a contactID
            // owned by another user matches nothing.
            DataAccess.ExecuteNonQuery("UPDATE T_Contacts SET FirstName=@firstname, LastName=@lastname, Email=@email, Address=@address, Mobile_Number=@phone, Description=@description,"
                + " Sch_ID=@schID, Email_Type=@emailType WHERE Contact_ID=@contactID AND User_ID=@userid", values);
        }

        public static DataTable SelectEmailContact(int userID, int contactID)
        {
            return DataAccess.GetDataTable(EmailContactSelect + " WHERE User_ID=@userID AND Contact_ID=@contactID AND IsActive=1", new { userID, contactID });
        }

        public static int DeleteEmailContact(int contactID)
        {
            // This soft-deletes by clearing IsActive. Because of the IsActive=1 condition, a
            // repeated call or an unknown id matches no row, and the method returns whatever
            // ExecuteNonQuery reports for that.
            return DataAccess.ExecuteNonQuery("UPDATE T_Contacts SET IsActive=0 WHERE Contact_ID=@contactID AND IsActive=1", new { contactID });
        }

        public static DataTable GetEmailContacts(bool flag, int userID)
        {
            // When flag is false every active contact is returned. When flag is true, contacts
            // with a null or empty Email are left out.
            return DataAccess.GetDataTable(EmailContactSelect + " WHERE User_ID=@userID AND IsActive=1 AND (@flag=0 OR IFNULL(Email, '')<>'') ORDER BY FirstName, LastName",
                new { flag, userID });
        }
        #endregion

        #region Verticals and domains
        public static DataTable GetBulletinCategoriesByVertical(int profileID, bool? contentModule)
        {
            // Categories are tied to the profile through its Vertical name. A null contentModule
            // makes the IsContentModule filter pass every row.
            return DataAccess.GetDataTable("SELECT c.Category_ID, c.Category_Name, c.IsContentModule FROM T_BulletinCategories c JOIN T_Profiles p ON p.Vertical=c.Vertical_Name"
                + " WHERE p.Profile_ID=@profileID AND (@contentModule IS NULL OR c.IsContentModule=@contentModule) ORDER BY c.Order_No, c.Category_Name", new { profileID, contentModule });
        }

        public static DataTable GetDomainDetails(string verticalDomain)
        {
            // The argument is matched against both Domain_Name and Vertical_Name, so one call can
            // return more than one vertical row.
            return DataAccess.GetDataTable("SELECT Vertical_ID, Vertical_Name, Domain_Name, Country, IsActive FROM T_Verticals WHERE Domain_Name=@verticalDomain OR Vertical_Name=@verticalDomain",
                new { verticalDomain });
        }

        public static DataTable GetVerticalConfigsByType(string domainName, string configType)
        {
            // The same domain-or-vertical match is used here. Config rows come back in Config_ID
            // order, as Name/Value pairs.
            return DataAccess.GetDataTable("SELECT c.Name, c.Value FROM T_VerticalConfigs c JOIN T_Verticals v ON v.Vertical_ID=c.Vertical_ID"
                + " WHERE (v.Domain_Name=@domainName OR v.Vertical_Name=@domainName) AND c.Config_Type=@configType ORDER BY c.Config_ID", new { domainName, configType });
        }

        public static string GetCustomFormHeader(int userID)
        {
            // The user's vertical picks the header, and the lowest Header_ID wins.
            // Convert.ToString turns a null or DBNull result into an empty string.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT h.Header_Html FROM T_CustomFormHeaders h JOIN T_Users u ON u.Vertical=h.Vertical_Name WHERE u.User_ID=@userID ORDER BY h.Header_ID LIMIT 1",
                new { userID }));
        }

        public static string GetVerticalDomain(string vertical)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical ORDER BY Vertical_ID LIMIT 1", new { vertical }));
        }

        public static string GetDomainNameByCountry(int userID)
        {
            // `v.Country=u.user_country` is 1 for a match and 0 otherwise. Sorting it DESC puts
            // the user's country first, and any other domain of the same vertical is the fallback,
            // lowest Vertical_ID first.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT v.Domain_Name FROM T_Verticals v JOIN T_Users u ON u.Vertical=v.Vertical_Name AND u.User_ID=@userID"
                + " ORDER BY v.Country=u.user_country DESC, v.Vertical_ID LIMIT 1", new { userID }));
        }

        public static string GetDomainNameByCountryVertical(string vertical, string country)
        {
            // The ordering works the same way as GetDomainNameByCountry, but the vertical and
            // country are given directly instead of being read from a user.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical ORDER BY Country=@country DESC, Vertical_ID LIMIT 1", new { vertical, country }));
        }

        public static DataTable GetCountries()
        {
            return DataAccess.GetDataTable("SELECT Country_ID, Country_Name, Country_Code FROM T_Countries ORDER BY Country_Name");
        }
        #endregion

        #region Call alerts, tracking and logs
        /// <summary>
        /// Public and private alert reads share this query. The LEFT JOIN keeps alerts whose module
        /// row is missing, and their TabName comes back null. Newest alerts come first.
        /// </summary>
        private const string CallAlertSelect = "SELECT a.Alert_ID, a.Profile_ID, a.UserModule_ID, m.TabName, a.Item_Title, a.Message, a.Sender_Name, a.Sender_Email, a.Mobile_Number,"
            + " a.Latitude, a.Longitude, a.Created_Date FROM T_CallAlerts a LEFT JOIN T_UserCustomModules m ON m.UserModule_ID=a.UserModule_ID"
            + " WHERE a.Profile_ID=@profileID AND a.IsPublic=@isPublic ORDER BY a.Created_Date DESC, a.Alert_ID DESC";

        public static DataTable GetPublicCallAlerts(int profileID)
        {
            return DataAccess.GetDataTable(CallAlertSelect, new { profileID, isPublic = true });
        }

        public static DataTable GetPrivateCallAlerts(int profileID)
        {
            return DataAccess.GetDataTable(CallAlertSelect, new { profileID, isPublic = false });
        }

        public static void UpdateUserTracking(int schHisID, string emailType, string countryCode, string countryName, string cityName,
            string regionCode, string regionName, string zipCode, string latitude, string longitude, string ipAddress, string browser)
        {
            // IFNULL keeps the time of the first open when the same send is opened again. The
            // location and browser fields are overwritten with the latest open each time.
            DataAccess.ExecuteNonQuery("UPDATE T_ScheduleHistory SET IsOpened=1, Opened_Date=IFNULL(Opened_Date, NOW()), Country_Code=@countryCode, Country_Name=@countryName, City_Name=@cityName,"
                + " Region_Code=@regionCode, Region_Name=@regionName, Zip_Code=@zipCode, Latitude=@latitude, Longitude=@longitude, IP_Address=@ipAddress, Browser=@browser WHERE SchHis_ID=@schHisID",
                new { schHisID, countryCode, countryName, cityName, regionCode, regionName, zipCode, latitude, longitude, ipAddress, browser });
        }

        public static void InsertUserActivityLog(string pDescription, string pNavigationLink, int pUserID, int pProfileID, DateTime pCreatedDate, int pCreatedBy)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_UserActivityLog (Description, Navigation_Link, User_ID, Profile_ID, Created_Date, Created_By) VALUES (@pDescription, @pNavigationLink, @pUserID, @pProfileID, @pCreatedDate, @pCreatedBy)",
                new { pDescription, pNavigationLink, pUserID, pProfileID, pCreatedDate, pCreatedBy });
        }

        public static void InsertErrorLog(string pErrorType, string pMessage, string pStrackTrace, string pInnerException, string pData, string pPageName, string pMethodName)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ErrorLog (Error_Type, Message, Stack_Trace, Inner_Exception, Data, Page_Name, Method_Name) VALUES (@pErrorType, @pMessage, @pStrackTrace, @pInnerException, @pData, @pPageName, @pMethodName)",
                new { pErrorType, pMessage, pStrackTrace, pInnerException, pData, pPageName, pMethodName });
        }
        #endregion

        #region Short URLs and auto-share
        /// <summary>
        /// Each content type key maps to its table, id column and title column, in that order. Keys
        /// are compared ignoring case, so "bulletins" finds the same entry as "BULLETINS".
        /// </summary>
        private static readonly Dictionary<string, string[]> ContentTables = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "BULLETINS", new[] { "T_Bulletins", "Bulletin_ID", "Bulletin_Title" } },
            { "UPDATES", new[] { "T_BusinessUpdates", "UpdateId", "UpdateTitle" } },
            { "EVENTS", new[] { "T_Events", "EventId", "EventTitle" } },
            { "CUSTOMMODULE", new[] { "T_CustomModuleItems", "Custom_ID", "Item_Title" } }
        };

        /// <summary>
        /// Builds one UNION ALL query that gives every content table the same columns. Callers can
        /// then filter and sort all types together on alias c.
        /// </summary>
        private static string ContentSelect()
        {
            var selects = new List<string>();
            foreach (var content in ContentTables)
            {
                // For UPDATES this branch becomes "SELECT UpdateId AS ID, 'UPDATES' AS Type,
                // Profile_ID, UpdateTitle AS Title, Short_Url, IsPublished, Created_Date FROM
                // T_BusinessUpdates WHERE IsDeleted=0". Deleted rows never reach the outer query.
                selects.Add("SELECT " + content.Value[1] + " AS ID, '" + content.Key + "' AS Type, Profile_ID, " + content.Value[2] + " AS Title, Short_Url, IsPublished, Created_Date FROM " + content.Value[0] + " WHERE IsDeleted=0");
            }
            return "SELECT * FROM (" + string.Join(" UNION ALL ", selects) + ") c";
        }

        public static DataTable GetContentItems()
        {
            // Returns content items that still lack a short URL, oldest first. Once
            // UpdateShortenURl fills Short_Url, an item no longer appears here.
            return DataAccess.GetDataTable(ContentSelect() + " WHERE IFNULL(Short_Url, '')='' ORDER BY Created_Date, ID");
        }

        public static void UpdateShortenURl(int insertedID, string shortenUrl, string type)
        {
            // "PublicCallAddOns" is matched case-sensitively and maps to the call index table. Any
            // other type must be a ContentTables key; an unknown one throws KeyNotFoundException
            // before any SQL runs.
            string[] t = type == "PublicCallAddOns" ? new[] { "T_CallIndexItems", "Custom_ID" } : ContentTables[type];
            // The table and column names come from the fixed map above, and the values go in as
            // parameters.
            DataAccess.ExecuteNonQuery("UPDATE " + t[0] + " SET Short_Url=@shortenUrl WHERE " + t[1] + "=@insertedID", new { insertedID, shortenUrl });
        }

        public static DateTime GetScheduleDateInPST(int profileID, DateTime dateScheduled)
        {
            // The scheduled time is shifted by the PST offset minus the profile's zone offset,
            // applied as minutes. For offsets of -480 and -300 the shift is -180, so 10:00 becomes
            // 07:00. A profile without a zone falls back to the PST offset, which gives no shift.
            return Convert.ToDateTime(DataAccess.ExecuteScalar("SELECT @dateScheduled + INTERVAL (pst.UTC_Offset - IFNULL((SELECT z.UTC_Offset FROM T_Profiles p JOIN T_TimeZones z ON z.Time_ZoneId=p.Time_ZoneId"
                + " WHERE p.Profile_ID=@profileID), pst.UTC_Offset)) MINUTE FROM T_TimeZones pst WHERE pst.Time_ZoneId='Pacific Standard Time'", new { profileID, dateScheduled }));
        }

        public static DataTable CheckAutoShareRecordExists(string contentType, int contentId, string contentTitle)
        {
            // Returns the matching auto-share rows, empty if none exist. An existing record must
            // match content type, id and title exactly.
            return DataAccess.GetDataTable("SELECT AutoShare_ID, Content_Type, Content_ID, Content_Title, Send_Status, Send_Date, Media_Type, User_ID, Sent_Flag FROM T_AutoShareDetails"
                + " WHERE Content_Type=@contentType AND Content_ID=@contentId AND Content_Title=@contentTitle", new { contentType, contentId, contentTitle });
        }

        public static DataTable GetSocialShareDetails(int UserId, string MediaType)
        {
            // Returns unsent rows only (Sent_Flag=0) for this user and media, earliest Send_Date
            // first.
            return DataAccess.GetDataTable("SELECT AutoShare_ID, Content_Type, Content_ID, Content_Title, Send_Status, Send_Date, Media_Type, User_ID, Sent_Flag FROM T_AutoShareDetails"
                + " WHERE User_ID=@UserId AND Media_Type=@MediaType AND Sent_Flag=0 ORDER BY Send_Date, AutoShare_ID", new { UserId, MediaType });
        }

        public static void UpdateSocialShareStatus(int UserID, int StatusFlag, string MediaType, int ContentID, int SentFlag)
        {
            // Content_Type is not in the filter. Every row for this user, media and ContentID is
            // updated, whatever its type.
            DataAccess.ExecuteNonQuery("UPDATE T_AutoShareDetails SET Send_Status=@StatusFlag, Sent_Flag=@SentFlag WHERE User_ID=@UserID AND Media_Type=@MediaType AND Content_ID=@ContentID",
                new { UserID, StatusFlag, MediaType, ContentID, SentFlag });
        }
        #endregion

        #region Help videos
        public static string GetPlayerVideoById(int videoId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Video_File FROM T_HelpVideos WHERE Video_ID=@videoId", new { videoId }));
        }

        public static List<string> GetHelpSearchDetails(string helpName, bool isLiteVersion)
        {
            var names = new List<string>();
            // This is a prefix match on the help name. An empty helpName matches every entry of
            // the given lite flag, and % or _ inside helpName act as LIKE wildcards.
            foreach (DataRow row in DataAccess.GetDataTable("SELECT Help_Name FROM T_HelpMenu WHERE Help_Name LIKE CONCAT(@helpName, '%') AND IsLiteVersion=@isLiteVersion ORDER BY Help_Name",
                new { helpName, isLiteVersion }).Rows)
            {
                names.Add(Convert.ToString(row["Help_Name"]));
            }
            return names;
        }

        public static string GetHelpNameByID(int helpId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Help_Name FROM T_HelpMenu WHERE Help_ID=@helpId", new { helpId }));
        }

        public static DataTable GetAppDefaultDataForWeb(int profileId, bool isAll, string searchTypes)
        {
            // With isAll false, Type must appear in the comma list once spaces are removed, so
            // "BULLETINS, EVENTS" becomes "BULLETINS,EVENTS". Only published items of the profile
            // are returned, newest first.
            return DataAccess.GetDataTable(ContentSelect() + " WHERE Profile_ID=@profileId AND IsPublished=1 AND (@isAll=1 OR FIND_IN_SET(Type, REPLACE(@searchTypes, ' ', '')))"
                + " ORDER BY Created_Date DESC, ID DESC", new { profileId, isAll, searchTypes });
        }

        public static DataTable GetAllVideos(string searchVideo, string domainName, int start, int end, string isLiteVersion)
        {
            // Views counts logged rows in T_HelpVideoViews. TotalCount is the size of the whole
            // filtered set, repeated on every row so the caller can page.
            return DataAccess.GetDataTable("SELECT * FROM (SELECT v.Video_ID, v.Video_Title, v.Video_Description, v.Video_File, v.Video_Type, v.IsLiteVersion,"
                + " (SELECT COUNT(*) FROM T_HelpVideoViews w WHERE w.Video_ID=v.Video_ID) AS Views, ROW_NUMBER() OVER (ORDER BY v.Order_No, v.Video_ID) AS RowNumber, COUNT(*) OVER () AS TotalCount"
                + " FROM T_HelpVideos v WHERE v.Domain_Name=@domainName AND v.IsLiteVersion=@isLite AND v.Video_Title LIKE CONCAT('%', @searchVideo, '%')) t"
                + " WHERE RowNumber BETWEEN @start AND @end ORDER BY RowNumber", new { searchVideo, domainName, start, end, isLite = Convert.ToBoolean(isLiteVersion) });
        }

        public static void InsertHelpVideoViews(int videoId, int profileId)
        {
            // Each call adds one row, and each row counts as one view in GetAllVideos.
            DataAccess.ExecuteNonQuery("INSERT INTO T_HelpVideoViews (Video_ID, Profile_ID) VALUES (@videoId, @profileId)", new { videoId, profileId });
        }

        public static DataTable GetLiteVideosByType(string videoType, string domainName)
        {
            // Only lite videos are returned for the type and domain, in display order.
            return DataAccess.GetDataTable("SELECT Video_ID, Video_Title, Video_Description, Video_File, Video_Type FROM T_HelpVideos WHERE Video_Type=@videoType AND Domain_Name=@domainName AND IsLiteVersion=1"
                + " ORDER BY Order_No, Video_ID", new { videoType, domainName });
        }
        #endregion

        #region Display order
        public static void UpdateDisplayOrderType(int pProfileID, int pUserModuleID, int pDispalyOrderType, string pButtonType)
        {
            // The ON DUPLICATE KEY clause turns the insert into an update when it hits an existing
            // unique key. A repeat call therefore changes Display_Order_Type and Modified_Date
            // instead of adding a row.
            DataAccess.ExecuteNonQuery("INSERT INTO T_ModuleDisplaySettings (Profile_ID, UserModule_ID, Button_Type, Display_Order_Type) VALUES (@pProfileID, @pUserModuleID, @pButtonType, @pDispalyOrderType)"
                + " ON DUPLICATE KEY UPDATE Display_Order_Type=@pDispalyOrderType, Modified_Date=NOW()", new { pProfileID, pUserModuleID, pDispalyOrderType, pButtonType });
        }

        public static string GetTabNameByType(int userId, string tabType)
        {
            // Only active modules are searched. When several share the ButtonType, the lowest
            // UserModule_ID wins.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT TabName FROM T_UserCustomModules WHERE User_ID=@userId AND ButtonType=@tabType AND IsActive=1 ORDER BY UserModule_ID LIMIT 1",
                new { userId, tabType }));
        }
        #endregion

        #region Dashboard and call-module images
        /// <summary>
        /// Dashboard images and call-module images share this table. UserModule_ID 0 marks a
        /// profile's dashboard image.
        /// </summary>
        private const string ImageSelect = "SELECT Image_ID, Profile_ID, UserModule_ID, User_ID, Image_Path, Image_Name, Image_Dimension, Created_Date FROM T_ProfileImages";
        /// <summary>
        /// The column order here must match the VALUES lists and the INSERT…SELECT that append to
        /// it.
        /// </summary>
        private const string ImageInsert = "INSERT INTO T_ProfileImages (Profile_ID, UserModule_ID, User_ID, Image_Path, Image_Name, Image_Dimension, Created_User)";

        public static void AddProfileAccessTypes(string message, string messageType, int userId, int profileId, int createdUser)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ProfileAccessTypes (Profile_ID, User_ID, Message, Message_Type, Created_User) VALUES (@profileId, @userId, @message, @messageType, @createdUser)",
                new { message, messageType, userId, profileId, createdUser });
        }

        public static DataTable GetProfileAccessTypes(int profileId, string messagetype)
        {
            // Returns the profile's entries of one message type, newest first.
            return DataAccess.GetDataTable("SELECT AccessType_ID, Profile_ID, User_ID, Message, Message_Type, Created_User, Created_Date FROM T_ProfileAccessTypes"
                + " WHERE Profile_ID=@profileId AND Message_Type=@messagetype ORDER BY AccessType_ID DESC", new { profileId, messagetype });
        }

        public static bool CheckUserProfileImage(int profileId, string imgName)
        {
            // The duplicate-name check covers only non-deleted dashboard images of the profile. A
            // name freed by a soft delete can be reused.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ProfileImages WHERE Profile_ID=@profileId AND UserModule_ID=0 AND Image_Name=@imgName AND IsDeleted=0",
                new { profileId, imgName })) > 0;
        }

        public static void InsertUserProfileImage(int profileId, int userId, int createdUser, string imgPath, string imgName, string imgDimension)
        {
            // The literal 0 stores this row as a dashboard image rather than a call-module one.
            DataAccess.ExecuteNonQuery(ImageInsert + " VALUES (@profileId, 0, @userId, @imgPath, @imgName, @imgDimension, @createdUser)",
                new { profileId, userId, createdUser, imgPath, imgName, imgDimension });
        }

        public static DataTable GetUserProfileImages(int profileId, string searchImage)
        {
            // searchImage is wrapped in % on both sides, so an empty search lists every dashboard
            // image of the profile, newest first.
            return DataAccess.GetDataTable(ImageSelect + " WHERE Profile_ID=@profileId AND UserModule_ID=0 AND IsDeleted=0 AND Image_Name LIKE CONCAT('%', @searchImage, '%') ORDER BY Image_ID DESC",
                new { profileId, searchImage });
        }

        public static void DeleteUserProfileImage(int imageId, int modifiedUser)
        {
            // This soft-deletes by setting IsDeleted and recording who changed the row and when.
            // The image_id alone selects the row, so the same call also serves call-module images.
            DataAccess.ExecuteNonQuery("UPDATE T_ProfileImages SET IsDeleted=1, Modified_User=@modifiedUser, Modified_Date=NOW() WHERE Image_ID=@imageId", new { imageId, modifiedUser });
        }

        public static DataTable GetCallModuleProfileImages(int userModuleId, string searchImage)
        {
            // Only UserModule_ID is filtered here, not the profile.
            return DataAccess.GetDataTable(ImageSelect + " WHERE UserModule_ID=@userModuleId AND IsDeleted=0 AND Image_Name LIKE CONCAT('%', @searchImage, '%') ORDER BY Image_ID DESC",
                new { userModuleId, searchImage });
        }

        public static bool CheckCallModuleProfileImage(int usermoduleId, string imgName)
        {
            // The name must be unique among non-deleted images of the module.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ProfileImages WHERE UserModule_ID=@usermoduleId AND Image_Name=@imgName AND IsDeleted=0",
                new { usermoduleId, imgName })) > 0;
        }

        public static void InsertCallModuleProfileImage(int usermoduleId, int profileId, int userId, int createdUser,
            string imgPath, string imgName, string imgDimension)
        {
            DataAccess.ExecuteNonQuery(ImageInsert + " VALUES (@profileId, @usermoduleId, @userId, @imgPath, @imgName, @imgDimension, @createdUser)",
                new { usermoduleId, profileId, userId, createdUser, imgPath, imgName, imgDimension });
        }

        public static void DeleteCallModuleProfileImage(int imageId, int modifiedUser)
        {
            // Call-module images live in the same table, so the dashboard soft delete is reused.
            DeleteUserProfileImage(imageId, modifiedUser);
        }

        /// <summary>
        /// Gives a new call module the system images of its module type for the profile's vertical
        /// </summary>
        public static void AddCallModuleDefaultImages(int userModuleID, int profileId, int userID, int cUserID, string pModuleType)
        {
            // INSERT…SELECT copies one row per matching system image. The chain runs from the
            // profile to its vertical, then to the vertical's domain, then to that domain's images
            // for the module type. If nothing matches, nothing is inserted, and rows go in
            // Order_No order.
            DataAccess.ExecuteNonQuery(ImageInsert + " SELECT p.Profile_ID, @userModuleID, @userID, s.Image_Path, s.Image_Name, s.Image_Dimension, @cUserID"
                + " FROM T_SystemImages s JOIN T_Verticals v ON v.Domain_Name=s.Domain_Name JOIN T_Profiles p ON p.Vertical=v.Vertical_Name"
                + " WHERE p.Profile_ID=@profileId AND s.Module_Name=@pModuleType ORDER BY s.Order_No", new { userModuleID, profileId, userID, cUserID, pModuleType });
        }

        public static DataTable GetSystemImages(string ModuleName, string DomainName)
        {
            // Returns the system images for one module and domain, in display order. Only the
            // domain name is taken, with no vertical lookup.
            return DataAccess.GetDataTable("SELECT SystemImage_ID, Module_Name, Domain_Name, Image_Path, Image_Name, Image_Dimension FROM T_SystemImages"
                + " WHERE Module_Name=@ModuleName AND Domain_Name=@DomainName ORDER BY Order_No", new { ModuleName, DomainName });
        }
        #endregion

        #region Call-module defaults and custom modules
        public static DataTable GetCallModuleDefaultitems(string domainName, string pModuleType)
        {
            // Returns the default call items for a domain and module type, in Order_No order.
            return DataAccess.GetDataTable("SELECT DefaultItem_ID, CallTitle, ImagePath, MobileNumber, EmailSubject, EmailDescription, SMSSubject, SMSDescription, Description, PreviewHtml, Order_No"
                + " FROM T_CallModuleDefaultItems WHERE Domain_Name=@domainName AND Module_Type=@pModuleType ORDER BY Order_No", new { domainName, pModuleType });
        }

        public static int InsertUpdatePublicCallIndexData(int CustomID, int ProfileID, int UserID, string Title, string ImageUrls,
            string MobileNumber, bool IsAutoEmail, string Email_Description, string Email_GroupIDs, bool IsAutoTextMessage,
            string SMS_Description, string SMS_GroupIDs, bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive, int CreatedUser,
            int ModifyUser, int UserModuleID, bool IsDeleted, bool IsPublish, bool IsPublic, string Email_Subject, string SMS_Subject, string Description,
            string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsAnonymous, bool IsUploadImage)
        {
            // This forwards every argument to AddOnDAL and passes 0 for the two trailing
            // parameters of that overload.
            return AddOnDAL.InsertUpdatePublicCallIndexData(CustomID, ProfileID, UserID, Title, ImageUrls, MobileNumber, IsAutoEmail, Email_Description, Email_GroupIDs, IsAutoTextMessage,
                SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation, IsActive, CreatedUser, ModifyUser, UserModuleID, IsDeleted, IsPublish, IsPublic, Email_Subject, SMS_Subject,
                Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage, IsAnonymous, IsUploadImage, 0, 0);
        }

        public static int InsertUserCustomModules(int ProfileID, int UserID, int createdUser, int module,
            string appIcon, string tabName, bool isActive, DateTime createdDate, DateTime modifyDate, DateTime expiredDate,
            string pButtonType, string purchaseType, string manageUrl, bool isHasChilds, string pAccessType, int pOrderDetailsID)
        {
            // LAST_INSERT_ID() runs in the same command right after the insert, so the scalar
            // returned is the new UserModule_ID.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, Created_User, Module_ID, App_Icon, TabName, IsActive, Created_Date, Modify_Date, Expired_Date,"
                + " ButtonType, Purchase_Type, Manage_Url, IsHasChilds, Access_Type, OrderDetails_ID) VALUES (@ProfileID, @UserID, @createdUser, @module, @appIcon, @tabName, @isActive, @createdDate, @modifyDate,"
                + " @expiredDate, @pButtonType, @purchaseType, @manageUrl, @isHasChilds, @pAccessType, @pOrderDetailsID); SELECT LAST_INSERT_ID();",
                new { ProfileID, UserID, createdUser, module, appIcon, tabName, isActive, createdDate, modifyDate, expiredDate, pButtonType, purchaseType, manageUrl, isHasChilds, pAccessType, pOrderDetailsID }));
        }

        public static DataTable GetAllAppMessagesCountForDashboard(int pUserID, int pProfileID)
        {
            // The comparison IsRead=0 yields 1 or 0, so SUM counts unread messages. The inner join
            // drops modules that have no messages.
            return DataAccess.GetDataTable("SELECT m.UserModule_ID, m.TabName, m.ButtonType, COUNT(*) AS Total_Count, SUM(a.IsRead=0) AS Unread_Count FROM T_AppMessages a"
                + " JOIN T_UserCustomModules m ON m.UserModule_ID=a.UserModule_ID WHERE m.User_ID=@pUserID AND m.Profile_ID=@pProfileID"
                + " GROUP BY m.UserModule_ID, m.TabName, m.ButtonType ORDER BY m.Order_No, m.UserModule_ID", new { pUserID, pProfileID });
        }

        public static void UpdatePrivateQRConnectCreditsReduceUsage(int ProfileID, int usageReduceQuantity)
        {
            // The quantity is added to the used credits, so 5 used plus 2 gives 7. No upper bound
            // is checked.
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET PrivateQRConnect_UsedCredits=PrivateQRConnect_UsedCredits+@usageReduceQuantity WHERE Profile_ID=@ProfileID", new { ProfileID, usageReduceQuantity });
        }
        #endregion

        #region OTP logs
        public static void Insert_OTP_Logs(string content, int profileID, int userID, string otpCode, string toMobileNumber, string deviceID, string status, string methodName)
        {
            // Writes one log row per call with the code and destination passed in, and nothing is
            // read back.
            DataAccess.ExecuteNonQuery("INSERT INTO T_OTPLogs (Content, Profile_ID, User_ID, OTP_Code, Mobile_Number, Device_ID, Status, Method_Name)"
                + " VALUES (@content, @profileID, @userID, @otpCode, @toMobileNumber, @deviceID, @status, @methodName)",
                new { content, profileID, userID, otpCode, toMobileNumber, deviceID, status, methodName });
        }
        #endregion
    }
}
