using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BulletinDAL
    {
        public static DataTable GetBulletinByID(int bulletinID)
        {
            throw new NotImplementedException();
        }
    }
}
