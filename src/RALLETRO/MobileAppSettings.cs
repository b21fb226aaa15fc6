using System;
using System.Data;

namespace RALLETRO
{
    public class MobileAppSettings
    {
        /// <summary>
        /// The mobile app settings that the user saved
        /// </summary>
        public static DataTable GetMobileAppSetting(int userID)
        {
            // Passes userID straight to the DAL and returns its table unchanged.
            return WELMEVEXDAL.IRHMServiceDAL.GetMobileAppSetting(userID);
        }
    }
}
