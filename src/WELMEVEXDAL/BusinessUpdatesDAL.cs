using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BusinessUpdatesDAL
    {
        public static DataTable UpdateBusinessUpdateDetails(int updateID)
        {
            throw new NotImplementedException();
        }

        #region Issue D
        public static DataTable GetActiveBusinessUpdates(int pProfileID)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
