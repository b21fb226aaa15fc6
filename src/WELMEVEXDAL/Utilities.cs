/*
 * Looks up places from T_ZipCodes and T_States, joining the two on both state code and country.
 * Also reads site settings, saves refer-a-friend records and records email opt-outs. Several place
 * lookups accept either a state name or a state code in one parameter and compare it against both
 * columns. Each method runs a single SQL statement whose @ placeholders match the anonymous
 * object's property names, and nothing is kept between calls.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class Utilities
    {
        #region Places
        /// <summary>
        /// statename may be a full name or a code (for example "Texas" or "TX"), and countyname is
        /// compared with Country. DISTINCT collapses the many zip codes that share one city into a
        /// single row per city.
        /// </summary>
        public static DataTable GetAllCitiesByState(string statename, string countyname)
        {
            return DataAccess.GetDataTable("SELECT DISTINCT z.City FROM T_ZipCodes z JOIN T_States s ON s.state_code=z.state_code AND s.Country=z.Country"
                + " WHERE (s.State_Name=@statename OR s.state_code=@statename) AND s.Country=@countyname ORDER BY z.City", new { statename, countyname });
        }

        public static DataTable GetAllStatesByCountry(string countyname)
        {
            return DataAccess.GetDataTable("SELECT State_ID, State_Name, state_code FROM T_States WHERE Country=@countyname ORDER BY State_Name", new { countyname });
        }

        public static DataTable GetAllShortStatesByCountry(string countyname)
        {
            return DataAccess.GetDataTable("SELECT State_ID, state_code FROM T_States WHERE Country=@countyname ORDER BY state_code", new { countyname });
        }

        public static DataTable GetAllZipcodesByCities(string cityname)
        {
            return DataAccess.GetDataTable("SELECT Zipcode FROM T_ZipCodes WHERE City=@cityname ORDER BY Zipcode", new { cityname });
        }

        /// <summary>
        /// Only checks that the zip exists: an empty table means it is unknown, and more than one
        /// row is returned if several zip rows share the code.
        /// </summary>
        public static DataTable VaildateUserZipCode(string zipCode)
        {
            return DataAccess.GetDataTable("SELECT Zipcode, City, state_code, Country FROM T_ZipCodes WHERE Zipcode=@zipCode", new { zipCode });
        }

        /// <summary>
        /// Averages the coordinates of all zip codes in the city to give one centre point. For
        /// example, zips at latitude 30.0 and 30.2 give 30.1. The result is one row, or no rows
        /// when the city and state don't match.
        /// </summary>
        public static DataTable Getlatitudeandlongitudebycity(string city, string state)
        {
            return DataAccess.GetDataTable("SELECT AVG(z.Latitude) AS Latitude, AVG(z.Longitude) AS Longitude FROM T_ZipCodes z JOIN T_States s ON s.state_code=z.state_code AND s.Country=z.Country"
                + " WHERE z.City=@city AND (s.state_code=@state OR s.State_Name=@state) GROUP BY z.City", new { city, state });
        }

        /// <summary>
        /// The LEFT JOIN keeps the zip row even when no state matches its code and country;
        /// State_Name is then null.
        /// </summary>
        public static DataTable GetCitySttateForZipCode(string zipCode)
        {
            return DataAccess.GetDataTable("SELECT z.City, z.state_code, s.State_Name, z.Country FROM T_ZipCodes z LEFT JOIN T_States s ON s.state_code=z.state_code AND s.Country=z.Country WHERE z.Zipcode=@zipCode",
                new { zipCode });
        }
        #endregion

        #region Site settings, refer a friend and opt-out
        public static DataTable GetConfigDetailsbyName(string configName)
        {
            return DataAccess.GetDataTable("SELECT Config_Name, Config_Value FROM T_SiteConfig WHERE Config_Name=@configName", new { configName });
        }

        /// <summary>
        /// The INSERT and SELECT LAST_INSERT_ID() travel as one command. In MySQL, LAST_INSERT_ID
        /// is per connection, so the id returned is the one created by this insert.
        /// </summary>
        public static int AddReferAFriendDetails(int userID, string rFirstname, string rlastname, string ffirstname, string fLastname, string femail, string message, bool conFlag, int tempprofileid, int id)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ReferAFriend (User_ID, Referrer_FirstName, Referrer_LastName, Friend_FirstName, Friend_LastName, Friend_Email, Message, Contact_Flag, Temp_ProfileID, Created_By)"
                + " VALUES (@userID, @rFirstname, @rlastname, @ffirstname, @fLastname, @femail, @message, @conFlag, @tempprofileid, @id); SELECT LAST_INSERT_ID();",
                new { userID, rFirstname, rlastname, ffirstname, fLastname, femail, message, conFlag, tempprofileid, id }));
        }

        public static void UpdateOptoutstatusbyUserId(int userID, bool optoutFlag)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Optout_Flag=@optoutFlag WHERE User_ID=@userID", new { userID, optoutFlag });
        }

        /// <summary>
        /// Upserts one row per email. The first call leaves Modified_Date to the table default, and
        /// later calls overwrite the flag and stamp Modified_Date with NOW().
        /// </summary>
        public static void UnsubscribeGeneralMail(string emailID, string optOutFlag)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_UnsubscribedEmails (Email, OptOut_Flag) VALUES (@emailID, @optOutFlag) ON DUPLICATE KEY UPDATE OptOut_Flag=@optOutFlag, Modified_Date=NOW()",
                new { emailID, optOutFlag });
        }

        public static DataTable GetUnsubscribeuserstatus(string emailID)
        {
            return DataAccess.GetDataTable("SELECT Email, OptOut_Flag, Modified_Date FROM T_UnsubscribedEmails WHERE Email=@emailID", new { emailID });
        }
        #endregion
    }
}
