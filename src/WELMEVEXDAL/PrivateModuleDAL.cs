using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class PrivateModuleDAL
    {
        public static DataTable GetAppDisplayName(int profileID)
        {
            throw new NotImplementedException();
        }
    }
}
