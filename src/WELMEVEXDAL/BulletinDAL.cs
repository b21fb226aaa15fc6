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

        #region Issue D
        public static DataTable GetBulletinCategories(int UserID, string vertical)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletins(int UserID, int CategoryID, string vertical)
        {
            throw new NotImplementedException();
        }

        public static DataTable CheckBulletin(int UserID, string BulletinName, int TemplateBID, string Type)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetManageBulletins(int Filter, string Category, int UserID)
        {
            throw new NotImplementedException();
        }

        public static void DeleteBulletin(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static int CopyBulletin(int BulletinID, string BulletinTitle, int UserID)
        {
            throw new NotImplementedException();
        }

        public static int RenameContent(int contentID, string contentTitle, int modifiedUser, string contentType, int profileid)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletinDetailsByID(int pBulletinID)
        {
            throw new NotImplementedException();
        }

        public static int Insert_Update_BulletinDetails(int pBulletinID, int pTemplateBID, string pBulletinTitle, string pBulletinHTML, string pBulletinXML, int pCreatedUser, int pModifyUser, bool pIsArchive, int pUserID, int pProfileID, bool pIsCall, bool pIsPhotoCapture, bool pIsContactUs, bool pIsPrivate, DateTime? pExpiryDate, DateTime? pPublishDate, string Category, bool IsPublic, int? PublishedBy, string printerHtml, string pCustomXML, string pListDescription, bool flag)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletins(int UserId)
        {
            throw new NotImplementedException();
        }

        public static int UpdateBulletinsOrder(int BulletinID, int OrderNo, int ID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateBulletinPublish(bool flag, int UserID, int MUserID, int BulletinID, DateTime? PublishDate, bool IsPublished)
        {
            throw new NotImplementedException();
        }

        public static int CheckforBulletinSchedule(int UserID)
        {
            throw new NotImplementedException();
        }

        public static string GetBulletinMaxScheduleingDate(int UserID)
        {
            throw new NotImplementedException();
        }

        public static int CheckBulletinSendingCountforSendingDate(int UserID, DateTime EventSendingDate)
        {
            throw new NotImplementedException();
        }

        public static int InsertBulletinScheduleDetails(int BulletinID, int SenderProfileID, int SenderUserID, string SchduleEventSubject, string ReceiverEmailID, DateTime SendingDate, DateTime ScheduleDate, int SentFlag, bool IsToday, string GroupID, bool ContactusChecked, string ShareBulletin, int ID, int verticalID, bool storeLinksChecked)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCampaignBulletinDetailsByDates(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static void CancelBulletinCampaign(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletinDetailsByBulletinID(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static int GetBulletinCountforDayforUserDateAndBulletinID(int UserID, DateTime SendingDate, int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletinDetailsBySchID(int SchID)
        {
            throw new NotImplementedException();
        }

        public static int UnsubscribeBulletinForSchMasterHisIDandUserID(int BulletinID, int UserID, string UserEmail)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSendBulletinsByProfileID(int Profile_ID)
        {
            throw new NotImplementedException();
        }

        public static int UpdateBusinessBulletinStatus(int BulletinID, bool Status, int ProfileId, int ID)
        {
            throw new NotImplementedException();
        }

        public static DataTable UpdateBusinessBulletinDetails(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetOpenedMailsForBulletinID(int MailID, string MailType)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetBulletinsCounts(int BulletinID, int flag, int ProfileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetOptOutCountForBulletinID(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBusinessBulletinDetailsByBusinessBulletinID(int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBouncedEMailsForBulletinID(int MailID, string MailType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCallerAgencyByPID(int pProfileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllRegionsByPID(int pProfileID, string pType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetOfficersByRegionName(string pRegionName)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletinDetailsByDates(string pFromDate, string pToDate, int pProfileID)
        {
            throw new NotImplementedException();
        }

        public static int InsertCrisisLogDownloads(DateTime pStartDate, DateTime pEndDate, bool pIsActive, int pUserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCrisiLogDownloads(int pUserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetOfficerTypes(int pProfileID, string DepartmentType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCrimeWeeklyReportsDetailsByDates(DateTime pFromDate, DateTime pToDate, int pPID, bool pStatus)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetFavoriteCategories(int UserID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetAvailableFavorites(int userId)
        {
            throw new NotImplementedException();
        }

        public static int AddFavoriteTemplate(int profileId, int userId, int createduser, int templateId, string moduleType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetFavoriteBulletins(int userId, int categoryId)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetRemoveFavoritesList(int UserID)
        {
            throw new NotImplementedException();
        }

        public static void RemoveFavoriteTemplate(int TemplateId)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetAllCategoryTemplates(int UserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBulletinBlankTemplateDetails(string profileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetActiveBulletinsByProfileID(int pProfileID)
        {
            return DataAccess.GetDataTable("SELECT Bulletin_ID, Profile_ID, Bulletin_Title, IsCall, IsContactUs, Publish_Date, Order_No FROM T_Bulletins WHERE Profile_ID=@pProfileID AND IsPublished=1"
                + " AND IsDeleted=0 AND IsArchive=0 AND (Publish_Date IS NULL OR Publish_Date<=NOW()) AND (Expiry_Date IS NULL OR Expiry_Date>NOW()) ORDER BY Order_No, Bulletin_ID", new { pProfileID });
        }
        #endregion
    }
}
