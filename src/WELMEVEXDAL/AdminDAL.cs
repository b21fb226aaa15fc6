/*
 * Admin-side reads and writes over a MySQL schema of users, profiles, catalogue tables, orders,
 * promo codes and reports. Most public methods build one SQL text from shared SELECT prefixes plus
 * their own WHERE and ORDER BY clauses, and pass it with an anonymous object to
 * DataAccess.GetDataTable, ExecuteNonQuery or ExecuteScalar; the object's property names match the
 * @ placeholders. Search methods take the filtered column only from fixed lists through
 * SearchColumn. Saves either branch on an id of 0 between INSERT and UPDATE, or let ON DUPLICATE
 * KEY UPDATE turn an insert of an existing key into an update. Nothing is kept between calls
 * except the constant SQL pieces.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    /// <summary>
    /// Static class with no instance state. Several constants are concatenated into many queries,
    /// so editing one changes every method built on it; the regions only group methods by admin
    /// area.
    /// </summary>
    public static class AdminDAL
    {
        #region Admin sign-in and users
        /// <summary>
        /// Ends before any WHERE, so callers append " WHERE ...". The LEFT JOIN keeps users with no
        /// profile (their profile columns come back null), but a user with several profiles comes
        /// back once per profile, so code reading Rows[0] sees only one of them.
        /// </summary>
        private const string UserSelect = "SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Mobile_Number, u.User_address1, u.User_address2, u.user_city, u.user_state, u.user_zipcode, u.user_country,"
            + " u.Password_Question1, u.Password_Answer1, u.Password_Question2, u.Password_Answer2, u.Role_ID, u.Parent_UserID, u.Vertical, u.Status, u.IsActive, u.IsFree, u.IsArchived, u.Last_Login, u.Created_Date,"
            + " p.Profile_ID, p.Profile_name FROM T_Users u LEFT JOIN T_Profiles p ON p.User_ID=u.User_ID";
        /// <summary>
        /// Unlike UserSelect this is an inner JOIN, so users without a profile never appear.
        /// Vertical here is the profile's, not the user's. The profile flag is aliased
        /// Profile_IsActive so it does not clash with u.IsActive in the DataTable.
        /// </summary>
        private const string MemberSelect = "SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Mobile_Number, u.Role_ID, u.IsActive, u.IsFree, u.IsArchived, u.Last_Login, u.Created_Date,"
            + " p.Profile_ID, p.Profile_name, p.Vertical, p.SubscriptionType_ID, s.Subscription_Name, p.IsActive AS Profile_IsActive FROM T_Users u JOIN T_Profiles p ON p.User_ID=u.User_ID"
            + " LEFT JOIN T_ProfileSubscriptionTypes s ON s.SubscriptionType_ID=p.SubscriptionType_ID";
        /// <summary>
        /// The leading space lets it follow "AND" directly; a user can sign in only when active and
        /// not archived.
        /// </summary>
        private const string CanSignIn = " u.IsActive=1 AND u.IsArchived=0";
        /// <summary>
        /// Same role pair as GetCSUsers; the leading space serves the same joining purpose as in
        /// CanSignIn.
        /// </summary>
        private const string IsAdmin = " u.Role_ID IN (3, 4)";

        /// <summary>
        /// The searched column, chosen by its name among the given ones (the first when the name is none of them)
        /// </summary>
        private static string SearchColumn(string ddlSelectValue, params string[] columns)
        {
            // Compares the caller's value with the part after the first dot, so "u.User_email" is
            // matched by "User_email". Names with no dot, such as "Industry_name", give IndexOf
            // -1, and Substring(0) keeps the whole name. Only the listed strings ever reach the
            // SQL; the caller's text is not concatenated. For example "Phone", "" or null falls
            // back to columns[0]. At least one column must be passed.
            return Array.Find(columns, c => c.Substring(c.IndexOf('.') + 1) == ddlSelectValue) ?? columns[0];
        }

        public static DataTable GetUsersData(string searchText, string ddlSelectValue, bool type, string vertical, string country)
        {
            // A null or empty vertical or country turns its filter off through IFNULL(..., '')=''.
            // type is compared with IsFree, and archived users are left out. A null searchText
            // makes CONCAT return NULL, so LIKE matches no row, while "" matches every non-null
            // value. Rows whose searched column is NULL, such as Profile_name for a user without a
            // profile, are never found.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.IsArchived=0 AND u.IsFree=@type AND (IFNULL(@vertical, '')='' OR u.Vertical=@vertical) AND (IFNULL(@country, '')='' OR u.user_country=@country) AND "
                + SearchColumn(ddlSelectValue, "u.Username", "u.Firstname", "u.Lastname", "u.User_email", "p.Profile_name") + " LIKE CONCAT('%', @searchText, '%') ORDER BY u.User_ID DESC",
                new { searchText, type, vertical, country });
        }

        /// <summary>
        /// The user who may sign in with this name and password; a match is a sign-in, kept in the login history (the row still gives the previous last login)
        /// </summary>
        public static DataTable ValidateConsumer(string username, string password)
        {
            // BINARY makes the password comparison byte-exact and case-sensitive, while Username
            // follows the column's collation. Because of UserSelect, a user with several profiles
            // returns several rows.
            DataTable dt = DataAccess.GetDataTable(UserSelect + " WHERE u.Username=@username AND BINARY u.Password=@password AND" + CanSignIn, new { username, password });
            // A login is written only on a match; with no row, the empty table is returned and
            // nothing is recorded.
            if (dt.Rows.Count > 0)
            {
                // Both statements run in one batch. LAST_INSERT_ID() is per connection, so the
                // UPDATE joins to exactly the history row just inserted and copies its Login_Date,
                // which is not supplied here and so comes from the table. Only the first row's
                // User_ID is used, which is enough because every row of dt belongs to the same
                // user.
                DataAccess.ExecuteNonQuery("INSERT INTO T_LoginHistory (User_ID) VALUES (@userID);"
                    + " UPDATE T_Users u JOIN T_LoginHistory h ON h.Login_ID=LAST_INSERT_ID() SET u.Last_Login=h.Login_Date WHERE u.User_ID=@userID", new { userID = dt.Rows[0]["User_ID"] });
            }
            return dt;
        }

        /// <summary>
        /// Unlike GetAdminUserDetailsCheck, this does not require the admin to be active or
        /// unarchived.
        /// </summary>
        public static DataTable GetAdminUserDetails(string username)
        {
            return DataAccess.GetDataTable(UserSelect + " WHERE u.Username=@username AND" + IsAdmin, new { username });
        }

        public static DataTable GetUserDetailsByID(int userID)
        {
            // Finds the user whatever their active or archived state; it returns one row per
            // profile.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.User_ID=@userID", new { userID });
        }

        public static DataTable FillUsersData(bool type)
        {
            // type is matched against IsFree; newest users come first because ids are ordered
            // descending.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.IsArchived=0 AND u.IsFree=@type ORDER BY u.User_ID DESC", new { type });
        }

        /// <summary>
        /// Deletes the user (uid) and its profiles, keeping who deleted it (userID) and from where
        /// </summary>
        public static int DeleteUsersRecord(int uid, int userID, string ipAddress)
        {
            // The order of statements matters: the copy into T_DeletedUsers has to read T_Users
            // before the DELETE removes the row, and profiles go before the user. ROW_COUNT()
            // reports only the last DELETE, so the result is 1 when the user existed and 0 when
            // not; deleted profiles are not counted.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_DeletedUsers (User_ID, Username, User_email, Deleted_By, IP_Address) SELECT User_ID, Username, User_email, @userID, @ipAddress FROM T_Users WHERE User_ID=@uid;"
                + " DELETE FROM T_Profiles WHERE User_ID=@uid; DELETE FROM T_Users WHERE User_ID=@uid; SELECT ROW_COUNT();", new { uid, userID, ipAddress }));
        }

        /// <summary>
        /// Adds the user when userid is 0, else updates that user; gives the user's id
        /// </summary>
        public static int AddConsumer(string username, string password, string email, string firstname, string lastname, string pswdQ1, string pswdA1, string pswdQ2, string pswdA2, int roleId, bool isActive, string addr1, string addr2, string city, string state, string country, string status, string zipcode, string phone, int userid, bool isFree)
        {
            // One parameter object serves both branches, so both SQL texts refer to the same
            // names.
            var values = new { username, password, email, firstname, lastname, pswdQ1, pswdA1, pswdQ2, pswdA2, roleId, isActive, addr1, addr2, city, state, country, status, zipcode, phone, userid, isFree };
            if (userid == 0)
            {
                // SELECT LAST_INSERT_ID() in the same batch returns the auto id of the row just
                // inserted, which becomes the method's result.
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Users (Username, Password, User_email, Firstname, Lastname, Password_Question1, Password_Answer1, Password_Question2, Password_Answer2, Role_ID, IsActive,"
                    + " User_address1, User_address2, user_city, user_state, user_country, Status, user_zipcode, Mobile_Number, IsFree) VALUES (@username, @password, @email, @firstname, @lastname, @pswdQ1, @pswdA1, @pswdQ2, @pswdA2,"
                    + " @roleId, @isActive, @addr1, @addr2, @city, @state, @country, @status, @zipcode, @phone, @isFree); SELECT LAST_INSERT_ID();", values));
            }
            // Every column, Password included, is overwritten, so callers must pass current values
            // for fields that should not change. An unknown userid updates nothing, yet userid is
            // still returned.
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Username=@username, Password=@password, User_email=@email, Firstname=@firstname, Lastname=@lastname, Password_Question1=@pswdQ1, Password_Answer1=@pswdA1,"
                + " Password_Question2=@pswdQ2, Password_Answer2=@pswdA2, Role_ID=@roleId, IsActive=@isActive, User_address1=@addr1, User_address2=@addr2, user_city=@city, user_state=@state, user_country=@country,"
                + " Status=@status, user_zipcode=@zipcode, Mobile_Number=@phone, IsFree=@isFree WHERE User_ID=@userid", values);
            return userid;
        }

        public static DataTable GetLoginDetailsbyUserID(int userid, string fromdate, string todate)
        {
            // Convert.ToDateTime parses with the current culture; a null string gives
            // DateTime.MinValue and bad text throws FormatException. The range is half-open on
            // whole days: from D1 and to D2 become Login_Date >= D1 00:00 and < (D2 + 1 day)
            // 00:00, so all of D2 is included. Equal dates give that single day.
            return DataAccess.GetDataTable("SELECT h.Login_ID, h.User_ID, u.Username, u.Firstname, u.Lastname, h.Login_Date FROM T_LoginHistory h JOIN T_Users u ON u.User_ID=h.User_ID"
                + " WHERE h.User_ID=@userid AND h.Login_Date>=@fromDate AND h.Login_Date<@toDate ORDER BY h.Login_Date DESC, h.Login_ID DESC",
                new { userid, fromDate = Convert.ToDateTime(fromdate).Date, toDate = Convert.ToDateTime(todate).Date.AddDays(1) });
        }

        /// <summary>
        /// The users registered as the given role
        /// </summary>
        public static DataTable FillUsersData(int regType)
        {
            // Chosen by overload resolution on an int argument; unlike the bool overload, this
            // filters on Role_ID and ignores IsFree.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.IsArchived=0 AND u.Role_ID=@regType ORDER BY u.User_ID DESC", new { regType });
        }

        public static DataTable FillAnalysisUsersData()
        {
            // LEFT JOIN with COUNT(h.Login_ID) counts only non-null history ids, so a user who
            // never signed in gets 0 instead of being dropped. A user with three history rows gets
            // 3. Busiest users sort first, and ties go by ascending id.
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.Role_ID, u.Vertical, u.Created_Date, u.Last_Login, COUNT(h.Login_ID) AS Login_Count"
                + " FROM T_Users u LEFT JOIN T_LoginHistory h ON h.User_ID=u.User_ID WHERE u.IsArchived=0 GROUP BY u.User_ID ORDER BY Login_Count DESC, u.User_ID");
        }

        public static DataTable GetMemberDetails(int queryUserID)
        {
            // Because MemberSelect uses an inner join, a user without a profile gives an empty
            // table; otherwise there is one row per profile.
            return DataAccess.GetDataTable(MemberSelect + " WHERE u.User_ID=@queryUserID", new { queryUserID });
        }

        public static DataTable GetAdminDetails(int userID)
        {
            // Limited to the admin role pair but, unlike GetAdminDetailsCheck, does not check
            // active or archived state.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.User_ID=@userID AND" + IsAdmin, new { userID });
        }

        /// <summary>
        /// The members found by profile id or by user name
        /// </summary>
        public static DataTable GetMemberDetails(int queryID, string queryUser)
        {
            // The two conditions are ORed, so rows matching either the profile id or the user name
            // come back together. A user found by name brings all of their profiles.
            return DataAccess.GetDataTable(MemberSelect + " WHERE p.Profile_ID=@queryID OR u.Username=@queryUser ORDER BY p.Profile_ID", new { queryID, queryUser });
        }

        public static DataTable GetProfileIDByUserEmail(string username, string vertical)
        {
            // The same text is tried as both username and email, and only profiles in the given
            // vertical match; more than one row can come back.
            return DataAccess.GetDataTable("SELECT p.Profile_ID, u.User_ID FROM T_Users u JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE (u.Username=@username OR u.User_email=@username) AND p.Vertical=@vertical",
                new { username, vertical });
        }

        public static DataTable GetUserDetailsByProfileID(int profileID)
        {
            // The filter is on the joined profile, so the row carries that profile's id and name
            // along with the user's columns.
            return DataAccess.GetDataTable(UserSelect + " WHERE p.Profile_ID=@profileID", new { profileID });
        }

        public static DataTable GetPasswordByUserName(string username)
        {
            // Reads T_Users alone with no profile join, so a unique username yields at most one
            // row.
            return DataAccess.GetDataTable("SELECT User_ID, Username, Password, User_email, Firstname, Lastname FROM T_Users WHERE Username=@username", new { username });
        }

        public static int ChangePasswordByAdmin(string username, string password)
        {
            // Gives the affected-row count from ExecuteNonQuery; no matching username gives 0.
            return DataAccess.ExecuteNonQuery("UPDATE T_Users SET Password=@password WHERE Username=@username", new { username, password });
        }

        /// <summary>
        /// Type is the free (true) or paid (false) user, as AddConsumer's isFree
        /// </summary>
        public static int UpdateUserType(int userID, bool type)
        {
            // Gives the affected-row count; an unknown userID gives 0.
            return DataAccess.ExecuteNonQuery("UPDATE T_Users SET IsFree=@type WHERE User_ID=@userID", new { userID, type });
        }

        /// <summary>
        /// The id of the admin who may sign in with this name and password, 0 for none
        /// </summary>
        public static int CheckAdminUser(string userName, string password)
        {
            // The inner SELECT is NULL when nobody matches, and IFNULL turns that into 0 so
            // Convert.ToInt32 always gets a number. LIMIT 1 keeps the scalar subquery to one row
            // if names repeat. The user must pass the byte-exact password check and be active,
            // unarchived and in the admin roles.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT IFNULL((SELECT u.User_ID FROM T_Users u WHERE u.Username=@userName AND BINARY u.Password=@password AND" + CanSignIn + " AND" + IsAdmin + " LIMIT 1), 0)",
                new { userName, password }));
        }

        public static DataTable GetAdminUserDetailsCheck(string username)
        {
            // Adds both the role check and the sign-in state check, so an admin who was
            // deactivated or archived gives an empty table.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.Username=@username AND" + IsAdmin + " AND" + CanSignIn, new { username });
        }

        public static DataTable GetAdminDetailsCheck(int AdminUserID)
        {
            // Same checks as GetAdminUserDetailsCheck, keyed by id instead of username.
            return DataAccess.GetDataTable(UserSelect + " WHERE u.User_ID=@AdminUserID AND" + IsAdmin + " AND" + CanSignIn, new { AdminUserID });
        }

        /// <summary>
        /// The parent's associates who signed in after the parent's last login, with their latest login
        /// </summary>
        public static DataTable GetAssociateLatestLogin(int parentID, DateTime parentLastLogin)
        {
            // Only history rows strictly later than parentLastLogin are counted, and the inner
            // join drops associates with none. MAX picks each associate's newest one. For example,
            // logins at 09:00 and 11:00 after a parent login at 08:00 give Latest_Login 11:00.
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, MAX(h.Login_Date) AS Latest_Login FROM T_Users u JOIN T_LoginHistory h ON h.User_ID=u.User_ID"
                + " WHERE u.Parent_UserID=@parentID AND h.Login_Date>@parentLastLogin GROUP BY u.User_ID ORDER BY Latest_Login DESC", new { parentID, parentLastLogin });
        }

        public static int ArchiveUser(int userID, bool type)
        {
            // true archives and false restores. Archived users drop out of the user lists and the
            // sign-in checks, which test IsArchived=0.
            return DataAccess.ExecuteNonQuery("UPDATE T_Users SET IsArchived=@type WHERE User_ID=@userID", new { userID, type });
        }
        #endregion

        #region Catalogue admin
        /// <summary>
        /// The catalogue SELECT prefixes carry no WHERE, so callers add " WHERE ..." or just "
        /// ORDER BY ...".
        /// </summary>
        private const string SubscriptionSelect = "SELECT SubscriptionType_ID, Subscription_Name, Subscription_Period, Subscription_Description, Subscription_Price, Subscription_Type, IsActive, Modified_By FROM T_ProfileSubscriptionTypes";
        private const string IndustrySelect = "SELECT Industry_ID, Industry_name, Industry_Category, Industry_Description, Industry_Keywords, IsActive, Modified_By, Created_Date FROM T_Industries";
        private const string BusinessLinkSelect = "SELECT BLink_ID, BLink_Name, BLink_Url, BLink_Description, IsActive, Modified_By, Created_Date FROM T_BusinessLinks";
        private const string DiscountSelect = "SELECT DiscountCode_ID, Discount_Code, Discount_Percentage, Description, Expiry_Date, IsActive FROM T_DiscountCodes";
        private const string AdSlotSelect = "SELECT Slot_ID, Page_Name, Max_Slots, Available_Slots, Slot_Cost, IsActive, Modified_By, Created_Date FROM T_AdSlots";
        private const string BusinessTypeSelect = "SELECT BusinessType_ID, Business_Type, IsActive, Created_Date FROM T_BusinessTypes";

        /// <summary>
        /// The id of a form's row: empty or 0 is a new row
        /// </summary>
        private static int? FormID(string id)
        {
            // Maps null, "" and exactly "0" to null, which the upserts below use to mean "no
            // existing key". Other text goes through Convert.ToInt32, so "00" becomes 0, not null,
            // and non-numeric text throws FormatException.
            return string.IsNullOrEmpty(id) || id == "0" ? (int?)null : Convert.ToInt32(id);
        }

        public static DataTable FillSubscriptionData()
        {
            return DataAccess.GetDataTable(SubscriptionSelect + " ORDER BY SubscriptionType_ID");
        }

        public static DataTable FillIndustryData()
        {
            return DataAccess.GetDataTable(IndustrySelect + " ORDER BY Industry_name");
        }

        public static DataTable GetIndustryData(string searchText, string ddlSelectValue)
        {
            // These column names have no table prefix, so SearchColumn compares whole names; an
            // unknown choice searches Industry_name. A null searchText matches nothing.
            return DataAccess.GetDataTable(IndustrySelect + " WHERE " + SearchColumn(ddlSelectValue, "Industry_name", "Industry_Category", "Industry_Keywords") + " LIKE CONCAT('%', @searchText, '%') ORDER BY Industry_name",
                new { searchText });
        }

        /// <summary>
        /// Adds the subscription type (numbered after the last one) or updates the one with this id
        /// </summary>
        public static void AddSubscription(string subscriptionID, string subscriptionPeriod, string subscriptionName, string subscriptionDesc, string subscriptionPrice, string subscriptionType, string userName, bool activeFlag)
        {
            // INSERT ... SELECT over an aggregate with no GROUP BY yields exactly one row even on
            // an empty table, where MAX is NULL and IFNULL makes the new id 1. With ids 1, 2 and 5
            // and no form id, the new id is 6. A given id is used as it is, and if it exists, ON
            // DUPLICATE KEY updates that row with VALUES(), meaning the values the insert would
            // have written. The id is not returned.
            DataAccess.ExecuteNonQuery("INSERT INTO T_ProfileSubscriptionTypes (SubscriptionType_ID, Subscription_Period, Subscription_Name, Subscription_Description, Subscription_Price, Subscription_Type, Modified_By, IsActive)"
                + " SELECT IFNULL(@id, IFNULL(MAX(SubscriptionType_ID), 0) + 1), @subscriptionPeriod, @subscriptionName, @subscriptionDesc, @subscriptionPrice, @subscriptionType, @userName, @activeFlag FROM T_ProfileSubscriptionTypes"
                + " ON DUPLICATE KEY UPDATE Subscription_Period=VALUES(Subscription_Period), Subscription_Name=VALUES(Subscription_Name), Subscription_Description=VALUES(Subscription_Description),"
                + " Subscription_Price=VALUES(Subscription_Price), Subscription_Type=VALUES(Subscription_Type), Modified_By=VALUES(Modified_By), IsActive=VALUES(IsActive)",
                new { id = FormID(subscriptionID), subscriptionPeriod, subscriptionName, subscriptionDesc, subscriptionPrice, subscriptionType, userName, activeFlag });
        }

        public static DataTable GetSubscriptionDetails(int typeID)
        {
            return DataAccess.GetDataTable(SubscriptionSelect + " WHERE SubscriptionType_ID=@typeID", new { typeID });
        }

        public static void AddIndustry(string industryid, string industryName, string industryCategory, string username, string industryDescription, string industryKeyWord, bool activeFlag)
        {
            // With a null id no existing key can match on it, so a new row is inserted. An id that
            // already exists, or any other duplicate unique key, turns the insert into an update
            // of that row's columns.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Industries (Industry_ID, Industry_name, Industry_Category, Modified_By, Industry_Description, Industry_Keywords, IsActive)"
                + " VALUES (@id, @industryName, @industryCategory, @username, @industryDescription, @industryKeyWord, @activeFlag) ON DUPLICATE KEY UPDATE Industry_name=VALUES(Industry_name),"
                + " Industry_Category=VALUES(Industry_Category), Modified_By=VALUES(Modified_By), Industry_Description=VALUES(Industry_Description), Industry_Keywords=VALUES(Industry_Keywords), IsActive=VALUES(IsActive)",
                new { id = FormID(industryid), industryName, industryCategory, username, industryDescription, industryKeyWord, activeFlag });
        }

        public static DataTable GetIndustryDetails(string industryid)
        {
            // The id is passed as the form's string and compared with Industry_ID by MySQL.
            return DataAccess.GetDataTable(IndustrySelect + " WHERE Industry_ID=@industryid", new { industryid });
        }

        public static DataTable BussinessLinkNameSearch(string searchText)
        {
            // Uses equality, not LIKE, so only rows with exactly this name come back.
            return DataAccess.GetDataTable(BusinessLinkSelect + " WHERE BLink_Name=@searchText", new { searchText });
        }

        public static void AddBussinessLink(string bLinkID, string bLinkName, string bLinkUrl, string blinkDesc, string userName, bool activeFlag)
        {
            // Same upsert pattern as AddIndustry: a null id inserts, and an existing key updates
            // the listed columns.
            DataAccess.ExecuteNonQuery("INSERT INTO T_BusinessLinks (BLink_ID, BLink_Name, BLink_Url, BLink_Description, Modified_By, IsActive) VALUES (@id, @bLinkName, @bLinkUrl, @blinkDesc, @userName, @activeFlag)"
                + " ON DUPLICATE KEY UPDATE BLink_Name=VALUES(BLink_Name), BLink_Url=VALUES(BLink_Url), BLink_Description=VALUES(BLink_Description), Modified_By=VALUES(Modified_By), IsActive=VALUES(IsActive)",
                new { id = FormID(bLinkID), bLinkName, bLinkUrl, blinkDesc, userName, activeFlag });
        }

        public static DataTable GetBusinessLinksDetails(string bLinkID)
        {
            // The id is passed as text and compared by MySQL.
            return DataAccess.GetDataTable(BusinessLinkSelect + " WHERE BLink_ID=@bLinkID", new { bLinkID });
        }

        public static DataTable FillBussinessData()
        {
            return DataAccess.GetDataTable(BusinessLinkSelect + " ORDER BY BLink_Name");
        }

        public static DataTable FillDiscountData()
        {
            return DataAccess.GetDataTable(DiscountSelect + " ORDER BY Discount_Code");
        }

        public static DataTable GetDiscountCodeDetails(string discountCodeID)
        {
            return DataAccess.GetDataTable(DiscountSelect + " WHERE DiscountCode_ID=@discountCodeID", new { discountCodeID });
        }

        public static DataTable GetDiscountData(string searchCode)
        {
            // Partial match anywhere in the code; a null searchCode makes CONCAT NULL and returns
            // no rows.
            return DataAccess.GetDataTable(DiscountSelect + " WHERE Discount_Code LIKE CONCAT('%', @searchCode, '%') ORDER BY Discount_Code", new { searchCode });
        }

        public static DataTable FillAdsData()
        {
            return DataAccess.GetDataTable(AdSlotSelect + " ORDER BY Page_Name");
        }

        public static void AddAdsSlots(string slotID, string pname, string maxislots, string avaliableslots, string slotcost, bool activeFlag, string userName)
        {
            // The slot counts and cost arrive as strings, and MySQL converts them to the column
            // types. Available_Slots is written as given and is not derived from Max_Slots.
            DataAccess.ExecuteNonQuery("INSERT INTO T_AdSlots (Slot_ID, Page_Name, Max_Slots, Available_Slots, Slot_Cost, IsActive, Modified_By) VALUES (@id, @pname, @maxislots, @avaliableslots, @slotcost, @activeFlag, @userName)"
                + " ON DUPLICATE KEY UPDATE Page_Name=VALUES(Page_Name), Max_Slots=VALUES(Max_Slots), Available_Slots=VALUES(Available_Slots), Slot_Cost=VALUES(Slot_Cost), IsActive=VALUES(IsActive), Modified_By=VALUES(Modified_By)",
                new { id = FormID(slotID), pname, maxislots, avaliableslots, slotcost, activeFlag, userName });
        }

        public static DataTable GetAdsDetails(string slotID)
        {
            return DataAccess.GetDataTable(AdSlotSelect + " WHERE Slot_ID=@slotID", new { slotID });
        }

        public static DataTable FillWordFilterData()
        {
            return DataAccess.GetDataTable("SELECT Word_ID, Word, IsActive FROM T_WordFilters ORDER BY Word");
        }

        public static DataTable GetWordFilterDetails(string wordID)
        {
            // The id is passed as text, as with the other catalogue detail lookups.
            return DataAccess.GetDataTable("SELECT Word_ID, Word, IsActive FROM T_WordFilters WHERE Word_ID=@wordID", new { wordID });
        }

        /// <summary>
        /// Adds the business type when bid is 0, else updates it; gives its id
        /// </summary>
        public static int InsertUpdateBusinessType(int bid, string businesstype, bool status)
        {
            // NULLIF turns bid 0 into NULL, so a new row is inserted. For an existing bid, the
            // UPDATE branch sets BusinessType_ID to LAST_INSERT_ID(BusinessType_ID), which leaves
            // the value unchanged but records it as the connection's last insert id. The following
            // SELECT therefore returns the right id in both cases: bid 7 that exists gives 7, and
            // bid 0 gives the new id.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_BusinessTypes (BusinessType_ID, Business_Type, IsActive) VALUES (NULLIF(@bid, 0), @businesstype, @status)"
                + " ON DUPLICATE KEY UPDATE Business_Type=VALUES(Business_Type), IsActive=VALUES(IsActive), BusinessType_ID=LAST_INSERT_ID(BusinessType_ID); SELECT LAST_INSERT_ID();",
                new { bid, businesstype, status }));
        }

        /// <summary>
        /// How many profiles are of this business type
        /// </summary>
        public static int GetBusinessTypeUsabilityCount(int bid)
        {
            // Counts across every profile, active or not; an unused type gives 0.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_Profiles WHERE BusinessType_ID=@bid", new { bid }));
        }

        public static DataTable GetBusinessTypedetailsByID(int bid)
        {
            return DataAccess.GetDataTable(BusinessTypeSelect + " WHERE BusinessType_ID=@bid", new { bid });
        }

        public static DataTable GetallBusinessTypes()
        {
            return DataAccess.GetDataTable(BusinessTypeSelect + " ORDER BY Business_Type");
        }
        #endregion

        #region Profiles admin
        /// <summary>
        /// The inner JOIN leaves out profiles whose User_ID has no T_Users row.
        /// </summary>
        private const string ProfileSelect = "SELECT p.Profile_ID, p.User_ID, p.Profile_name, p.Profile_ContactName, p.Profile_City, p.Profile_State, p.Profile_Zipcode, p.Vertical, p.IsActive, p.IsEzSmartSite, p.Created_Date,"
            + " u.Username, u.User_email, u.Firstname, u.Lastname FROM T_Profiles p JOIN T_Users u ON u.User_ID=p.User_ID";
        /// <summary>
        /// Whitelist for SearchColumn; its first entry, Profile_name, is the fallback when the
        /// choice matches none.
        /// </summary>
        private static readonly string[] ProfileSearchColumns = { "p.Profile_name", "u.Username", "u.User_email", "p.Profile_ContactName", "p.Profile_City", "p.Profile_State", "p.Profile_Zipcode", "p.Vertical" };

        public static int UpdateInActiveflagByprofileID(int profileID)
        {
            // Gives the number of rows affected; an unknown id gives 0.
            return DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET IsActive=0 WHERE Profile_ID=@profileID", new { profileID });
        }

        public static int UpdateActiveflagByprofileID(int profileID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET IsActive=1 WHERE Profile_ID=@profileID", new { profileID });
        }

        public static int UpdateBusinessProfileDetails(string buzname, string websitename, string description, string contactname, string bdays, string bhours, string address1, string address2, string city, string state, string categories, string zipcode, string phone1, string fax, string templatename, int userid, int profileid)
        {
            // Only the listed profile columns change. Modified_By receives the user id, and phone1
            // goes into Mobile_Number. The result is the affected-row count.
            return DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_name=@buzname, Profile_WebSite1=@websitename, Profile_Description=@description, Profile_ContactName=@contactname, Profile_BusinessDays=@bdays,"
                + " Profile_BusinessHours=@bhours, Profile_StreetAddress1=@address1, Profile_StreetAddress2=@address2, Profile_City=@city, Profile_State=@state, Profile_Categories=@categories, Profile_Zipcode=@zipcode,"
                + " Mobile_Number=@phone1, Profile_Fax=@fax, Template_Name=@templatename, Modified_By=@userid WHERE Profile_ID=@profileid",
                new { buzname, websitename, description, contactname, bdays, bhours, address1, address2, city, state, categories, zipcode, phone1, fax, templatename, userid, profileid });
        }

        public static DataTable GetProfileDetailsByProfileID(int profileID)
        {
            // p.* returns every profile column, followed by the owner's name and email from
            // T_Users.
            return DataAccess.GetDataTable("SELECT p.*, u.Username, u.User_email, u.Firstname, u.Lastname FROM T_Profiles p JOIN T_Users u ON u.User_ID=p.User_ID WHERE p.Profile_ID=@profileID", new { profileID });
        }

        public static DataTable FillProfileActiveData(int isactive)
        {
            // isactive is compared directly with IsActive, so 1 lists active profiles and 0
            // inactive ones.
            return DataAccess.GetDataTable(ProfileSelect + " WHERE p.IsActive=@isactive ORDER BY p.Profile_ID DESC", new { isactive });
        }

        public static DataTable SearchInActiveprofiles(string searchText, string ddlSelectValue)
        {
            // Same query as Searchprofiles except that it is fixed to inactive profiles.
            return DataAccess.GetDataTable(ProfileSelect + " WHERE p.IsActive=0 AND " + SearchColumn(ddlSelectValue, ProfileSearchColumns) + " LIKE CONCAT('%', @searchText, '%') ORDER BY p.Profile_ID DESC", new { searchText });
        }

        public static DataTable Searchprofiles(string searchText, string ddlSelectValue)
        {
            // A null searchText gives no rows because CONCAT with NULL is NULL.
            return DataAccess.GetDataTable(ProfileSelect + " WHERE p.IsActive=1 AND " + SearchColumn(ddlSelectValue, ProfileSearchColumns) + " LIKE CONCAT('%', @searchText, '%') ORDER BY p.Profile_ID DESC", new { searchText });
        }

        public static void UpdateEzsmartSiteByprofileID(bool ezsmartflag, int profileID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET IsEzSmartSite=@ezsmartflag WHERE Profile_ID=@profileID", new { ezsmartflag, profileID });
        }

        public static void UpdateSelectedUserTools(int pUserID, bool pIsWebsite, bool pIsFlyers, bool pIsUpdate, bool pIsCoupon, bool pIsEventCalendar, bool pIsAppointmentCalendar, bool pIsSocialmedia, bool pIsCustomDomain, int pTotalEmails, int pSelectedEmailsCount, string pModifyUser, decimal pTotalPrice, decimal pDiscount)
        {
            // The tool choices, email counts and prices are stored on the user row, not the
            // profile. Every tool column is overwritten, and Tools_Modified_Date takes the
            // database server's clock.
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET IsWebsite=@pIsWebsite, IsFlyers=@pIsFlyers, IsUpdate=@pIsUpdate, IsCoupon=@pIsCoupon, IsEventCalendar=@pIsEventCalendar, IsAppointmentCalendar=@pIsAppointmentCalendar,"
                + " IsSocialmedia=@pIsSocialmedia, IsCustomDomain=@pIsCustomDomain, Total_Emails=@pTotalEmails, Selected_Emails_Count=@pSelectedEmailsCount, Tools_Modified_By=@pModifyUser, Tools_Total_Price=@pTotalPrice,"
                + " Tools_Discount=@pDiscount, Tools_Modified_Date=NOW() WHERE User_ID=@pUserID",
                new { pUserID, pIsWebsite, pIsFlyers, pIsUpdate, pIsCoupon, pIsEventCalendar, pIsAppointmentCalendar, pIsSocialmedia, pIsCustomDomain, pTotalEmails, pSelectedEmailsCount, pModifyUser, pTotalPrice, pDiscount });
        }

        public static DataTable GetUpdateToolsByUserID(int pUserID)
        {
            // Reads back the same columns that UpdateSelectedUserTools writes.
            return DataAccess.GetDataTable("SELECT User_ID, IsWebsite, IsFlyers, IsUpdate, IsCoupon, IsEventCalendar, IsAppointmentCalendar, IsSocialmedia, IsCustomDomain, Total_Emails, Selected_Emails_Count,"
                + " Tools_Total_Price, Tools_Discount, Tools_Modified_By, Tools_Modified_Date FROM T_Users WHERE User_ID=@pUserID", new { pUserID });
        }
        #endregion

        #region Alert templates
        /// <summary>
        /// No WHERE, so callers append one.
        /// </summary>
        private const string AlertTemplateSelect = "SELECT Template_ID, Alert_Group, Subject, Event_Name, Message, From_Date, To_Date, Dest_Type, Event_Winner, Filter, Modified_By, Created_Date FROM T_AlertTemplates";
        /// <summary>
        /// DATE() drops the time parts, so a template counts on every whole day from its start date
        /// to its end date inclusive, measured by the server's CURDATE(). For example, a start at
        /// 10:00 on day D and an end at 09:00 on D+2 make it active all of D, D+1 and D+2.
        /// </summary>
        private const string AlertTemplateIsActive = " CURDATE() BETWEEN DATE(From_Date) AND DATE(To_Date)";

        public static DataTable GetActiveTemlates()
        {
            // Lists currently active templates in start order, with ties broken by id.
            return DataAccess.GetDataTable(AlertTemplateSelect + " WHERE" + AlertTemplateIsActive + " ORDER BY From_Date, Template_ID");
        }

        public static DataTable Getgroupnames()
        {
            return DataAccess.GetDataTable("SELECT GroupType_ID, GroupType_Name FROM T_GroupTypes ORDER BY GroupType_Name");
        }

        public static int AddAlertTemplate(int templateId, string alertGroup, string subject, string eventname, string message, DateTime fromdate, DateTime todate, string destType, int userid, bool eventWinner, string filter)
        {
            // One parameter object serves both the INSERT and the UPDATE text.
            var values = new { templateId, alertGroup, subject, eventname, message, fromdate, todate, destType, userid, eventWinner, filter };
            // templateId 0 means a new template; any other value updates that row.
            if (templateId == 0)
            {
                // The new auto id comes back through SELECT LAST_INSERT_ID() in the same batch.
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_AlertTemplates (Alert_Group, Subject, Event_Name, Message, From_Date, To_Date, Dest_Type, Event_Winner, Filter, Modified_By)"
                    + " VALUES (@alertGroup, @subject, @eventname, @message, @fromdate, @todate, @destType, @eventWinner, @filter, @userid); SELECT LAST_INSERT_ID();", values));
            }
            // Overwrites every listed column. An unknown templateId updates nothing, yet the id is
            // still returned.
            DataAccess.ExecuteNonQuery("UPDATE T_AlertTemplates SET Alert_Group=@alertGroup, Subject=@subject, Event_Name=@eventname, Message=@message, From_Date=@fromdate, To_Date=@todate, Dest_Type=@destType,"
                + " Event_Winner=@eventWinner, Filter=@filter, Modified_By=@userid WHERE Template_ID=@templateId", values);
            return templateId;
        }

        public static DataTable GetActiveTemplateByTemplateID(int templateID)
        {
            // Empty when the id is unknown or when the template is outside its date range today.
            return DataAccess.GetDataTable(AlertTemplateSelect + " WHERE Template_ID=@templateID AND" + AlertTemplateIsActive, new { templateID });
        }

        public static DataTable Velteviousers()
        {
            // Active users whatever their archive state, joined to profiles with a LEFT JOIN, so
            // there is one row per profile and users without one still appear.
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Vertical, p.Profile_ID, p.Profile_name FROM T_Users u"
                + " LEFT JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE u.IsActive=1 ORDER BY u.User_ID");
        }

        public static DataTable Geteventnames()
        {
            // DISTINCT collapses events that share a title; only published events that are not
            // deleted count.
            return DataAccess.GetDataTable("SELECT DISTINCT EventTitle FROM T_Events WHERE IsDeleted=0 AND IsPublished=1 ORDER BY EventTitle");
        }

        public static DataTable GetTemplateByTemplateID(int templateID)
        {
            // Unlike GetActiveTemplateByTemplateID, there is no date check, so expired templates
            // are found too.
            return DataAccess.GetDataTable(AlertTemplateSelect + " WHERE Template_ID=@templateID", new { templateID });
        }
        #endregion

        #region Reports
        /// <summary>
        /// T_ChannelPartners is joined four times under separate aliases, one for each role column
        /// of the config. CONCAT_WS skips NULL arguments, so a role with no partner gets an empty
        /// name instead of NULL.
        /// </summary>
        private const string SalesCodeSelect = "SELECT c.Config_ID, c.Sales_Code, c.LTManager_ID, CONCAT_WS(' ', lt.FirstName, lt.LastName) AS LTManager_Name, c.LTManager_Commission,"
            + " c.ChannelPartner_ID, CONCAT_WS(' ', cp.FirstName, cp.LastName) AS ChannelPartner_Name, c.ChannelPartner_Commission, c.ChannelManager_ID, CONCAT_WS(' ', cm.FirstName, cm.LastName) AS ChannelManager_Name,"
            + " c.ChannelManager_Commission, c.ChannelAffiliate_ID, CONCAT_WS(' ', ca.FirstName, ca.LastName) AS ChannelAffiliate_Name, c.ChannelAffiliate_Commission, c.Agreement_Date, c.AgreementExpiry_Date,"
            + " c.Created_User, c.Notes, c.Created_By_Name, c.Approved_By, c.IsActive, c.Created_Date FROM T_SalesCodeConfig c LEFT JOIN T_ChannelPartners lt ON lt.ChannelPartner_ID=c.LTManager_ID"
            + " LEFT JOIN T_ChannelPartners cp ON cp.ChannelPartner_ID=c.ChannelPartner_ID LEFT JOIN T_ChannelPartners cm ON cm.ChannelPartner_ID=c.ChannelManager_ID"
            + " LEFT JOIN T_ChannelPartners ca ON ca.ChannelPartner_ID=c.ChannelAffiliate_ID";
        /// <summary>
        /// Expiry_Date is the stored Subscription_EndDate when set, otherwise Created_Date plus the
        /// period in months. DATE_ADD clamps to month ends, so an order created on the 31st with a
        /// one-month period, where the next month has 30 days, expires on the 30th.
        /// </summary>
        private const string MemberOrderSelect = "SELECT o.Order_ID, o.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, o.Profile_ID, p.Profile_name, o.Subscription_Period, o.Billable_Amount, o.Created_Date,"
            + " IFNULL(o.Subscription_EndDate, DATE_ADD(o.Created_Date, INTERVAL o.Subscription_Period MONTH)) AS Expiry_Date FROM T_Orders o JOIN T_Users u ON u.User_ID=o.User_ID LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID";

        public static DataTable Getsalesdetails(string sqlQuery)
        {
            // Runs the caller's whole SQL text as given, with no parameters.
            return DataAccess.GetDataTable(sqlQuery);
        }

        public static DataTable GetResellerDetailsbyUserProfileId(int profileId)
        {
            // Joins inquiries on the sales code, so there is one row for each inquiry of the
            // profile whose code has a config row.
            return DataAccess.GetDataTable(SalesCodeSelect + " JOIN T_Inquiries i ON i.Sales_Code=c.Sales_Code WHERE i.Profile_ID=@profileId", new { profileId });
        }

        public static DataTable GetPageTrafficReportForAdmin(string queryString)
        {
            // Runs the caller's SQL text as given, with no parameters.
            return DataAccess.GetDataTable(queryString);
        }

        public static DataTable GetRegorderdetailsbyProfileID(int profileID)
        {
            // The inner join drops inquiries with no order. The LEFT JOIN keeps an order with no
            // detail rows, its detail columns null, and otherwise repeats the inquiry and order
            // columns once per detail.
            return DataAccess.GetDataTable("SELECT i.Inquiry_ID, i.Agency_Name, i.Sales_Code, i.Branded, o.Order_ID, o.PurchaseOrder_No, o.Subscription_Period, o.Total_Amount, o.Discount_Amount, o.Billable_Amount, o.PaidAmount,"
                + " o.Created_Date, d.OrderDetails_ID, d.Item_Name, d.Quantity, d.Total_Amount AS Item_Amount, d.OrderBillable_Amt FROM T_Inquiries i JOIN T_Orders o ON o.Order_ID=i.Order_ID"
                + " LEFT JOIN T_OrderDetails d ON d.Order_ID=o.Order_ID WHERE i.Profile_ID=@profileID ORDER BY d.OrderDetails_ID", new { profileID });
        }

        public static DataTable GetCSNotesReportData(string pSearchType, string pSearchStr, DateTime pStartDate, DateTime pEndDate)
        {
            // Day bounds are inclusive at both ends. pSearchType chooses the column inside SQL
            // through CASE, so it is a parameter and is not concatenated; any value other than the
            // two names, null included, searches Username. A null or empty pSearchStr turns the
            // text filter off. CustomerDeskNoteSelect is a const, so its later declaration does
            // not matter.
            return DataAccess.GetDataTable(CustomerDeskNoteSelect + " WHERE DATE(n.Created_Date) BETWEEN DATE(@pStartDate) AND DATE(@pEndDate) AND (IFNULL(@pSearchStr, '')=''"
                + " OR CASE @pSearchType WHEN 'Profile_name' THEN p.Profile_name WHEN 'Admin_UserName' THEN n.Admin_UserName ELSE u.Username END LIKE CONCAT('%', @pSearchStr, '%'))"
                + " ORDER BY n.Created_Date DESC, n.DeskNote_ID DESC", new { pSearchType, pSearchStr, pStartDate, pEndDate });
        }

        public static DataTable GetExipirationMembers(DateTime fromDate, DateTime toDate)
        {
            // Only orders with a positive period whose expiry day falls in the range count. NOT
            // EXISTS keeps just each user's newest subscription order. If a user has orders 10 and
            // 14, only 14 is tested, so the user is not listed when 14 expires outside the range,
            // even if 10 expires inside it.
            return DataAccess.GetDataTable(MemberOrderSelect + " WHERE o.Subscription_Period>0 AND DATE(IFNULL(o.Subscription_EndDate, DATE_ADD(o.Created_Date, INTERVAL o.Subscription_Period MONTH))) BETWEEN DATE(@fromDate) AND DATE(@toDate)"
                + " AND NOT EXISTS (SELECT 1 FROM T_Orders r WHERE r.User_ID=o.User_ID AND r.Subscription_Period>0 AND r.Order_ID>o.Order_ID) ORDER BY Expiry_Date", new { fromDate, toDate });
        }

        public static DataTable GetRecurringTransactionDetails()
        {
            // Lists recurring orders only, soonest expiry first.
            return DataAccess.GetDataTable(MemberOrderSelect + " WHERE o.IsRecurring=1 ORDER BY Expiry_Date, o.Order_ID");
        }

        public static DataTable GetResellerDetailsByConfigID(int ConfigID)
        {
            return DataAccess.GetDataTable(SalesCodeSelect + " WHERE c.Config_ID=@ConfigID", new { ConfigID });
        }
        #endregion

        #region Customer desk notes and contact-us
        /// <summary>
        /// Profiles are LEFT JOINed by User_ID, so a user with two profiles makes each note appear
        /// twice, and a user with none still shows the note.
        /// </summary>
        private const string CustomerDeskNoteSelect = "SELECT n.DeskNote_ID, n.User_ID, u.Username, u.Firstname, u.Lastname, p.Profile_ID, p.Profile_name, n.Notes, n.Admin_UserName, n.Notes_By, n.Created_Date"
            + " FROM T_CustomerDeskNotes n JOIN T_Users u ON u.User_ID=n.User_ID LEFT JOIN T_Profiles p ON p.User_ID=n.User_ID";

        public static int InsertCustomerDeskNotesDetails(int userID, string notes, string adminUserName, string notesBy)
        {
            // Gives the new note's id, read through LAST_INSERT_ID in the same batch.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CustomerDeskNotes (User_ID, Notes, Admin_UserName, Notes_By) VALUES (@userID, @notes, @adminUserName, @notesBy); SELECT LAST_INSERT_ID();",
                new { userID, notes, adminUserName, notesBy }));
        }

        public static DataTable GetCustomerDeskNotesDetailsByUser_ID(int userID)
        {
            // Newest first; notes created at the same time go by descending id.
            return DataAccess.GetDataTable(CustomerDeskNoteSelect + " WHERE n.User_ID=@userID ORDER BY n.Created_Date DESC, n.DeskNote_ID DESC", new { userID });
        }

        public static DataTable GetCustomerDeskNotesDetailsByProfileID(int profileID)
        {
            // profileID 0 makes the first condition true for every row, so all notes are listed,
            // including those of users without a profile. Otherwise only notes whose user owns
            // that profile are listed.
            return DataAccess.GetDataTable(CustomerDeskNoteSelect + " WHERE @profileID=0 OR p.Profile_ID=@profileID ORDER BY n.Created_Date DESC, n.DeskNote_ID DESC", new { profileID });
        }

        public static int InsertContactUsDetails(string pName, string pEmail, string pPhone, string pType, string pSubject, string pComments)
        {
            // Gives the new contact row's id.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ContactUs (Name, Email, Phone, Contact_Type, Subject, Comments) VALUES (@pName, @pEmail, @pPhone, @pType, @pSubject, @pComments); SELECT LAST_INSERT_ID();",
                new { pName, pEmail, pPhone, pType, pSubject, pComments }));
        }

        public static int GetNotesCountById(int inquiryId)
        {
            // Gives 0 when the inquiry has no notes.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_InquiryNotes WHERE Inquiry_ID=@inquiryId", new { inquiryId }));
        }
        #endregion

        #region Sales people, commissions and accounts
        /// <summary>
        /// T_SalesPersons is joined to itself to name the manager, and both joins are LEFT, so a
        /// person with no commission or manager still appears with nulls.
        /// </summary>
        private const string SalesPersonSelect = "SELECT s.SalePerson_ID, s.Name, s.FirstName, s.LastName, s.Email, s.Phone, s.Effected_Date, s.Comments, s.Commission_ID, c.Commission_Name, s.Manager_ID, m.Name AS Manager_Name,"
            + " s.Percentage, s.Verticals, s.IsActive FROM T_SalesPersons s LEFT JOIN T_Commissions c ON c.Commission_ID=s.Commission_ID LEFT JOIN T_SalesPersons m ON m.SalePerson_ID=s.Manager_ID";

        public static DataTable GetSalesPerson()
        {
            // Lists active people only, ordered by name and then id.
            return DataAccess.GetDataTable(SalesPersonSelect + " WHERE s.IsActive=1 ORDER BY s.Name, s.SalePerson_ID");
        }

        public static int CreateSalesPerson(int iD, string name, string firstName, string lastName, string email, string phone, DateTime effectedDate, string comments, int commissionID, int? managerID, int? comsRate, string verticals)
        {
            // managerID and comsRate are nullable, so either can be passed as NULL; comsRate is
            // written to the Percentage column.
            var values = new { iD, name, firstName, lastName, email, phone, effectedDate, comments, commissionID, managerID, comsRate, verticals };
            // iD 0 inserts a new person; any other value updates that row.
            if (iD == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesPersons (Name, FirstName, LastName, Email, Phone, Effected_Date, Comments, Commission_ID, Manager_ID, Percentage, Verticals)"
                    + " VALUES (@name, @firstName, @lastName, @email, @phone, @effectedDate, @comments, @commissionID, @managerID, @comsRate, @verticals); SELECT LAST_INSERT_ID();", values));
            }
            // IsActive is not touched, so updating a deactivated person leaves them inactive. An
            // unknown iD updates nothing but is still returned.
            DataAccess.ExecuteNonQuery("UPDATE T_SalesPersons SET Name=@name, FirstName=@firstName, LastName=@lastName, Email=@email, Phone=@phone, Effected_Date=@effectedDate, Comments=@comments,"
                + " Commission_ID=@commissionID, Manager_ID=@managerID, Percentage=@comsRate, Verticals=@verticals WHERE SalePerson_ID=@iD", values);
            return iD;
        }

        public static DataTable GetSalesPersonByID(int salesPersonID)
        {
            // There is no IsActive filter, so deactivated people are still found by id.
            return DataAccess.GetDataTable(SalesPersonSelect + " WHERE s.SalePerson_ID=@salesPersonID", new { salesPersonID });
        }

        public static void DeleteSalesPerson(int id)
        {
            // A soft delete: the row stays, drops out of GetSalesPerson and
            // GetSalesPersonManagers, and still names itself as a manager through the LEFT JOIN.
            DataAccess.ExecuteNonQuery("UPDATE T_SalesPersons SET IsActive=0 WHERE SalePerson_ID=@id", new { id });
        }

        public static void UpdateReferBy(int pUserID, int pReferBy)
        {
            // GetAccountsDetailsReport reads Refer_By back to name the referrer.
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Refer_By=@pReferBy WHERE User_ID=@pUserID", new { pUserID, pReferBy });
        }

        public static DataTable GetActiveCommissions()
        {
            // Lists active commissions, lowest percentage first.
            return DataAccess.GetDataTable("SELECT Commission_ID, Commission_Name, Percentage FROM T_Commissions WHERE IsActive=1 ORDER BY Percentage, Commission_ID");
        }

        public static DataTable GetCommissionReports(int pSalesPersonID, DateTime pStartDate, DateTime pToDate)
        {
            // Inner join on the sales person, so report rows need an existing person. The profile
            // is reached through the order, so a report row with no order has a null profile name.
            // Day bounds are inclusive.
            return DataAccess.GetDataTable("SELECT r.SalesReport_ID, r.Order_ID, o.PurchaseOrder_No, r.User_ID, u.Username, p.Profile_name, r.SalePerson_ID, s.Name AS SalesPerson_Name, r.Total_Amount, r.Purchase_Amount,"
                + " r.Percentage, r.Commission_Amount, r.Transaction_Date FROM T_SalesReports r JOIN T_SalesPersons s ON s.SalePerson_ID=r.SalePerson_ID LEFT JOIN T_Orders o ON o.Order_ID=r.Order_ID"
                + " LEFT JOIN T_Users u ON u.User_ID=r.User_ID LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID WHERE r.SalePerson_ID=@pSalesPersonID"
                + " AND DATE(r.Transaction_Date) BETWEEN DATE(@pStartDate) AND DATE(@pToDate) ORDER BY r.Transaction_Date, r.SalesReport_ID", new { pSalesPersonID, pStartDate, pToDate });
        }

        public static void InsertSalesCommissionExportDetails(int pSalesPersonID, DateTime pStartDate, DateTime pToDate, string pUserName, string pComments)
        {
            // Records an export with the fixed type 'Commission' and the same date range the
            // report used.
            DataAccess.ExecuteNonQuery("INSERT INTO T_ReportExports (Report_Type, SalePerson_ID, Start_Date, End_Date, Exported_By, Comments) VALUES ('Commission', @pSalesPersonID, @pStartDate, @pToDate, @pUserName, @pComments)",
                new { pSalesPersonID, pStartDate, pToDate, pUserName, pComments });
        }

        public static DataTable GetAccountsDetailsReport(DateTime pStartDate, DateTime pEndDate)
        {
            // Two separate aliases of T_SalesPersons name the order's sales person and the user's
            // referrer. Every join is LEFT, so orders whose user or profile no longer exists are
            // still listed. Day bounds are inclusive.
            return DataAccess.GetDataTable("SELECT o.Order_ID, o.PurchaseOrder_No, o.User_ID, u.Username, u.Firstname, u.Lastname, o.Profile_ID, p.Profile_name, o.Subscription_Period, o.Total_Amount, o.Discount_Amount,"
                + " o.Billable_Amount, o.PaidAmount, o.Created_Date, o.SalesPersonID, s.Name AS SalesPerson_Name, u.Refer_By, rb.Name AS ReferBy_Name FROM T_Orders o LEFT JOIN T_Users u ON u.User_ID=o.User_ID"
                + " LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID LEFT JOIN T_SalesPersons s ON s.SalePerson_ID=o.SalesPersonID LEFT JOIN T_SalesPersons rb ON rb.SalePerson_ID=u.Refer_By"
                + " WHERE DATE(o.Created_Date) BETWEEN DATE(@pStartDate) AND DATE(@pEndDate) ORDER BY o.Created_Date, o.Order_ID", new { pStartDate, pEndDate });
        }

        public static void InsertAccountExportDetails(DateTime pStartDate, DateTime pEndDate, string pUsername, string pComments)
        {
            // Records an 'Accounts' export; SalePerson_ID is not given here.
            DataAccess.ExecuteNonQuery("INSERT INTO T_ReportExports (Report_Type, Start_Date, End_Date, Exported_By, Comments) VALUES ('Accounts', @pStartDate, @pEndDate, @pUsername, @pComments)",
                new { pStartDate, pEndDate, pUsername, pComments });
        }

        public static DataTable GetSalesPersonManagers()
        {
            // A manager is any active person who has at least one active person with Manager_ID
            // pointing at them.
            return DataAccess.GetDataTable(SalesPersonSelect + " WHERE s.IsActive=1 AND EXISTS (SELECT 1 FROM T_SalesPersons t WHERE t.Manager_ID=s.SalePerson_ID AND t.IsActive=1) ORDER BY s.Name, s.SalePerson_ID");
        }

        public static DataTable GetManageSalesCode()
        {
            // Lists active sales-code configs only.
            return DataAccess.GetDataTable(SalesCodeSelect + " WHERE c.IsActive=1 ORDER BY c.Sales_Code");
        }

        public static void DeleteSalesCode(int ConfigId)
        {
            // A soft delete; the config then drops out of GetManageSalesCode but is still found by
            // GetResellerDetailsByConfigID.
            DataAccess.ExecuteNonQuery("UPDATE T_SalesCodeConfig SET IsActive=0 WHERE Config_ID=@ConfigId", new { ConfigId });
        }

        public static DataTable GetNamesByRoleID(int RoleId)
        {
            // Name is the CONCAT_WS alias, which MySQL accepts in ORDER BY.
            return DataAccess.GetDataTable("SELECT ChannelPartner_ID, CONCAT_WS(' ', FirstName, LastName) AS Name, FirstName, LastName, Company_Name, Email FROM T_ChannelPartners WHERE Role_ID=@RoleId ORDER BY Name",
                new { RoleId });
        }

        public static void InsertChannelPartnerDetails(string FirstName, string LastName, string CompanyName, string Address, string City, string State, int ZipCode, string EmailId, string WebSite, int RoleID, string PhoneNumber, string Extension)
        {
            // Inserts the partner; RoleID is what GetNamesByRoleID later filters on.
            DataAccess.ExecuteNonQuery("INSERT INTO T_ChannelPartners (FirstName, LastName, Company_Name, Address, City, State, ZipCode, Email, WebSite, Role_ID, Phone, Extension)"
                + " VALUES (@FirstName, @LastName, @CompanyName, @Address, @City, @State, @ZipCode, @EmailId, @WebSite, @RoleID, @PhoneNumber, @Extension)",
                new { FirstName, LastName, CompanyName, Address, City, State, ZipCode, EmailId, WebSite, RoleID, PhoneNumber, Extension });
        }

        public static int InsertSalesPersonDetails(string SalesCode, int LTManagerId, int LTManagerCommission, int ChannelPartnerId, int ChannelPartnerCommission, int ChannelManagerId, int ChannelManagerCommission, int ChannelAffiliateId, int ChannelAffiliateCommission, DateTime AgreementDate, DateTime AgreementExpiryDate, int UserID, string Notes, string CreatedByName, string ApprovedBy)
        {
            // Writes a T_SalesCodeConfig row with the code, four partner and commission pairs, the
            // agreement dates and the creator. The new Config_ID is returned, which
            // GetResellerDetailsByConfigID and DeleteSalesCode take.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesCodeConfig (Sales_Code, LTManager_ID, LTManager_Commission, ChannelPartner_ID, ChannelPartner_Commission, ChannelManager_ID, ChannelManager_Commission,"
                + " ChannelAffiliate_ID, ChannelAffiliate_Commission, Agreement_Date, AgreementExpiry_Date, Created_User, Notes, Created_By_Name, Approved_By) VALUES (@SalesCode, @LTManagerId, @LTManagerCommission,"
                + " @ChannelPartnerId, @ChannelPartnerCommission, @ChannelManagerId, @ChannelManagerCommission, @ChannelAffiliateId, @ChannelAffiliateCommission, @AgreementDate, @AgreementExpiryDate, @UserID,"
                + " @Notes, @CreatedByName, @ApprovedBy); SELECT LAST_INSERT_ID();",
                new { SalesCode, LTManagerId, LTManagerCommission, ChannelPartnerId, ChannelPartnerCommission, ChannelManagerId, ChannelManagerCommission, ChannelAffiliateId, ChannelAffiliateCommission, AgreementDate, AgreementExpiryDate, UserID, Notes, CreatedByName, ApprovedBy }));
        }
        #endregion

        #region Subscriptions and billing records
        /// <summary>
        /// This prefix already ends in a WHERE, so callers must append " AND ..." and not a second
        /// WHERE. Subscription_EndDate is exposed as Renewal_Date.
        /// </summary>
        private const string SubscriptionOrderSelect = "SELECT o.Order_ID, o.User_ID, o.Profile_ID, p.Profile_name, u.Username, u.Firstname, u.Lastname, u.User_email, o.Subscription_Package, o.Subscription_Period,"
            + " o.Total_Amount, o.Discount_Amount, o.Billable_Amount, o.PaidAmount, o.Card_Type, o.IsRecurring, o.Subscription_EndDate AS Renewal_Date, o.Created_Date"
            + " FROM T_Orders o LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID LEFT JOIN T_Users u ON u.User_ID=o.User_ID WHERE o.Subscription_Period IS NOT NULL";

        public static DataTable GetAllSubcriptions(DateTime pStartDate, DateTime pEndDate)
        {
            // Both dates are cut to midnight in C#. The end bound is the day after pEndDate and is
            // exclusive, so all of the end day is included; equal dates give that one day's
            // orders.
            return DataAccess.GetDataTable(SubscriptionOrderSelect + " AND o.Created_Date>=@pStartDate AND o.Created_Date<@pEndDate + INTERVAL 1 DAY ORDER BY o.Created_Date DESC, o.Order_ID DESC",
                new { pStartDate = pStartDate.Date, pEndDate = pEndDate.Date });
        }

        public static void UpdateSubcriptionRenewalDate(DateTime pRenewalDate, int pOrderID)
        {
            // Changes the end date of the one order given.
            DataAccess.ExecuteNonQuery("UPDATE T_Orders SET Subscription_EndDate=@pRenewalDate WHERE Order_ID=@pOrderID", new { pRenewalDate, pOrderID });
        }

        public static DataTable GetUserProfileSubcription(int pUserID)
        {
            // Lists the user's subscription orders, newest first.
            return DataAccess.GetDataTable(SubscriptionOrderSelect + " AND o.User_ID=@pUserID ORDER BY o.Order_ID DESC", new { pUserID });
        }

        public static void UpdateProfileSubcriptionRecurring(bool pIsRecurring, int pOrderID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Orders SET IsRecurring=@pIsRecurring WHERE Order_ID=@pOrderID", new { pIsRecurring, pOrderID });
        }

        public static DataTable GetCreditCardDetailsByUserID(int pUserID)
        {
            // Picks the user's newest order that holds a card number; a user who never paid by
            // card gives an empty table, since AddInquiryTransactions stores NULL for non-card
            // payments.
            return DataAccess.GetDataTable("SELECT Order_ID, User_ID, Card_Number, Billing_FirstName, Billing_LastName, Card_ExpMonth, Card_ExpYear, Card_CVV, Card_Type, Billing_Address1, Billing_Address2,"
                + " Billing_City, Billing_State, Billing_Zipcode, Billing_Country FROM T_Orders WHERE User_ID=@pUserID AND Card_Number IS NOT NULL ORDER BY Order_ID DESC LIMIT 1", new { pUserID });
        }

        public static void UpdateCreditCardDetailsByUserID(int pOrderID, string pCCNumber, string pFirstName, string pLastName, int pExMonth, int pExYear, string pCvvNumber, string pCardType, string pAddress1, string pAddress2, string pCity, string pState, string pZipcode)
        {
            // The row is chosen by order id, not user id; all the card and billing columns are
            // overwritten.
            DataAccess.ExecuteNonQuery("UPDATE T_Orders SET Card_Number=@pCCNumber, Billing_FirstName=@pFirstName, Billing_LastName=@pLastName, Card_ExpMonth=@pExMonth, Card_ExpYear=@pExYear, Card_CVV=@pCvvNumber,"
                + " Card_Type=@pCardType, Billing_Address1=@pAddress1, Billing_Address2=@pAddress2, Billing_City=@pCity, Billing_State=@pState, Billing_Zipcode=@pZipcode WHERE Order_ID=@pOrderID",
                new { pOrderID, pCCNumber, pFirstName, pLastName, pExMonth, pExYear, pCvvNumber, pCardType, pAddress1, pAddress2, pCity, pState, pZipcode });
        }

        /// <summary>
        /// Moves the renewal date of the member's latest subscription of the profile
        /// </summary>
        public static int ExtendSubscriptionPeriod(int profileID, int memberID, DateTime updateRenewDate)
        {
            // MySQL's single-table UPDATE with ORDER BY and LIMIT 1 touches only the highest
            // matching Order_ID, so the result is 1 or 0.
            return DataAccess.ExecuteNonQuery("UPDATE T_Orders SET Subscription_EndDate=@updateRenewDate WHERE Profile_ID=@profileID AND User_ID=@memberID AND Subscription_Period IS NOT NULL ORDER BY Order_ID DESC LIMIT 1",
                new { profileID, memberID, updateRenewDate });
        }

        public static void PreserveSubscriptionRenewDates(string textSubscription, DateTime renewDate)
        {
            // Records the subscription text and date as given.
            DataAccess.ExecuteNonQuery("INSERT INTO T_SubscriptionRenewDates (Subscription_Text, Renew_Date) VALUES (@textSubscription, @renewDate)", new { textSubscription, renewDate });
        }

        /// <summary>
        /// Active profiles whose current subscription is paid by invoice (BillMe)
        /// </summary>
        public static DataTable getBillMeProfileDetails()
        {
            // The correlated subquery finds each profile's highest subscription Order_ID, so a
            // profile whose older order was BillMe but whose newest is not is left out. Requiring
            // p.IsActive=1 in the WHERE also drops orders with no profile row.
            return DataAccess.GetDataTable(SubscriptionOrderSelect + " AND o.Card_Type='BillMe' AND p.IsActive=1"
                + " AND o.Order_ID=(SELECT MAX(c.Order_ID) FROM T_Orders c WHERE c.Profile_ID=o.Profile_ID AND c.Subscription_Period IS NOT NULL) ORDER BY o.Subscription_EndDate, o.Order_ID");
        }

        public static DataTable getBillMedetailsbySubID(int ProfileID)
        {
            // Invoice history of the profile, newest first; insertInvoiceSendHistory writes these
            // rows.
            return DataAccess.GetDataTable("SELECT History_ID, Profile_ID, User_ID, Renewal_Amount, Initial_Name, Remarks, Created_Date FROM T_InvoiceSendHistory WHERE Profile_ID=@ProfileID ORDER BY History_ID DESC",
                new { ProfileID });
        }

        public static DataTable GetStoreItems_Renewal(int pProfileID)
        {
            // Only active modules that are linked to an order detail are listed. The detail is
            // LEFT JOINed, so a link to a missing detail still lists the module, with null item
            // columns.
            return DataAccess.GetDataTable("SELECT m.UserModule_ID, m.Profile_ID, m.User_ID, m.TabName, m.ButtonType, m.Purchase_Type, m.OrderDetails_ID, m.Expired_Date AS Renewal_Date, d.Order_ID, d.Item_Name, d.Total_Amount"
                + " FROM T_UserCustomModules m LEFT JOIN T_OrderDetails d ON d.OrderDetails_ID=m.OrderDetails_ID WHERE m.Profile_ID=@pProfileID AND m.OrderDetails_ID IS NOT NULL AND m.IsActive=1"
                + " ORDER BY m.Expired_Date, m.UserModule_ID", new { pProfileID });
        }

        public static int UpdatePackageItems(int pUserModuleID, DateTime pRenewalDate, int pProfileID, int pUserID, int orderDetailsID)
        {
            // The module, profile and user ids must all match, otherwise nothing changes and 0 is
            // returned. The module is linked to the new order detail and its expiry moved.
            return DataAccess.ExecuteNonQuery("UPDATE T_UserCustomModules SET Expired_Date=@pRenewalDate, OrderDetails_ID=@orderDetailsID, Modify_Date=NOW() WHERE UserModule_ID=@pUserModuleID AND Profile_ID=@pProfileID AND User_ID=@pUserID",
                new { pUserModuleID, pRenewalDate, pProfileID, pUserID, orderDetailsID });
        }
        #endregion

        #region Inquiry orders and invoices
        /// <summary>
        /// The Item_Type written for the subscription line in AddInquiryTransactions.
        /// </summary>
        private const int NewRegistrationItem = 10000;

        /// <summary>
        /// Makes the inquiry's subscription order, with its one detail row, and counts the discount code as used; gives the order's id
        /// </summary>
        public static int AddInquiryTransactions(int inquiryID, int subPeriod, decimal totalAmt, decimal discount, decimal billableAmt, string address1, string address2, string city, string state, string zipcode, string ccnumber, string ccfirstname, string cclastname, int ccmonth, int ccyear, string ccvv, string cType, string country, int userID, bool isCard, string checkNumber, bool status, string discountCode, string purchageOrderNo, bool isRecurring, decimal? oneTimeSetupFee)
        {
            // One transaction. INSERT ... SELECT copies profile, package and sales person from the
            // inquiry, so an unknown inquiry inserts no order. End date is today plus subPeriod
            // months; PaidAmount is billableAmt only when status is true (total 120, discount 20,
            // billable 100, status false: paid 0). Card columns are filled only when isCard,
            // Check_Number only when not. The detail INSERT reads the order id from
            // LAST_INSERT_ID(), which then becomes the detail's id, so the final SELECT maps that
            // detail back to its Order_ID. The promo UPDATE leaves LAST_INSERT_ID unchanged; a
            // null discountCode matches no promo row.
            return Convert.ToInt32(DataAccess.ExecuteScalar("START TRANSACTION;"
                + " INSERT INTO T_Orders (User_ID, Profile_ID, Inquiry_ID, PurchaseOrder_No, SalesPersonID, Subscription_Period, SubscriptionType_ID, Subscription_Package, Subscription_EndDate, Total_Amount, Discount_Amount, OneTimeSetup_Fee,"
                + " Billable_Amount, PaidAmount, Billing_FirstName, Billing_LastName, Billing_Address1, Billing_Address2, Billing_City, Billing_State, Billing_Zipcode, Billing_Country,"
                + " Card_Number, Card_ExpMonth, Card_ExpYear, Card_CVV, Card_Type, Check_Number, IsRecurring)"
                + " SELECT @userID, Profile_ID, Inquiry_ID, @purchageOrderNo, SalesPerson_ID, @subPeriod, (SELECT p.SubscriptionType_ID FROM T_Profiles p WHERE p.Profile_ID=T_Inquiries.Profile_ID), Subscription_Package, CURDATE() + INTERVAL @subPeriod MONTH, @totalAmt, @discount, @oneTimeSetupFee,"
                + " @billableAmt, IF(@status, @billableAmt, 0), @ccfirstname, @cclastname, @address1, @address2, @city, @state, @zipcode, @country,"
                + " IF(@isCard, @ccnumber, NULL), IF(@isCard, @ccmonth, NULL), IF(@isCard, @ccyear, NULL), IF(@isCard, @ccvv, NULL), @cType, IF(@isCard, NULL, @checkNumber), @isRecurring"
                + " FROM T_Inquiries WHERE Inquiry_ID=@inquiryID;"
                + " INSERT INTO T_OrderDetails (Order_ID, Item_Type, Item_Name, Total_Amount, Discount_Code, Discount_Amount, OrderBillable_Amt)"
                + " SELECT LAST_INSERT_ID(), @itemType, Subscription_Package, @totalAmt, @discountCode, @discount, @billableAmt FROM T_Inquiries WHERE Inquiry_ID=@inquiryID;"
                + " UPDATE T_Promocodes SET Used_Count=Used_Count+1 WHERE Promocode_Name=@discountCode AND IsArchive=0;"
                + " COMMIT; SELECT Order_ID FROM T_OrderDetails WHERE OrderDetails_ID=LAST_INSERT_ID();",
                new { inquiryID, subPeriod, totalAmt, discount, billableAmt, address1, address2, city, state, zipcode, ccnumber, ccfirstname, cclastname, ccmonth, ccyear, ccvv, cType, country, userID, isCard, checkNumber, status,
                    discountCode, purchageOrderNo, isRecurring, oneTimeSetupFee, itemType = NewRegistrationItem }));
        }

        /// <summary>
        /// Gives the order to the inquiry's new account and marks it as the inquiry's order
        /// </summary>
        public static void UpdateInquiryTransaction(int orderID, int inquiryID, int userID)
        {
            // A multi-table UPDATE that changes the order and the inquiry in one statement. The
            // inner join on the inquiry means an unknown inquiry changes nothing. IFNULL keeps the
            // order's subscription type when the profile has none or is missing.
            DataAccess.ExecuteNonQuery("UPDATE T_Orders o JOIN T_Inquiries i ON i.Inquiry_ID=@inquiryID LEFT JOIN T_Profiles p ON p.Profile_ID=i.Profile_ID"
                + " SET o.User_ID=@userID, o.Profile_ID=i.Profile_ID, o.SubscriptionType_ID=IFNULL(p.SubscriptionType_ID, o.SubscriptionType_ID), i.Order_ID=o.Order_ID WHERE o.Order_ID=@orderID",
                new { orderID, inquiryID, userID });
        }

        public static int AddCheckInvoice(int inquiryID, string purchaseOrderNo, string invoiceEmail, decimal invoiceAmount, string package, decimal? oneTimeSetFee, decimal invoiceDiscount, string customNotes, bool isUpgrade)
        {
            // Gives the new invoice id from the same batch.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_InquiryInvoices (Inquiry_ID, PurchaseOrder_No, Invoice_Email, Invoice_Amount, Package, OneTimeSetup_Fee, Invoice_Discount, Custom_Notes, IsUpgrade)"
                + " VALUES (@inquiryID, @purchaseOrderNo, @invoiceEmail, @invoiceAmount, @package, @oneTimeSetFee, @invoiceDiscount, @customNotes, @isUpgrade); SELECT LAST_INSERT_ID();",
                new { inquiryID, purchaseOrderNo, invoiceEmail, invoiceAmount, package, oneTimeSetFee, invoiceDiscount, customNotes, isUpgrade }));
        }

        public static void AddSubscriptionPackage(int inquiryID, string package)
        {
            // Stores the package that AddInquiryTransactions later copies into the order and its
            // detail row.
            DataAccess.ExecuteNonQuery("UPDATE T_Inquiries SET Subscription_Package=@package WHERE Inquiry_ID=@inquiryID", new { inquiryID, package });
        }

        public static DataTable GetInquiryInvoice(int inquiryID, bool isUpgrade)
        {
            // Only invoices matching the upgrade flag are listed, newest first; the inner join
            // needs the inquiry to exist.
            return DataAccess.GetDataTable("SELECT v.Invoice_ID, v.Inquiry_ID, v.PurchaseOrder_No, v.Invoice_Email, v.Invoice_Amount, v.Package, v.OneTimeSetup_Fee, v.Invoice_Discount, v.Custom_Notes, v.IsUpgrade, v.Created_Date,"
                + " i.Agency_Name, i.FirstName, i.LastName, i.Vertical FROM T_InquiryInvoices v JOIN T_Inquiries i ON i.Inquiry_ID=v.Inquiry_ID WHERE v.Inquiry_ID=@inquiryID AND v.IsUpgrade=@isUpgrade"
                + " ORDER BY v.Invoice_ID DESC", new { inquiryID, isUpgrade });
        }

        public static void UpdateVerifyStatus(int inquiryID, string verifyStatus, bool isUpgrade)
        {
            // The status changes only when the inquiry's IsUpgrade also matches, otherwise nothing
            // is updated.
            DataAccess.ExecuteNonQuery("UPDATE T_Inquiries SET Status=@verifyStatus WHERE Inquiry_ID=@inquiryID AND IsUpgrade=@isUpgrade", new { inquiryID, verifyStatus, isUpgrade });
        }

        public static DataTable FillTrainingUsersData()
        {
            // Lists training users with one row per profile, and users without a profile included.
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Mobile_Number, u.Vertical, u.Created_Date, p.Profile_ID, p.Profile_name FROM T_Users u"
                + " LEFT JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE u.IsTraining=1 ORDER BY u.Created_Date DESC, u.User_ID DESC");
        }

        public static void insertInvoiceSendHistory(int ProfileID, int UserId, decimal RenewalAmount, string InitialName, string Remarks)
        {
            // Adds one send record, which getBillMedetailsbySubID lists for the profile.
            DataAccess.ExecuteNonQuery("INSERT INTO T_InvoiceSendHistory (Profile_ID, User_ID, Renewal_Amount, Initial_Name, Remarks) VALUES (@ProfileID, @UserId, @RenewalAmount, @InitialName, @Remarks)",
                new { ProfileID, UserId, RenewalAmount, InitialName, Remarks });
        }
        #endregion

        #region Promo codes and access codes
        /// <summary>
        /// Column list only; callers add "FROM T_Promocodes p" because every column uses the p
        /// alias.
        /// </summary>
        private const string PromocodeColumns = "SELECT p.Promocode_ID, p.Promocode_Name, p.Domain_Name, p.IsSingle, p.Allowed_Count, p.Used_Count, p.IsAutoGenerated, p.Product_ID, p.Product_Price, p.Product_Amt_Charged,"
            + " p.Setup_Fee, p.Setup_Fee_Charged, p.IsLifeTime, p.Expiry_Date, p.Description, p.Valid_For, p.Duration, p.IsProduct, p.IsDollarAmount, p.IsArchive, p.Initial_First, p.Initial_Last, p.Created_User, p.Created_Date";
        /// <summary>
        /// A code is usable when unarchived and either lifetime, without an expiry, or expiring
        /// today or later, so the expiry day itself still counts.
        /// </summary>
        private const string PromocodeUsable = " AND p.IsArchive=0 AND (p.IsLifeTime=1 OR p.Expiry_Date IS NULL OR p.Expiry_Date>=CURDATE())";
        /// <summary>
        /// 36 symbols; GenerateNewPromocode indexes into this string.
        /// </summary>
        private const string PromoCodeCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        /// <summary>
        /// The codes of a list tab: "Archived", "Expired", or else the active ones
        /// </summary>
        private static string PromocodeTab(string tab)
        {
            // "Expired" needs a non-lifetime code with an expiry before today, so codes with a
            // NULL Expiry_Date never land there. Any other tab text, null included, gives the
            // usable codes.
            return tab == "Archived" ? " AND p.IsArchive=1" : tab == "Expired" ? " AND p.IsArchive=0 AND p.IsLifeTime=0 AND p.Expiry_Date<CURDATE()" : PromocodeUsable;
        }

        /// <summary>
        /// Adds the code unless an unarchived code has that name; gives the code added, or "" when the name is taken
        /// </summary>
        public static string InsertPromoCode(string pDoaminName, bool isSingle, int pAllowedCount, bool isAutoGenerated, string pPromocodeName, int productId, decimal productPrice, decimal productAmtCharged, decimal? setupFee, decimal? setupFeeCharged, bool isLifeTime, string initialFirst, string initialLast, DateTime pPromocodeExDate, string pDescription, int pValidFor, int pCreatedUser, int? pDuration, bool pIsProduct, bool isDollarAmount)
        {
            // SELECT ... FROM DUAL WHERE NOT EXISTS produces one row or none, so the insert adds
            // at most one code. Only unarchived codes block the name, so an archived code's name
            // can be reused.
            int added = DataAccess.ExecuteNonQuery("INSERT INTO T_Promocodes (Promocode_Name, Domain_Name, IsSingle, Allowed_Count, IsAutoGenerated, Product_ID, Product_Price, Product_Amt_Charged, Setup_Fee, Setup_Fee_Charged,"
                + " IsLifeTime, Initial_First, Initial_Last, Expiry_Date, Description, Valid_For, Created_User, Duration, IsProduct, IsDollarAmount)"
                + " SELECT @pPromocodeName, @pDoaminName, @isSingle, @pAllowedCount, @isAutoGenerated, @productId, @productPrice, @productAmtCharged, @setupFee, @setupFeeCharged, @isLifeTime, @initialFirst, @initialLast,"
                + " @pPromocodeExDate, @pDescription, @pValidFor, @pCreatedUser, @pDuration, @pIsProduct, @isDollarAmount FROM DUAL"
                + " WHERE NOT EXISTS (SELECT 1 FROM T_Promocodes WHERE Promocode_Name=@pPromocodeName AND IsArchive=0)",
                new { pDoaminName, isSingle, pAllowedCount, isAutoGenerated, pPromocodeName, productId, productPrice, productAmtCharged, setupFee, setupFeeCharged, isLifeTime, initialFirst, initialLast, pPromocodeExDate,
                    pDescription, pValidFor, pCreatedUser, pDuration, pIsProduct, isDollarAmount });
            // ExecuteNonQuery reports 1 when the row went in and 0 when the name was taken.
            return added > 0 ? pPromocodeName : "";
        }

        public static DataTable GetAllPromocodes(int pUserID, string type)
        {
            // pUserID 0 lists codes from every creator; the tab text picks archived, expired or
            // usable codes.
            return DataAccess.GetDataTable(PromocodeColumns + " FROM T_Promocodes p WHERE (@pUserID=0 OR p.Created_User=@pUserID)" + PromocodeTab(type) + " ORDER BY p.Created_Date DESC, p.Promocode_ID DESC",
                new { pUserID });
        }

        /// <summary>
        /// A random code of eight letters and digits that no promo code has yet
        /// </summary>
        public static string GenerateNewPromocode()
        {
            // The generator is disposed by the using block when the loop returns.
            using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                // Repeats until a candidate is unused; each try draws new random bytes.
                while (true)
                {
                    byte[] bytes = new byte[8];
                    random.GetBytes(bytes);
                    char[] code = new char[bytes.Length];
                    for (int i = 0; i < bytes.Length; i++)
                        code[i] = PromoCodeCharacters[bytes[i] % PromoCodeCharacters.Length];
                    // This count includes archived codes, so it is stricter than InsertPromoCode's
                    // check, which ignores archived names.
                    if (Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_Promocodes WHERE Promocode_Name=@code", new { code = new string(code) })) == 0)
                        return new string(code);
                }
            }
        }

        /// <summary>
        /// The code when it can be used for the inquiry: of the inquiry's vertical, not archived, expired or used up
        /// </summary>
        public static DataTable ValidatePromoCode(string promoCode, int inquiryID, bool isUpgrade)
        {
            // The inquiry joins on both id and upgrade flag, so a mismatch gives no rows.
            // Single-use codes need Used_Count below Allowed_Count, while other codes have no
            // usage cap. The code's domain must equal the inquiry's vertical or be one of the
            // domains that T_Verticals lists for it. An empty table means the code cannot be used.
            return DataAccess.GetDataTable(PromocodeColumns + " FROM T_Promocodes p JOIN T_Inquiries i ON i.Inquiry_ID=@inquiryID AND i.IsUpgrade=@isUpgrade"
                + " WHERE p.Promocode_Name=@promoCode" + PromocodeUsable + " AND (p.IsSingle=0 OR p.Used_Count<p.Allowed_Count)"
                + " AND (p.Domain_Name=i.Vertical OR p.Domain_Name IN (SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=i.Vertical))", new { promoCode, inquiryID, isUpgrade });
        }

        public static DataTable GetBusinessAccessCodes()
        {
            // Lists codes of profiles that still exist, grouped by profile name.
            return DataAccess.GetDataTable("SELECT a.AccessCode_ID, a.Profile_ID, p.Profile_name, p.Vertical, a.Access_Code, a.Created_Date FROM T_BusinessAccessCodes a JOIN T_Profiles p ON p.Profile_ID=a.Profile_ID"
                + " ORDER BY p.Profile_name, a.Profile_ID, a.Access_Code");
        }

        /// <summary>
        /// Deletes the profile's code, or all its codes when the type is "All"
        /// </summary>
        public static int DeleteAccessCodes(int ProfileID, string type, string AccessCode)
        {
            // type "All" drops the code condition and removes every code of the profile; any other
            // type deletes only the exact code. The result is the number of rows deleted.
            return DataAccess.ExecuteNonQuery("DELETE FROM T_BusinessAccessCodes WHERE Profile_ID=@ProfileID AND (@type='All' OR Access_Code=@AccessCode)", new { ProfileID, type, AccessCode });
        }

        /// <summary>
        /// Gives the code to the profile, in place of its other codes when isDelete; gives the code's id, or 0 when another profile has the code
        /// </summary>
        public static int CreateUpdateAccessCodes(int ProfileID, string AccessCode, bool isDelete)
        {
            var values = new { ProfileID, AccessCode };
            // A code held by any other profile is refused before anything changes, which gives 0.
            if (Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_BusinessAccessCodes WHERE Access_Code=@AccessCode AND Profile_ID<>@ProfileID", values)) > 0)
                return 0;
            // With isDelete, the profile's codes are removed first, so the new code is its only
            // one. If the insert hits a duplicate key, LAST_INSERT_ID(AccessCode_ID) records the
            // existing row's id, so the SELECT returns it; for example, a code the profile already
            // holds as id 12 gives 12 when isDelete is false, and a new id when it is true.
            return Convert.ToInt32(DataAccess.ExecuteScalar((isDelete ? "DELETE FROM T_BusinessAccessCodes WHERE Profile_ID=@ProfileID; " : "")
                + "INSERT INTO T_BusinessAccessCodes (Profile_ID, Access_Code) VALUES (@ProfileID, @AccessCode) ON DUPLICATE KEY UPDATE AccessCode_ID=LAST_INSERT_ID(AccessCode_ID); SELECT LAST_INSERT_ID();", values));
        }

        public static void ArchivePromocodes(bool IsArchive, int PromocodeID)
        {
            // true archives and false restores; archived codes stop passing PromocodeUsable.
            DataAccess.ExecuteNonQuery("UPDATE T_Promocodes SET IsArchive=@IsArchive WHERE Promocode_ID=@PromocodeID", new { IsArchive, PromocodeID });
        }

        /// <summary>
        /// Codes of the tab whose name or description holds the text, of the vertical (name or domain) and made between the dates, each filter skipped when empty
        /// </summary>
        public static DataTable GetPromocodesBySearch(string vertical, string SearchText, string TabValue, string fromDate, string toDate)
        {
            // Each filter turns off when its input is empty. The dates are parsed and cut to
            // midnight in C#, and the end bound is the day after toDate and exclusive, so the
            // whole end day counts. Vertical matching works as in ValidatePromoCode, and the text
            // is searched in both code name and description.
            return DataAccess.GetDataTable(PromocodeColumns + " FROM T_Promocodes p WHERE (IFNULL(@vertical, '')='' OR p.Domain_Name=@vertical OR p.Domain_Name IN (SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical))"
                + " AND (IFNULL(@SearchText, '')='' OR p.Promocode_Name LIKE CONCAT('%', @SearchText, '%') OR p.Description LIKE CONCAT('%', @SearchText, '%'))"
                + " AND (@fromDate IS NULL OR p.Created_Date>=@fromDate) AND (@toDate IS NULL OR p.Created_Date<@toDate + INTERVAL 1 DAY)" + PromocodeTab(TabValue)
                + " ORDER BY p.Created_Date DESC, p.Promocode_ID DESC",
                new { vertical, SearchText, fromDate = string.IsNullOrEmpty(fromDate) ? (DateTime?)null : Convert.ToDateTime(fromDate).Date, toDate = string.IsNullOrEmpty(toDate) ? (DateTime?)null : Convert.ToDateTime(toDate).Date });
        }
        #endregion

        #region Sub-apps, webinars, branded apps and activity log
        /// <summary>
        /// The inner join on orders drops requests whose order is gone, while the profile is LEFT
        /// JOINed.
        /// </summary>
        private const string BrandedAppRequestSelect = "SELECT r.BrandedAppRequest_ID, r.BrandedApp_OrderId, r.Request_Details, r.Status, r.Created_Date, b.Profile_ID, b.App_Name, b.App_Version, p.Profile_name"
            + " FROM T_BrandedAppRequests r JOIN T_BrandedAppOrders b ON b.BrandedApp_OrderId=r.BrandedApp_OrderId LEFT JOIN T_Profiles p ON p.Profile_ID=b.Profile_ID";

        /// <summary>
        /// Active admin and admin-staff users (UtilitiesBLL.RoleTypes 3 and 4)
        /// </summary>
        public static DataTable GetCSUsers()
        {
            // Archived state is not checked, only Role_ID and IsActive.
            return DataAccess.GetDataTable("SELECT User_ID, Username, Firstname, Lastname, User_email, Role_ID FROM T_Users WHERE Role_ID IN (3, 4) AND IsActive=1 ORDER BY Firstname, Lastname, User_ID");
        }

        /// <summary>
        /// The name of the parent app when the user's profile is a sub-app, else ""
        /// </summary>
        public static string CheckSubApp(int userId)
        {
            // The inner self-join finds a row only when the profile has a parent. Convert.ToString
            // turns a null or DBNull scalar into "". With several sub-app profiles and no ORDER
            // BY, LIMIT 1 gives one of them.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT parent.Profile_name FROM T_Profiles p JOIN T_Profiles parent ON parent.Profile_ID=p.Parent_ProfileID WHERE p.User_ID=@userId LIMIT 1", new { userId }));
        }

        public static DataTable GetAllActiveSubApps()
        {
            // Only the sub-app has to be active; the parent's state is not checked.
            return DataAccess.GetDataTable("SELECT p.Profile_ID, p.User_ID, p.Profile_name, p.Vertical, p.Parent_ProfileID, parent.Profile_name AS Parent_ProfileName, p.Created_Date FROM T_Profiles p"
                + " JOIN T_Profiles parent ON parent.Profile_ID=p.Parent_ProfileID WHERE p.IsActive=1 ORDER BY parent.Profile_name, p.Profile_name, p.Profile_ID");
        }

        public static DataTable GetAllWebnairs()
        {
            // COUNT over the LEFT JOIN gives 0 for webinars without registrations; only active
            // webinars are listed.
            return DataAccess.GetDataTable("SELECT w.SystemTip_ID, w.Webinar_Title, w.Webinar_Date, COUNT(r.Registration_ID) AS Registrations_Count FROM T_Webinars w"
                + " LEFT JOIN T_WebinarRegistrations r ON r.SystemTip_ID=w.SystemTip_ID WHERE w.IsActive=1 GROUP BY w.SystemTip_ID, w.Webinar_Title, w.Webinar_Date ORDER BY w.Webinar_Date DESC, w.SystemTip_ID DESC");
        }

        public static DataTable GetAllRegistrationsByTipId(int systemTipId, out string webnairtitle)
        {
            // The title comes from a separate query before the list is read.
            webnairtitle = WebinarTitle(systemTipId);
            return DataAccess.GetDataTable("SELECT Registration_ID, SystemTip_ID, FirstName, LastName, Email, Phone, Organization, Created_Date FROM T_WebinarRegistrations WHERE SystemTip_ID=@systemTipId"
                + " ORDER BY Created_Date, Registration_ID", new { systemTipId });
        }

        public static DataTable GetAllEmailsByTipId(int systemTipId, out string webnairtitle)
        {
            webnairtitle = WebinarTitle(systemTipId);
            // DISTINCT lists each email once even when someone registered more than once.
            return DataAccess.GetDataTable("SELECT DISTINCT Email FROM T_WebinarRegistrations WHERE SystemTip_ID=@systemTipId ORDER BY Email", new { systemTipId });
        }

        private static string WebinarTitle(int systemTipId)
        {
            // Convert.ToString gives "" when no webinar has this id.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Webinar_Title FROM T_Webinars WHERE SystemTip_ID=@systemTipId", new { systemTipId }));
        }

        /// <summary>
        /// Branded app orders of the vertical, of the user when given, whose profile name holds the text when given
        /// </summary>
        public static DataTable GetBrandedAppUsers(string vertical, int? userId, string profileName)
        {
            // A null or empty vertical or profile name, or a null userId, turns that filter off;
            // the profile name is matched anywhere in the text.
            return DataAccess.GetDataTable("SELECT b.BrandedApp_OrderId, b.Profile_ID, b.User_ID, b.Order_ID, b.App_Name, b.App_Version, b.Created_Date, p.Profile_name, p.Vertical, u.Username, u.Firstname, u.Lastname"
                + " FROM T_BrandedAppOrders b JOIN T_Profiles p ON p.Profile_ID=b.Profile_ID LEFT JOIN T_Users u ON u.User_ID=b.User_ID WHERE (IFNULL(@vertical, '')='' OR p.Vertical=@vertical)"
                + " AND (@userId IS NULL OR b.User_ID=@userId) AND (IFNULL(@profileName, '')='' OR p.Profile_name LIKE CONCAT('%', @profileName, '%')) ORDER BY p.Profile_name, b.BrandedApp_OrderId",
                new { vertical, userId, profileName });
        }

        public static void UpdateMemberAppVersion(int brandedOrderId, string version)
        {
            // Stores the version text given; GetBrandedAppRequestByRequestID and the request list
            // show App_Version.
            DataAccess.ExecuteNonQuery("UPDATE T_BrandedAppOrders SET App_Version=@version WHERE BrandedApp_OrderId=@brandedOrderId", new { brandedOrderId, version });
        }

        public static DataTable GetBrandedAppAdditionalRequest(int BrandedApp_OrderId)
        {
            // Lists the order's requests, newest first.
            return DataAccess.GetDataTable(BrandedAppRequestSelect + " WHERE r.BrandedApp_OrderId=@BrandedApp_OrderId ORDER BY r.Created_Date DESC, r.BrandedAppRequest_ID DESC", new { BrandedApp_OrderId });
        }

        public static DataTable GetBrandedAppRequestByRequestID(int brandedAppRequestID)
        {
            return DataAccess.GetDataTable(BrandedAppRequestSelect + " WHERE r.BrandedAppRequest_ID=@brandedAppRequestID", new { brandedAppRequestID });
        }

        public static int InsertActivityLog(int activityId, string Title, string editHTML, string previewHtml, string DomainName, int? ProfileID, DateTime? expiryDate)
        {
            // ProfileID and expiryDate may be null and are then stored as NULL.
            var values = new { activityId, Title, editHTML, previewHtml, DomainName, ProfileID, expiryDate };
            // activityId 0 inserts a new entry; any other value updates that row.
            if (activityId == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ActivityLogs (Title, Edit_HTML, Preview_HTML, Domain_Name, Profile_ID, Expiry_Date)"
                    + " VALUES (@Title, @editHTML, @previewHtml, @DomainName, @ProfileID, @expiryDate); SELECT LAST_INSERT_ID();", values));
            }
            // Modified_Date takes the server clock on updates only. An unknown activityId updates
            // nothing but is still returned.
            DataAccess.ExecuteNonQuery("UPDATE T_ActivityLogs SET Title=@Title, Edit_HTML=@editHTML, Preview_HTML=@previewHtml, Domain_Name=@DomainName, Profile_ID=@ProfileID, Expiry_Date=@expiryDate, Modified_Date=NOW()"
                + " WHERE Activity_ID=@activityId", values);
            return activityId;
        }

        public static void DeleteActivityLog(int activityID)
        {
            // A hard delete; the row is removed, not flagged.
            DataAccess.ExecuteNonQuery("DELETE FROM T_ActivityLogs WHERE Activity_ID=@activityID", new { activityID });
        }
        #endregion
    }
}
