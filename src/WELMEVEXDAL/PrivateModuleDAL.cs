/*
 * Returns the profile's app name in one row, or an empty table when the profile has none set.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class PrivateModuleDAL
    {
        public static DataTable GetAppDisplayName(int profileID)
        {
            return DataAccess.GetDataTable("SELECT Profile_ID, App_Name FROM T_Profiles WHERE Profile_ID=@profileID AND IFNULL(App_Name, '')<>''", new { profileID });
        }
    }
}
