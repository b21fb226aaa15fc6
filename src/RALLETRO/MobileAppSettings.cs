using System;
using System.Data;

namespace RALLETRO
{
    public class MobileAppSettings
    {
        /// <summary>
        /// Static: CommonBLL calls it on the class (MobileAppSettings.GetMobileAppSetting(userID))
        /// </summary>
        public static DataTable GetMobileAppSetting(int userID)
        {
            return WELMEVEXDAL.IRHMServiceDAL.GetMobileAppSetting(userID);
        }
    }
}
