using WELMEVEXDAL;

namespace RALLETRO
{
    public class InBuiltDataBLL
    {
        #region ErrorHandling
        /// <summary>
        /// Records an error in the error log
        /// </summary>
        public void ErrorHandling(string errorType, string pPageName, string methodName, string message, string strackTrace, string innerException, string data)
        {
            CommonDAL.InsertErrorLog(errorType, message, strackTrace, innerException, data, pPageName, methodName);
        }
        #endregion
    }
}
