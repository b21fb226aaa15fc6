using System.Data;

namespace WELMEVEXDAL
{
    public static class CommonDAL
    {
        #region Verticals
        public static DataTable GetVerticalConfigsByType(string domainName, string configType)
        {
            return DataAccess.GetDataTable("SELECT c.Name, c.Value FROM T_VerticalConfigs c JOIN T_Verticals v ON v.Vertical_ID=c.Vertical_ID"
                + " WHERE (v.Domain_Name=@domainName OR v.Vertical_Name=@domainName) AND c.Config_Type=@configType ORDER BY c.Config_ID", new { domainName, configType });
        }
        #endregion

        #region Logs
        public static void InsertErrorLog(string pErrorType, string pMessage, string pStrackTrace, string pInnerException, string pData, string pPageName, string pMethodName)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ErrorLog (Error_Type, Message, Stack_Trace, Inner_Exception, Data, Page_Name, Method_Name) VALUES (@pErrorType, @pMessage, @pStrackTrace, @pInnerException, @pData, @pPageName, @pMethodName)",
                new { pErrorType, pMessage, pStrackTrace, pInnerException, pData, pPageName, pMethodName });
        }
        #endregion
    }
}
