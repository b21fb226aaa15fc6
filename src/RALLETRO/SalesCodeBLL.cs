/*
 * Passes a sales code to SalesCodeDAL.validateSalesCode and returns that result unchanged.
 */
using WELMEVEXDAL;

namespace RALLETRO
{
    public class SalesCodeBLL
    {
        public bool validateSalesCode(string SalesCode)
        {
            return SalesCodeDAL.validateSalesCode(SalesCode);
        }
    }
}
