using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class IRHMServiceDAL
    {
        public static DataTable GetAllCategories()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSearchResult(string pKeyword, string pCatType, string platitude1, string plongitude1, string pRadius)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetProfiledetailsByBCode(string pBCode, int pProfileID, string pType, string latitude2, string longitude2, string radius)
        {
            throw new NotImplementedException();
        }

        public static void ManageMessage(int pProfileID, int pMessageType, int pUserID, string pSubject, string pMessage, int pParentID, bool pIsActive, int pIsRead, int pCreatedUser, int pStatus,
            string pSourceType, string pPhotoName, double pLatitude, double pLongitude, string pAddress)
        {
            throw new NotImplementedException();
        }

        public static DataTable MapviewDirection(string platitude1, string plongitude1, string pRadius)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetMobileAppSetting(int pUserID)
        {
            throw new NotImplementedException();
        }

        public static string InsertAppDeviceDetails(string pDeviceID, int pProfileID, string pDeviceType, string pBusinessName, string pAddress)
        {
            throw new NotImplementedException();
        }

        public static string DeleteAppDeviceDetails(string pDeviceID, int pProfileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetDevicesforNotifications(int profileID)
        {
            throw new NotImplementedException();
        }

        public static void AddPushNotifications(string message, int profileID, int createdUser, int totalDevices, int sentDevices, string deviceIDs, int flag)
        {
            throw new NotImplementedException();
        }
    }
}
