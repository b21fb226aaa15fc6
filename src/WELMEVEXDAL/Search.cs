/*
 * Reads every state's id, code, name and country, sorted alphabetically by state name.
 */
using System.Data;

namespace WELMEVEXDAL
{
    public static class Search
    {
        public static DataTable GetStateName()
        {
            return DataAccess.GetDataTable("SELECT State_ID, state_code, State_Name, Country FROM T_States ORDER BY State_Name");
        }
    }
}
