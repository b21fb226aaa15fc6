using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BusinessUpdatesDAL
    {
        public static DataTable UpdateBusinessUpdateDetails(int updateID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_BusinessUpdates WHERE UpdateId=@updateID", new { updateID });
        }

        #region Issue D
        public static DataTable GetActiveBusinessUpdates(int pProfileID)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
