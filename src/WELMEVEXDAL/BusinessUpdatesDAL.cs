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
    }
}
