using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BulletinDAL
    {
        public static DataTable GetBulletinByID(int bulletinID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Bulletins WHERE Bulletin_ID=@bulletinID", new { bulletinID });
        }
    }
}
