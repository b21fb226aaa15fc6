/*
 * Reports whether the sales code matches at least one active configured code.
 */
using System;

namespace WELMEVEXDAL
{
    public static class SalesCodeDAL
    {
        public static bool validateSalesCode(string SalesCode)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_SalesCodeConfig WHERE Sales_Code=@SalesCode AND IsActive=1", new { SalesCode })) > 0;
        }
    }
}
