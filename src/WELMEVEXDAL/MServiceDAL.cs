/*
 * Looks up a profile's Vertical; gives an empty string when no profile matches or the column is
 * null.
 */
using System;

namespace WELMEVEXDAL
{
    public static class MServiceDAL
    {
        public static string GetVerticalNameByProfileID(int profileID)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Vertical FROM T_Profiles WHERE Profile_ID=@profileID", new { profileID }));
        }
    }
}
