/*
 * Stores linked social accounts in one table, T_SocialMediaAccounts, told apart by Media_Type.
 * Facebook pages live in T_FacebookPages and are tied to an account through FbProfileID, not
 * through SocialMedia_ID. Account inserts send a DELETE and then an INSERT in one command string,
 * so saving the same link again replaces the row instead of adding another. Pages are upserted on
 * their table key instead. Reads return DataTables straight from the SQL, and every method is
 * static, so the only ordering rules are the ones inside each SQL batch.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    /// <summary>
    /// Facebook and Twitter accounts linked for auto-sharing, and the history of what was shared
    /// </summary>
    public static class SocialMediaAutoShareDAL
    {
        #region Facebook
        /// <summary>
        /// The delete matches on Profile_ID and FbProfileID together. A profile can therefore keep
        /// several Facebook accounts, but relinking the same one leaves a single row: for example,
        /// calling this twice for profile 7 with the same FbProfileID ends with one row. The DELETE
        /// must come before the INSERT in the batch for that to hold.
        /// </summary>
        public static void InsertFacebookProfileDate(int profileID, int userId, int createduserId, string profileName, string fbProfileID, string userAccessToken, string appAccessToken, bool isAutoShare, bool isDefault)
        {
            DataAccess.ExecuteNonQuery("DELETE FROM T_SocialMediaAccounts WHERE Profile_ID=@profileID AND Media_Type='Facebook' AND FbProfileID=@fbProfileID;"
                + " INSERT INTO T_SocialMediaAccounts (Profile_ID, User_ID, Created_User_ID, Media_Type, Profile_Name, FbProfileID, FbUserAccessToken, FbAppAccessToken, IsAutoShare, IsDefault)"
                + " VALUES (@profileID, @userId, @createduserId, 'Facebook', @profileName, @fbProfileID, @userAccessToken, @appAccessToken, @isAutoShare, @isDefault)",
                new { profileID, userId, createduserId, profileName, fbProfileID, userAccessToken, appAccessToken, isAutoShare, isDefault });
        }

        /// <summary>
        /// When the insert collides with an existing key, every other column is overwritten. A page
        /// can therefore move to another FbProfileID or Profile_ID, and its stored token is
        /// refreshed.
        /// </summary>
        public static void InsertFacebookPagesData(string pageId, string pageName, string fbWallID, string pageToken, bool isDefault, int profileID)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_FacebookPages (PageId, PageName, FbProfileID, PageAccessToken, PageDefault, Profile_ID) VALUES (@pageId, @pageName, @fbWallID, @pageToken, @isDefault, @profileID)"
                + " ON DUPLICATE KEY UPDATE PageName=@pageName, FbProfileID=@fbWallID, PageAccessToken=@pageToken, PageDefault=@isDefault, Profile_ID=@profileID",
                new { pageId, pageName, fbWallID, pageToken, isDefault, profileID });
        }

        /// <summary>
        /// Convert.ToString turns a null or DBNull scalar into an empty string, so a missing page
        /// comes back as "" rather than null.
        /// </summary>
        public static string GetPageAccessTokenByPageID(string pageId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT PageAccessToken FROM T_FacebookPages WHERE PageId=@pageId", new { pageId }));
        }

        /// <summary>
        /// The LEFT JOIN gives one row per page of each Facebook account on the profile, and one
        /// row with null page columns for an account with no pages. For example, an account with
        /// two pages gives two rows, and an account with none gives one row whose PageId is null.
        /// </summary>
        public static DataTable GetExistingUserData(int profileID)
        {
            DataTable dt = DataAccess.GetDataTable("SELECT a.SocialMedia_ID, a.Profile_ID, a.User_ID, a.Profile_Name, a.FbProfileID, a.FbUserAccessToken, a.FbAppAccessToken, a.IsAutoShare, a.IsDefault,"
                + " p.PageId, p.PageName, p.PageDefault FROM T_SocialMediaAccounts a LEFT JOIN T_FacebookPages p ON p.FbProfileID=a.FbProfileID"
                + " WHERE a.Profile_ID=@profileID AND a.Media_Type='Facebook' ORDER BY a.SocialMedia_ID, p.PageName", new { profileID });
            // Rows from accounts without pages have a null PageDefault after the LEFT JOIN;
            // setting them to false leaves a boolean in every row of that column.
            foreach (DataRow dr in dt.Select("PageDefault IS NULL"))
                dr["PageDefault"] = false;
            return dt;
        }

        /// <summary>
        /// ID is a FbProfileID, not a SocialMedia_ID. Type "Page" updates one page, matched by both
        /// its PageId and its owning FbProfileID. Any other Type, null included, updates the
        /// account's IsDefault instead. Only the matched rows change; other rows keep their default
        /// flags.
        /// </summary>
        public static void SetDefaultFBWall(string ID, bool updateFlag, string Type, string pageID)
        {
            if (Type == "Page")
                DataAccess.ExecuteNonQuery("UPDATE T_FacebookPages SET PageDefault=@updateFlag WHERE PageId=@pageID AND FbProfileID=@ID", new { ID, updateFlag, pageID });
            else
                DataAccess.ExecuteNonQuery("UPDATE T_SocialMediaAccounts SET IsDefault=@updateFlag WHERE FbProfileID=@ID AND Media_Type='Facebook'", new { ID, updateFlag });
        }
        #endregion

        #region Twitter
        /// <summary>
        /// The delete matches on User_ID alone, unlike the Facebook insert. After this call the
        /// user has exactly one Twitter row, whichever profile it is attached to. Facebook-only
        /// columns are not set on this row.
        /// </summary>
        public static void InsertTwitterData(string twrToken, string pin, string userName, bool isAutoPost, int userId, int createdUserId, int profileID)
        {
            DataAccess.ExecuteNonQuery("DELETE FROM T_SocialMediaAccounts WHERE User_ID=@userId AND Media_Type='Twitter';"
                + " INSERT INTO T_SocialMediaAccounts (Profile_ID, User_ID, Created_User_ID, Media_Type, Twitter_UserName, TwitterAccessToken, TwitterPin, IsAutoShare)"
                + " VALUES (@profileID, @userId, @createdUserId, 'Twitter', @userName, @twrToken, @pin, @isAutoPost)",
                new { twrToken, pin, userName, isAutoPost, userId, createdUserId, profileID });
        }

        /// <summary>
        /// Returns an empty table when the user has no Twitter link.
        /// </summary>
        public static DataTable GetTwitterDataByUserID(int userID)
        {
            return DataAccess.GetDataTable("SELECT SocialMedia_ID, Profile_ID, User_ID, Twitter_UserName, TwitterAccessToken, TwitterPin, IsAutoShare FROM T_SocialMediaAccounts WHERE User_ID=@userID AND Media_Type='Twitter'",
                new { userID });
        }

        /// <summary>
        /// Despite its name, this only toggles IsAutoShare, and it does so on every Twitter row of
        /// the user.
        /// </summary>
        public static void SetDefaultTwitterWall(int userID, bool isAutoShare)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_SocialMediaAccounts SET IsAutoShare=@isAutoShare WHERE User_ID=@userID AND Media_Type='Twitter'", new { userID, isAutoShare });
        }
        #endregion

        /// <summary>
        /// Pages are found by joining to the accounts, so their DELETE has to run before the
        /// account DELETE removes the rows the join needs. Account rows whose FbProfileID is NULL
        /// match no page, because NULL equals nothing in SQL.
        /// </summary>
        public static void DeleteSocialMediaData(int userID, string mediaType)
        {
            DataAccess.ExecuteNonQuery("DELETE p FROM T_FacebookPages p JOIN T_SocialMediaAccounts a ON a.FbProfileID=p.FbProfileID WHERE a.User_ID=@userID AND a.Media_Type=@mediaType;"
                + " DELETE FROM T_SocialMediaAccounts WHERE User_ID=@userID AND Media_Type=@mediaType", new { userID, mediaType });
        }

        /// <summary>
        /// Newest sends come first; all media types are mixed together, and Media_Type tells them
        /// apart.
        /// </summary>
        public static DataTable GetSharedMediaHistory(int UserID)
        {
            return DataAccess.GetDataTable("SELECT AutoShare_ID, Content_Type, Content_ID, Content_Title, Send_Status, Send_Date, Media_Type, Sent_Flag FROM T_AutoShareDetails WHERE User_ID=@UserID ORDER BY Send_Date DESC",
                new { UserID });
        }
    }
}
