/*
 * Wraps each bulletin-related query as one SQL statement sent through DataAccess, with values
 * passed in an anonymous object whose property names match the @ placeholders. Shared string
 * constants hold the SELECT lists, joins and filters, so several methods differ only in the WHERE
 * tail they append. Bulletins are soft-deleted and archived through flags, and many list queries
 * repeat IsDeleted=0. Schedule queries reach bulletins through T_ScheduledEmails rows tagged with
 * the bulletin content type, and skip cancelled ones. Inserts get the new key by appending SELECT
 * LAST_INSERT_ID() to the same command.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BulletinDAL
    {
        /// <summary>
        /// Returns every column, including any not listed in BulletinSelect, and keeps soft-deleted
        /// rows.
        /// </summary>
        public static DataTable GetBulletinByID(int bulletinID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Bulletins WHERE Bulletin_ID=@bulletinID", new { bulletinID });
        }

        #region Bulletins, templates and campaigns
        /// <summary>
        /// Column list shared by the bulletin queries below. It ends at FROM with alias b, so
        /// callers append a WHERE clause that refers to b.
        /// </summary>
        private const string BulletinSelect = "SELECT b.Bulletin_ID, b.Profile_ID, b.User_ID, b.Created_User, b.Modified_User, b.Template_ID, b.Bulletin_Title, b.Bulletin_HTML, b.Bulletin_XML, b.Printer_Html,"
            + " b.Custom_Xml, b.List_Description, b.Category, b.IsArchive, b.IsCall, b.IsPhotoCapture, b.IsContactUs, b.IsPrivate, b.IsPublic, b.Expiry_Date, b.IsPublished, b.Publish_Date, b.Published_By,"
            + " b.Order_No, b.Short_Url, b.Created_Date, b.Modified_Date FROM T_Bulletins b";
        /// <summary>
        /// Maps a content type, matched ignoring case, to its table, key column and title column,
        /// in that order. RenameContent splices these names into the SQL text, so only these two
        /// entries can reach the statement.
        /// </summary>
        private static readonly Dictionary<string, string[]> ContentTitles = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Bulletins", new[] { "T_Bulletins", "Bulletin_ID", "Bulletin_Title" } },
            { "CustomModules", new[] { "T_CustomModuleItems", "Custom_ID", "Item_Title" } }
        };

        /// <summary>
        /// Content_Type value that marks a scheduled email as a bulletin. It is internal so other
        /// data classes can filter on it too.
        /// </summary>
        internal const string BulletinContentType = "BULLETINS";
        /// <summary>
        /// Joins each schedule to its bulletin, so a schedule whose Content_ID has no bulletin row
        /// drops out of every query built on this fragment.
        /// </summary>
        private const string Campaigns = " FROM T_ScheduledEmails s JOIN T_Bulletins b ON b.Bulletin_ID=s.Content_ID";
        /// <summary>
        /// Opens the WHERE clause, so it must follow Campaigns or another FROM/JOIN, and any
        /// further conditions start with AND. The content type is a literal fixed at compile time,
        /// and cancelled schedules are left out.
        /// </summary>
        private const string LiveCampaigns = " WHERE s.Content_Type='" + BulletinContentType + "' AND s.IsCancelled=0";
        /// <summary>
        /// Recipient history of one item's live schedules, with MailType and MailID choosing the
        /// content type and item. Callers add an AND filter and an ORDER BY.
        /// </summary>
        private const string RecipientSelect = "SELECT h.SchHis_ID, h.Schedule_ID, h.Email, h.Sent_Date, h.Opened_Date, h.Country_Name, h.City_Name, s.Subject, s.Sending_Date"
            + " FROM T_ScheduledEmails s JOIN T_ScheduleHistory h ON h.Schedule_ID=s.Schedule_ID WHERE s.Content_Type=@MailType AND s.IsCancelled=0 AND s.Content_ID=@MailID";

        /// <summary>
        /// Stops before FROM so that IsFavorite can be placed between the columns and TemplateFrom.
        /// </summary>
        private const string TemplateColumns = "SELECT t.Template_ID, t.Category_ID, c.Category_Name, t.Template_Name, t.Template_Image, t.Template_HTML, t.Template_XML, t.IsBlank";
        private const string TemplateFrom = " FROM T_BulletinTemplates t JOIN T_BulletinCategories c ON c.Category_ID=t.Category_ID";
        private const string TemplateSelect = TemplateColumns + TemplateFrom;
        private const string IsFavorite = ", EXISTS (SELECT 1 FROM T_FavoriteTemplates f WHERE f.Template_ID=t.Template_ID AND f.User_ID=@UserID) AS IsFavorite";
        /// <summary>
        /// Limits categories to the user's vertical and to those that are not content modules. It
        /// opens with a JOIN and ends inside WHERE, so it must follow a FROM that defines c, and
        /// later filters start with AND.
        /// </summary>
        private const string UserVertical = " JOIN T_Users u ON u.Vertical=c.Vertical_Name WHERE u.User_ID=@UserID AND c.IsContentModule=0";
        private const string UserCategories = "SELECT c.Category_ID, c.Category_Name, c.Order_No FROM T_BulletinCategories c" + UserVertical + " ORDER BY c.Order_No, c.Category_Name";
        /// <summary>
        /// Ends with the WHERE on f.User_ID, so users of this fragment append AND filters or a
        /// GROUP BY directly.
        /// </summary>
        private const string Favorites = " FROM T_FavoriteTemplates f JOIN T_BulletinTemplates t ON t.Template_ID=f.Template_ID JOIN T_BulletinCategories c ON c.Category_ID=t.Category_ID WHERE f.User_ID=@UserID";
        private const string FavoriteSelect = "SELECT f.Favorite_ID, f.Profile_ID, f.User_ID, f.Module_Type, t.Template_ID, t.Category_ID, c.Category_Name, t.Template_Name, t.Template_Image, t.Template_HTML, t.Template_XML"
            + Favorites;
        /// <summary>
        /// The inner joins mean only categories that hold at least one of the user's favorites
        /// appear, each with its count.
        /// </summary>
        private const string FavoriteCategories = "SELECT c.Category_ID, c.Category_Name, c.Order_No, COUNT(f.Favorite_ID) AS Favorite_Count" + Favorites
            + " GROUP BY c.Category_ID, c.Category_Name, c.Order_No ORDER BY c.Order_No, c.Category_Name";

        /// <summary>
        /// The bulletin conditions sit in the LEFT JOIN's ON clause, so a category with no matching
        /// bulletins still comes back with Bulletin_Count 0. Bulletins are matched to categories by
        /// name, not by ID.
        /// </summary>
        public static DataTable GetBulletinCategories(int UserID, string vertical)
        {
            return DataAccess.GetDataTable("SELECT c.Category_ID, c.Category_Name, c.Order_No, COUNT(b.Bulletin_ID) AS Bulletin_Count FROM T_BulletinCategories c"
                + " LEFT JOIN T_Bulletins b ON b.Category=c.Category_Name AND b.User_ID=@UserID AND b.IsDeleted=0 WHERE c.Vertical_Name=@vertical AND c.IsContentModule=0"
                + " GROUP BY c.Category_ID, c.Category_Name, c.Order_No ORDER BY c.Order_No, c.Category_Name", new { UserID, vertical });
        }

        /// <summary>
        /// Returns the templates of one category in the vertical, ordered for display, each with
        /// IsFavorite set for UserID.
        /// </summary>
        public static DataTable GetBulletins(int UserID, int CategoryID, string vertical)
        {
            return DataAccess.GetDataTable(TemplateColumns + IsFavorite + TemplateFrom + " WHERE t.Category_ID=@CategoryID AND c.Vertical_Name=@vertical ORDER BY t.Order_No, t.Template_Name", new { UserID, CategoryID, vertical });
        }

        /// <summary>
        /// Finds the user's undeleted bulletins with the same title and category, excluding
        /// TemplateBID so an edited bulletin does not clash with its own title. IFNULL on both
        /// sides makes a null Type match a null or empty Category.
        /// </summary>
        public static DataTable CheckBulletin(int UserID, string BulletinName, int TemplateBID, string Type)
        {
            return DataAccess.GetDataTable(BulletinSelect + " WHERE b.User_ID=@UserID AND b.Bulletin_Title=@BulletinName AND b.Bulletin_ID<>@TemplateBID AND IFNULL(b.Category, '')=IFNULL(@Type, '') AND b.IsDeleted=0",
                new { UserID, BulletinName, TemplateBID, Type });
        }

        /// <summary>
        /// Filter picks the list: 1 gives published bulletins, 2 unpublished, 3 archived bulletins
        /// in any publish state, and any other value all non-archived ones. For example, Filter=2
        /// makes b.IsArchive=(2=3), which is 0, and b.IsPublished=(2=1), which is also 0. A null or
        /// empty Category means every category.
        /// </summary>
        public static DataTable GetManageBulletins(int Filter, string Category, int UserID)
        {
            return DataAccess.GetDataTable(BulletinSelect + " WHERE b.User_ID=@UserID AND b.IsDeleted=0 AND b.IsArchive=(@Filter=3) AND (@Filter NOT IN (1, 2) OR b.IsPublished=(@Filter=1))"
                + " AND (IFNULL(@Category, '')='' OR b.Category=@Category) ORDER BY b.Order_No, b.Bulletin_ID", new { Filter, Category, UserID });
        }

        /// <summary>
        /// Soft delete: the row stays in the table, and queries that check IsDeleted=0 stop
        /// returning it. Schedules that point at it are not touched.
        /// </summary>
        public static void DeleteBulletin(int BulletinID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Bulletins SET IsDeleted=1, Modified_Date=NOW() WHERE Bulletin_ID=@BulletinID", new { BulletinID });
        }

        /// <summary>
        /// Copies the row on the server with INSERT ... SELECT, putting in the new title and UserID
        /// as Created_User. Publish and archive state are not among the copied columns. Returns the
        /// new Bulletin_ID from LAST_INSERT_ID in the same batch.
        /// </summary>
        public static int CopyBulletin(int BulletinID, string BulletinTitle, int UserID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Bulletins (Profile_ID, User_ID, Created_User, Bulletin_Title, Bulletin_HTML, Bulletin_XML, Printer_Html, Custom_Xml, List_Description, Category,"
                + " Template_ID, IsCall, IsPhotoCapture, IsContactUs, IsPrivate, IsPublic, Expiry_Date, Order_No) SELECT Profile_ID, User_ID, @UserID, @BulletinTitle, Bulletin_HTML, Bulletin_XML, Printer_Html,"
                + " Custom_Xml, List_Description, Category, Template_ID, IsCall, IsPhotoCapture, IsContactUs, IsPrivate, IsPublic, Expiry_Date, Order_No FROM T_Bulletins WHERE Bulletin_ID=@BulletinID;"
                + " SELECT LAST_INSERT_ID();", new { BulletinID, BulletinTitle, UserID }));
        }

        /// <summary>
        /// An unknown contentType throws KeyNotFoundException from the dictionary before any SQL
        /// runs. Returns the number of rows changed, which is 0 when the ID does not exist or
        /// belongs to another profile.
        /// </summary>
        public static int RenameContent(int contentID, string contentTitle, int modifiedUser, string contentType, int profileid)
        {
            string[] t = ContentTitles[contentType];
            return DataAccess.ExecuteNonQuery("UPDATE " + t[0] + " SET " + t[2] + "=@contentTitle, Modified_User=@modifiedUser, Modified_Date=NOW() WHERE " + t[1] + "=@contentID AND Profile_ID=@profileid",
                new { contentID, contentTitle, modifiedUser, profileid });
        }

        public static DataTable GetBulletinDetailsByID(int pBulletinID)
        {
            // Does not check IsDeleted, so a soft-deleted bulletin is still returned by its ID.
            return DataAccess.GetDataTable(BulletinSelect + " WHERE b.Bulletin_ID=@pBulletinID", new { pBulletinID });
        }

        /// <summary>
        /// Inserts when pBulletinID is 0 and returns the new ID. Otherwise it updates that row and
        /// returns pBulletinID unchanged, whether or not a row matched.
        /// </summary>
        public static int Insert_Update_BulletinDetails(int pBulletinID, int pTemplateBID, string pBulletinTitle, string pBulletinHTML, string pBulletinXML, int pCreatedUser, int pModifyUser, bool pIsArchive, int pUserID, int pProfileID, bool pIsCall, bool pIsPhotoCapture, bool pIsContactUs, bool pIsPrivate, DateTime? pExpiryDate, DateTime? pPublishDate, string Category, bool IsPublic, int? PublishedBy, string printerHtml, string pCustomXML, string pListDescription, bool flag)
        {
            // One parameter object serves both the insert and the update branch.
            var values = new
            {
                pBulletinID, pTemplateBID, pBulletinTitle, pBulletinHTML, pBulletinXML, pCreatedUser, pModifyUser, pIsArchive, pUserID, pProfileID, pIsCall, pIsPhotoCapture, pIsContactUs, pIsPrivate,
                pExpiryDate, pPublishDate, Category, IsPublic, PublishedBy, printerHtml, pCustomXML, pListDescription
            };
            if (pBulletinID == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Bulletins (Profile_ID, User_ID, Created_User, Modified_User, Template_ID, Bulletin_Title, Bulletin_HTML, Bulletin_XML, Printer_Html, Custom_Xml,"
                    + " List_Description, Category, IsArchive, IsCall, IsPhotoCapture, IsContactUs, IsPrivate, IsPublic, Expiry_Date, Publish_Date, Published_By) VALUES (@pProfileID, @pUserID, @pCreatedUser,"
                    + " @pModifyUser, @pTemplateBID, @pBulletinTitle, @pBulletinHTML, @pBulletinXML, @printerHtml, @pCustomXML, @pListDescription, @Category, @pIsArchive, @pIsCall, @pIsPhotoCapture, @pIsContactUs,"
                    + " @pIsPrivate, @IsPublic, @pExpiryDate, @pPublishDate, @PublishedBy); SELECT LAST_INSERT_ID();", values));
            }
            // The update leaves Profile_ID, User_ID, Created_User and Template_ID as they were
            // first inserted.
            DataAccess.ExecuteNonQuery("UPDATE T_Bulletins SET Bulletin_Title=@pBulletinTitle, Bulletin_HTML=@pBulletinHTML, Bulletin_XML=@pBulletinXML, Printer_Html=@printerHtml, Custom_Xml=@pCustomXML,"
                + " List_Description=@pListDescription, Category=@Category, IsArchive=@pIsArchive, IsCall=@pIsCall, IsPhotoCapture=@pIsPhotoCapture, IsContactUs=@pIsContactUs, IsPrivate=@pIsPrivate,"
                + " IsPublic=@IsPublic, Expiry_Date=@pExpiryDate, Publish_Date=@pPublishDate, Published_By=@PublishedBy, Modified_User=@pModifyUser, Modified_Date=NOW() WHERE Bulletin_ID=@pBulletinID", values);
            return pBulletinID;
        }

        /// <summary>
        /// Published bulletins of the user that are neither deleted nor archived, in display order.
        /// Unlike GetActiveBulletinsByProfileID, it ignores publish and expiry dates.
        /// </summary>
        public static DataTable GetBulletins(int UserId)
        {
            return DataAccess.GetDataTable(BulletinSelect + " WHERE b.User_ID=@UserId AND b.IsDeleted=0 AND b.IsArchive=0 AND b.IsPublished=1 ORDER BY b.Order_No, b.Bulletin_ID", new { UserId });
        }

        /// <summary>
        /// Sets the position of one bulletin, so reordering a list takes one call per bulletin.
        /// Returns the number of rows changed.
        /// </summary>
        public static int UpdateBulletinsOrder(int BulletinID, int OrderNo, int ID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_Bulletins SET Order_No=@OrderNo, Modified_User=@ID, Modified_Date=NOW() WHERE Bulletin_ID=@BulletinID", new { BulletinID, OrderNo, ID });
        }

        /// <summary>
        /// When flag is true, Publish_Date and Published_By are set to PublishDate and MUserID.
        /// When it is false, they keep their stored values and only IsPublished changes. The
        /// User_ID condition means nothing changes for a bulletin that belongs to another user.
        /// </summary>
        public static void UpdateBulletinPublish(bool flag, int UserID, int MUserID, int BulletinID, DateTime? PublishDate, bool IsPublished)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Bulletins SET IsPublished=@IsPublished, Publish_Date=IF(@flag, @PublishDate, Publish_Date), Published_By=IF(@flag, @MUserID, Published_By),"
                + " Modified_User=@MUserID, Modified_Date=NOW() WHERE Bulletin_ID=@BulletinID AND User_ID=@UserID", new { flag, UserID, MUserID, BulletinID, PublishDate, IsPublished });
        }

        /// <summary>
        /// Counts the user's bulletin schedules that are neither sent nor cancelled.
        /// </summary>
        public static int CheckforBulletinSchedule(int UserID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*)" + Campaigns + LiveCampaigns + " AND s.Sent_Flag=0 AND s.Sender_UserID=@UserID", new { UserID }));
        }

        /// <summary>
        /// Latest pending sending time. With nothing pending, MAX yields NULL, and Convert.ToString
        /// turns a null or DBNull scalar into an empty string.
        /// </summary>
        public static string GetBulletinMaxScheduleingDate(int UserID)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT MAX(s.Sending_Date)" + Campaigns + LiveCampaigns + " AND s.Sent_Flag=0 AND s.Sender_UserID=@UserID", new { UserID }));
        }

        /// <summary>
        /// DATE() on both sides compares calendar days only, so a schedule at any time on that day
        /// counts. Sent and unsent schedules both count.
        /// </summary>
        public static int CheckBulletinSendingCountforSendingDate(int UserID, DateTime EventSendingDate)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*)" + Campaigns + LiveCampaigns + " AND s.Sender_UserID=@UserID AND DATE(s.Sending_Date)=DATE(@EventSendingDate)",
                new { UserID, EventSendingDate }));
        }

        /// <summary>
        /// Hands off to ScheduledEmails.Insert with the bulletin content type, passing the other
        /// arguments through in the same order.
        /// </summary>
        public static int InsertBulletinScheduleDetails(int BulletinID, int SenderProfileID, int SenderUserID, string SchduleEventSubject, string ReceiverEmailID, DateTime SendingDate, DateTime ScheduleDate, int SentFlag, bool IsToday, string GroupID, bool ContactusChecked, string ShareBulletin, int ID, int verticalID, bool storeLinksChecked)
        {
            return ScheduledEmails.Insert(BulletinContentType, BulletinID, SenderProfileID, SenderUserID, SchduleEventSubject, ReceiverEmailID, SendingDate, ScheduleDate, SentFlag, IsToday,
                GroupID, ContactusChecked, ShareBulletin, ID, verticalID, storeLinksChecked);
        }

        /// <summary>
        /// The LEFT JOIN keeps schedules that have no history rows yet. GROUP BY s.Schedule_ID
        /// gives one row per schedule for the recipient counts, newest sending date first.
        /// </summary>
        public static DataTable GetCampaignBulletinDetailsByDates(int BulletinID)
        {
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Bulletin_ID, s.Subject, s.Sending_Date, s.Schedule_Date, s.Sent_Flag, " + ScheduledEmails.RecipientCounts + Campaigns
                + " LEFT JOIN T_ScheduleHistory h ON h.Schedule_ID=s.Schedule_ID" + LiveCampaigns + " AND s.Content_ID=@BulletinID GROUP BY s.Schedule_ID ORDER BY s.Sending_Date DESC", new { BulletinID });
        }

        /// <summary>
        /// Only pending schedules are cancelled. Schedules already sent keep IsCancelled=0 and stay
        /// in the reports.
        /// </summary>
        public static void CancelBulletinCampaign(int BulletinID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_ScheduledEmails s SET s.IsCancelled=1" + LiveCampaigns + " AND s.Content_ID=@BulletinID AND s.Sent_Flag=0", new { BulletinID });
        }

        public static DataTable GetBulletinDetailsByBulletinID(int BulletinID)
        {
            // Pending schedules of one bulletin, earliest first.
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Bulletin_ID, s.Subject, s.Receiver_EmailIDs, s.Group_IDs, s.Sending_Date, s.Schedule_Date, s.Sent_Flag" + Campaigns + LiveCampaigns
                + " AND s.Content_ID=@BulletinID AND s.Sent_Flag=0 ORDER BY s.Sending_Date", new { BulletinID });
        }

        /// <summary>
        /// Same day-based count as CheckBulletinSendingCountforSendingDate, but limited to one
        /// bulletin.
        /// </summary>
        public static int GetBulletinCountforDayforUserDateAndBulletinID(int UserID, DateTime SendingDate, int BulletinID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*)" + Campaigns + LiveCampaigns + " AND s.Sender_UserID=@UserID AND s.Content_ID=@BulletinID AND DATE(s.Sending_Date)=DATE(@SendingDate)",
                new { UserID, SendingDate, BulletinID }));
        }

        public static DataTable GetBulletinDetailsBySchID(int SchID)
        {
            // Filters on the content type directly instead of using LiveCampaigns, so cancelled
            // schedules are found too. IsCancelled is returned for the caller to check.
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Bulletin_ID, b.Bulletin_Title, b.Bulletin_HTML, s.Sender_ProfileID, s.Sender_UserID, s.Subject, s.Receiver_EmailIDs, s.Group_IDs,"
                + " s.Sending_Date, s.Schedule_Date, s.Sent_Flag, s.IsToday, s.Contactus_Checked, s.Store_Links_Checked, s.Share_Bulletin, s.Vertical_ID, s.IsCancelled" + Campaigns
                + " WHERE s.Schedule_ID=@SchID AND s.Content_Type='" + BulletinContentType + "'", new { SchID });
        }

        public static int UnsubscribeBulletinForSchMasterHisIDandUserID(int BulletinID, int UserID, string UserEmail)
        {
            // Multi-table UPDATE that marks every history row for this user and email across all
            // live schedules of the bulletin, not only one send. Returns the number of rows
            // changed.
            return DataAccess.ExecuteNonQuery("UPDATE T_ScheduleHistory h JOIN T_ScheduledEmails s ON s.Schedule_ID=h.Schedule_ID SET h.IsUnsubscribed=1" + LiveCampaigns
                + " AND s.Content_ID=@BulletinID AND h.User_ID=@UserID AND h.Email=@UserEmail", new { BulletinID, UserID, UserEmail });
        }

        public static DataTable GetSendBulletinsByProfileID(int Profile_ID)
        {
            // Sent bulletin schedules of the sender profile, newest first.
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Bulletin_ID, b.Bulletin_Title, s.Subject, s.Receiver_EmailIDs, s.Sending_Date" + Campaigns + LiveCampaigns
                + " AND s.Sent_Flag=1 AND s.Sender_ProfileID=@Profile_ID ORDER BY s.Sending_Date DESC", new { Profile_ID });
        }

        public static int UpdateBusinessBulletinStatus(int BulletinID, bool Status, int ProfileId, int ID)
        {
            // Status true archives the bulletin and false restores it. The Profile_ID condition
            // means a bulletin of another profile is left unchanged.
            return DataAccess.ExecuteNonQuery("UPDATE T_Bulletins SET IsArchive=@Status, Modified_User=@ID, Modified_Date=NOW() WHERE Bulletin_ID=@BulletinID AND Profile_ID=@ProfileId",
                new { BulletinID, Status, ProfileId, ID });
        }

        public static DataTable UpdateBusinessBulletinDetails(int BulletinID)
        {
            // Returns the bulletin's row and writes nothing.
            return GetBulletinDetailsByID(BulletinID);
        }

        public static DataTable GetOpenedMailsForBulletinID(int MailID, string MailType)
        {
            return DataAccess.GetDataTable(RecipientSelect + " AND h.IsOpened=1 ORDER BY h.Opened_Date DESC", new { MailID, MailType });
        }

        public static DataSet GetBulletinsCounts(int BulletinID, int flag, int ProfileID)
        {
            // flag 1 limits the counts to BulletinID, and any other value covers every sent
            // bulletin of the profile. The inner join to history leaves out schedules that have no
            // recipient rows.
            return DataAccess.GetDataSet("SELECT " + ScheduledEmails.RecipientCounts + Campaigns + " JOIN T_ScheduleHistory h ON h.Schedule_ID=s.Schedule_ID" + LiveCampaigns
                + " AND s.Sent_Flag=1 AND b.Profile_ID=@ProfileID AND (@flag<>1 OR s.Content_ID=@BulletinID)", new { BulletinID, flag, ProfileID });
        }

        public static DataTable GetOptOutCountForBulletinID(int BulletinID)
        {
            // Counts opt-outs over all live schedules of the bulletin.
            return DataAccess.GetDataTable("SELECT COUNT(h.SchHis_ID) AS OptOut_Count" + Campaigns + " JOIN T_ScheduleHistory h ON h.Schedule_ID=s.Schedule_ID" + LiveCampaigns
                + " AND s.Content_ID=@BulletinID AND h.IsUnsubscribed=1", new { BulletinID });
        }

        public static DataTable GetBusinessBulletinDetailsByBusinessBulletinID(int BulletinID)
        {
            // Runs the same query as GetBulletinDetailsByID.
            return GetBulletinDetailsByID(BulletinID);
        }

        public static DataTable GetBouncedEMailsForBulletinID(int MailID, string MailType)
        {
            // Bounced recipients, ordered by email address.
            return DataAccess.GetDataTable(RecipientSelect + " AND h.IsBounced=1 ORDER BY h.Email", new { MailID, MailType });
        }
        #endregion

        #region Crisis logs and officer reports
        public static DataTable GetCallerAgencyByPID(int pProfileID)
        {
            return DataAccess.GetDataTable("SELECT Profile_ID, User_ID, Profile_name, Profile_StreetAddress1, Profile_StreetAddress2, Profile_City, Profile_State, Profile_Zipcode, Mobile_Number,"
                + " Profile_ContactEmail, Profile_logo_path, Vertical FROM T_Profiles WHERE Profile_ID=@pProfileID", new { pProfileID });
        }

        public static DataTable GetAllRegionsByPID(int pProfileID, string pType)
        {
            // Regions of one profile and department type, in alphabetical order.
            return DataAccess.GetDataTable("SELECT Region_ID, Profile_ID, Region_Name, Department_Type FROM T_Regions WHERE Profile_ID=@pProfileID AND Department_Type=@pType ORDER BY Region_Name",
                new { pProfileID, pType });
        }

        public static DataTable GetOfficersByRegionName(string pRegionName)
        {
            // Matches by region name only, so officers of regions with the same name in different
            // profiles are returned together.
            return DataAccess.GetDataTable("SELECT o.Officer_ID, o.Region_ID, r.Region_Name, o.Officer_Name, o.Officer_Type, o.Email, o.Mobile_Number FROM T_Officers o JOIN T_Regions r ON r.Region_ID=o.Region_ID"
                + " WHERE r.Region_Name=@pRegionName ORDER BY o.Officer_Name", new { pRegionName });
        }

        public static DataTable GetBulletinDetailsByDates(string pFromDate, string pToDate, int pProfileID)
        {
            // The text dates are parsed with Convert.ToDateTime, and non-date text throws
            // FormatException before the query runs. Both are cut to midnight, and the upper bound
            // is the start of the day after pToDate, so the whole To day is included. Equal From
            // and To dates return that one day.
            return DataAccess.GetDataTable(BulletinSelect + " WHERE b.Profile_ID=@pProfileID AND b.IsDeleted=0 AND b.Created_Date>=@FromDate AND b.Created_Date<@ToDate + INTERVAL 1 DAY ORDER BY b.Created_Date",
                new { pProfileID, FromDate = Convert.ToDateTime(pFromDate).Date, ToDate = Convert.ToDateTime(pToDate).Date });
        }

        public static int InsertCrisisLogDownloads(DateTime pStartDate, DateTime pEndDate, bool pIsActive, int pUserID)
        {
            // Returns the new Download_ID from the same batch.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CrisisLogDownloads (User_ID, Start_Date, End_Date, IsActive) VALUES (@pUserID, @pStartDate, @pEndDate, @pIsActive); SELECT LAST_INSERT_ID();",
                new { pStartDate, pEndDate, pIsActive, pUserID }));
        }

        public static DataTable GetCrisiLogDownloads(int pUserID)
        {
            // Active downloads, newest first. Rows with the same Created_Date fall back to the
            // higher ID first.
            return DataAccess.GetDataTable("SELECT Download_ID, User_ID, Start_Date, End_Date, IsActive, Created_Date FROM T_CrisisLogDownloads WHERE User_ID=@pUserID AND IsActive=1 ORDER BY Created_Date DESC, Download_ID DESC",
                new { pUserID });
        }

        public static DataTable GetOfficerTypes(int pProfileID, string DepartmentType)
        {
            // DISTINCT lists each officer type once across all of the profile's regions of that
            // department.
            return DataAccess.GetDataTable("SELECT DISTINCT o.Officer_Type FROM T_Officers o JOIN T_Regions r ON r.Region_ID=o.Region_ID WHERE r.Profile_ID=@pProfileID AND r.Department_Type=@DepartmentType"
                + " ORDER BY o.Officer_Type", new { pProfileID, DepartmentType });
        }

        public static DataTable GetCrimeWeeklyReportsDetailsByDates(DateTime pFromDate, DateTime pToDate, int pPID, bool pStatus)
        {
            // Uses the same inclusive day range as GetBulletinDetailsByDates, but the dates are
            // cut to the day by DATE() in SQL. pStatus chooses published or unpublished bulletins.
            return DataAccess.GetDataTable(BulletinSelect + " WHERE b.Profile_ID=@pPID AND b.IsDeleted=0 AND b.IsPublished=@pStatus AND b.Created_Date>=DATE(@pFromDate) AND b.Created_Date<DATE(@pToDate) + INTERVAL 1 DAY"
                + " ORDER BY b.Created_Date", new { pFromDate, pToDate, pPID, pStatus });
        }
        #endregion

        #region Favourite and blank templates
        public static DataTable GetFavoriteCategories(int UserID)
        {
            // One row for each category that holds the user's favorites, with its count.
            return DataAccess.GetDataTable(FavoriteCategories, new { UserID });
        }

        public static DataSet GetAvailableFavorites(int userId)
        {
            // Returns two result sets: the user's categories, then the templates in those
            // categories that the user has not marked as favorites yet.
            return DataAccess.GetDataSet(UserCategories + "; " + TemplateSelect + UserVertical + " AND NOT EXISTS (SELECT 1 FROM T_FavoriteTemplates f WHERE f.Template_ID=t.Template_ID AND f.User_ID=@UserID)"
                + " ORDER BY c.Order_No, t.Order_No, t.Template_Name", new { UserID = userId });
        }

        public static int AddFavoriteTemplate(int profileId, int userId, int createduser, int templateId, string moduleType)
        {
            // Returns the new Favorite_ID from the same batch.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_FavoriteTemplates (Profile_ID, User_ID, Created_User, Template_ID, Module_Type) VALUES (@profileId, @userId, @createduser, @templateId, @moduleType);"
                + " SELECT LAST_INSERT_ID();", new { profileId, userId, createduser, templateId, moduleType }));
        }

        public static DataTable GetFavoriteBulletins(int userId, int categoryId)
        {
            // Favorite templates of one category. userId is passed as UserID to match the @UserID
            // placeholder in FavoriteSelect.
            return DataAccess.GetDataTable(FavoriteSelect + " AND t.Category_ID=@categoryId ORDER BY t.Order_No, t.Template_Name", new { UserID = userId, categoryId });
        }

        public static DataSet GetRemoveFavoritesList(int UserID)
        {
            // Returns two result sets: the favorite categories with counts, then every favorite
            // with its Favorite_ID, which RemoveFavoriteTemplate takes.
            return DataAccess.GetDataSet(FavoriteCategories + "; " + FavoriteSelect + " ORDER BY c.Order_No, t.Order_No, t.Template_Name", new { UserID });
        }

        public static void RemoveFavoriteTemplate(int FavoriteID)
        {
            // Deletes by Favorite_ID alone, with no user condition.
            DataAccess.ExecuteNonQuery("DELETE FROM T_FavoriteTemplates WHERE Favorite_ID=@FavoriteID", new { FavoriteID });
        }

        public static DataSet GetAllCategoryTemplates(int UserID)
        {
            // Returns two result sets: the user's categories, then all templates of the vertical
            // with IsFavorite.
            return DataAccess.GetDataSet(UserCategories + "; " + TemplateColumns + IsFavorite + TemplateFrom + UserVertical + " ORDER BY c.Order_No, t.Order_No, t.Template_Name", new { UserID });
        }

        public static DataTable GetBulletinBlankTemplateDetails(string profileID)
        {
            // profileID arrives as text and is converted with Convert.ToInt32, which throws
            // FormatException on non-numeric input. LIMIT 1 returns only the first blank template
            // of the profile's vertical by Order_No.
            return DataAccess.GetDataTable(TemplateSelect + " JOIN T_Profiles p ON p.Vertical=c.Vertical_Name WHERE p.Profile_ID=@profileID AND t.IsBlank=1 ORDER BY t.Order_No LIMIT 1",
                new { profileID = Convert.ToInt32(profileID) });
        }
        #endregion

        public static DataTable GetActiveBulletinsByProfileID(int pProfileID)
        {
            // Published bulletins that are not deleted or archived, whose publish time has come
            // and which have not expired. A NULL Publish_Date or Expiry_Date puts no limit on that
            // side.
            return DataAccess.GetDataTable("SELECT Bulletin_ID, Profile_ID, Bulletin_Title, IsCall, IsContactUs, Publish_Date, Order_No FROM T_Bulletins WHERE Profile_ID=@pProfileID AND IsPublished=1"
                + " AND IsDeleted=0 AND IsArchive=0 AND (Publish_Date IS NULL OR Publish_Date<=NOW()) AND (Expiry_Date IS NULL OR Expiry_Date>NOW()) ORDER BY Order_No, Bulletin_ID", new { pProfileID });
        }
    }
}
