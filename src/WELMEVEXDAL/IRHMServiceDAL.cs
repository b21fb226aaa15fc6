/*
 * Serves the mobile app's directory: profile searches rank active profiles by distance from the
 * caller's coordinates and can cap that distance by a radius, while the other methods store
 * contact messages, register or remove devices per profile, list them for push notifications and
 * log each push. The shared fragments Distance, ProfileSelect and WithinRadius are concatenated
 * into each profile query and read @lat, @lng and @radius, so every such caller passes properties
 * named lat, lng and radius.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    /// <summary>
    /// The mobile app's directory of business profiles, its contact messages and its registered devices
    /// </summary>
    public static class IRHMServiceDAL
    {
        private const string Distance = "3959 * ACOS(LEAST(1, COS(RADIANS(@lat)) * COS(RADIANS(p.latitude1)) * COS(RADIANS(p.longitude1) - RADIANS(@lng)) + SIN(RADIANS(@lat)) * SIN(RADIANS(p.latitude1))))";
        private const string ProfileSelect = "SELECT p.*, u.Username, u.User_email, " + Distance + " AS Distance FROM T_Profiles p JOIN T_Users u ON u.User_ID=p.User_ID WHERE p.IsActive=1";
        /// <summary>
        /// A null, empty, zero or negative radius turns the filter off, since '' compares as 0;
        /// otherwise, e.g. radius "10", only profiles with Distance of at most 10 remain. The
        /// formula is repeated because WHERE cannot use the select alias.
        /// </summary>
        private const string WithinRadius = " AND (IFNULL(@radius, '')<=0 OR " + Distance + "<=@radius)";

        public static DataTable GetAllCategories()
        {
            return DataAccess.GetDataTable("SELECT Industry_ID, Industry_name FROM T_Industries WHERE IsActive=1 ORDER BY Industry_name");
        }

        public static DataTable GetSearchResult(string pKeyword, string pCatType, string platitude1, string plongitude1, string pRadius)
        {
            // An empty keyword matches every profile; CONCAT_WS skips NULL columns, so a missing
            // display name or keyword list does not blank the searched text. A category of '' or
            // '0' means every industry.
            return DataAccess.GetDataTable(ProfileSelect + " AND (IFNULL(@pKeyword, '')='' OR CONCAT_WS(' ', p.Profile_name, p.Profile_displayname, p.Business_Keywords) LIKE CONCAT('%', @pKeyword, '%'))"
                + " AND (IFNULL(@pCatType, '') IN ('', '0') OR p.Industry_ID=@pCatType)" + WithinRadius + " ORDER BY Distance, p.Profile_name",
                new { pKeyword, pCatType, lat = platitude1, lng = plongitude1, radius = pRadius });
        }

        /// <summary>
        /// Type 2: the profile by its ID; otherwise the profiles with the business code, within the radius when one is given
        /// </summary>
        public static DataTable GetProfiledetailsByBCode(string pBCode, int pProfileID, string pType, string latitude2, string longitude2, string radius)
        {
            // pType is compared as the string '2'; any other value, null included, falls to the
            // BCode match.
            return DataAccess.GetDataTable(ProfileSelect + " AND IF(@pType='2', p.Profile_ID=@pProfileID, p.BCode=@pBCode)" + WithinRadius + " ORDER BY Distance, p.Profile_name",
                new { pBCode, pProfileID, pType, lat = latitude2, lng = longitude2, radius });
        }

        public static void ManageMessage(int pProfileID, int pMessageType, int pUserID, string pSubject, string pMessage, int pParentID, bool pIsActive, int pIsRead, int pCreatedUser, int pStatus,
            string pSourceType, string pPhotoName, double pLatitude, double pLongitude, string pAddress)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_AppMessages (UserModule_ID, Profile_ID, Message_Type, User_ID, Subject, Message, Parent_ID, IsActive, IsRead, Created_User, Status, Source_Type, Photo_Name, Latitude, Longitude, Address)"
                + " VALUES (0, @pProfileID, @pMessageType, @pUserID, @pSubject, @pMessage, @pParentID, @pIsActive, @pIsRead, @pCreatedUser, @pStatus, @pSourceType, @pPhotoName, @pLatitude, @pLongitude, @pAddress)",
                new { pProfileID, pMessageType, pUserID, pSubject, pMessage, pParentID, pIsActive, pIsRead, pCreatedUser, pStatus, pSourceType, pPhotoName, pLatitude, pLongitude, pAddress });
        }

        public static DataTable MapviewDirection(string platitude1, string plongitude1, string pRadius)
        {
            return DataAccess.GetDataTable(ProfileSelect + WithinRadius + " ORDER BY Distance", new { lat = platitude1, lng = plongitude1, radius = pRadius });
        }

        public static DataTable GetMobileAppSetting(int pUserID)
        {
            return DataAccess.GetDataTable("SELECT User_ID, M_SettingValue, Modified_Date FROM T_MobileAppSettings WHERE User_ID=@pUserID", new { pUserID });
        }

        /// <summary>
        /// Registers the device for the profile's notifications (again: updates it) and gives its row ID
        /// </summary>
        public static string InsertAppDeviceDetails(string pDeviceID, int pProfileID, string pDeviceType, string pBusinessName, string pAddress)
        {
            // When the insert hits an existing unique key,
            // AppDevice_ID=LAST_INSERT_ID(AppDevice_ID) makes LAST_INSERT_ID() report that
            // existing row, so the trailing SELECT gives the row ID whether the device was added
            // or updated.
            return Convert.ToString(DataAccess.ExecuteScalar("INSERT INTO T_AppDevices (Device_ID, Profile_ID, Device_Type, Business_Name, Address) VALUES (@pDeviceID, @pProfileID, @pDeviceType, @pBusinessName, @pAddress)"
                + " ON DUPLICATE KEY UPDATE Device_Type=@pDeviceType, Business_Name=@pBusinessName, Address=@pAddress, AppDevice_ID=LAST_INSERT_ID(AppDevice_ID); SELECT LAST_INSERT_ID();",
                new { pDeviceID, pProfileID, pDeviceType, pBusinessName, pAddress }));
        }

        /// <summary>
        /// Gives the number of registrations removed
        /// </summary>
        public static string DeleteAppDeviceDetails(string pDeviceID, int pProfileID)
        {
            // "0" when no registration matched.
            return Convert.ToString(DataAccess.ExecuteNonQuery("DELETE FROM T_AppDevices WHERE Device_ID=@pDeviceID AND Profile_ID=@pProfileID", new { pDeviceID, pProfileID }));
        }

        public static DataTable GetDevicesforNotifications(int profileID)
        {
            return DataAccess.GetDataTable("SELECT AppDevice_ID, Device_ID, Profile_ID, Device_Type, Business_Name, Address FROM T_AppDevices WHERE Profile_ID=@profileID ORDER BY AppDevice_ID", new { profileID });
        }

        public static void AddPushNotifications(string message, int profileID, int createdUser, int totalDevices, int sentDevices, string deviceIDs, int flag)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_PushNotifications (Profile_ID, Message, Total_Devices, Sent_Devices, Device_IDs, Flag, Created_User) VALUES (@profileID, @message, @totalDevices, @sentDevices, @deviceIDs, @flag, @createdUser)",
                new { message, profileID, createdUser, totalDevices, sentDevices, deviceIDs, flag });
        }
    }
}
