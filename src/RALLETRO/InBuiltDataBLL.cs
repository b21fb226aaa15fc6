using System;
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

        #region Logos and item images
        public string GetLogoPath(string logoPath, string rootPath, int profileID, bool isShortLogo, bool isWeeklyReport = false)
        {
            throw new NotImplementedException();
        }

        public void CreateImage(string folderPath, int profileID, int userID, int itemID, string htmlString)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
