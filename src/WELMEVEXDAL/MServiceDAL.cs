using System;

namespace WELMEVEXDAL
{
    public static class MServiceDAL
    {
        public static string GetVerticalNameByProfileID(int profileID)
        {
            throw new NotImplementedException();
        }
    }
}
