/*
 * Business-layer facade over the static BulletinDAL for bulletins, schedules, send statistics,
 * crisis and crime reports, and favorite templates. Most methods hand their arguments straight to
 * a BulletinDAL method and return its result unchanged. CopyBulletin and
 * Insert_Update_BulletinDetails do more: they save through the DAL, build an OnlineBulletin.aspx
 * share link from the profile's configured root path and an encrypted bulletin id, shorten and
 * store that link, and then render a thumbnail. Both rely on the one CommonBLL instance held by
 * the class for config lookups, URL shortening and thumbnails.
 */
using System;
using System.Data;
using WELMEVEXDAL;

namespace RALLETRO
{
    public class BulletinBLL
    {
        #region Bulletins

        /// <summary>
        /// Created with every BulletinBLL, so each instance has its own CommonBLL; CopyBulletin and
        /// Insert_Update_BulletinDetails use it for config, short links and thumbnails.
        /// </summary>
        CommonBLL objCommon = new CommonBLL();


        /// <summary>
        /// Pass-through; the vertical string reaches the DAL unchanged, with no validation here.
        /// </summary>
        public DataTable GetBulletinCategories(int UserID, string vertical)
        {
            return  BulletinDAL.GetBulletinCategories(UserID,vertical);
        }
        public DataTable GetBulletins(int UserID, int CategoryID, string vertical)
        {
            return BulletinDAL.GetBulletins(UserID, CategoryID, vertical);
        }
        public DataTable CheckBulletin(int UserID, string BulletinName, int TemplateBID, string Type)
        {
            return BulletinDAL.CheckBulletin(UserID, BulletinName, TemplateBID, Type);
        }
        /// <summary>
        /// Filter and Category are forwarded as given; their meaning is set entirely by the DAL
        /// query.
        /// </summary>
        public DataTable GetManageBulletins(Int32 Filter, String Category, int UserID)
        {
            return BulletinDAL.GetManageBulletins(Filter, Category, UserID);
        }

        public void DeleteBulletin(int BulletinID)
        {
            BulletinDAL.DeleteBulletin(BulletinID);
        }
        /// <summary>
        /// The copy gets its own share link and images, so it does not reuse the source bulletin's
        /// link.
        /// </summary>
        public int CopyBulletin(int BulletinID, string BulletinTitle, int UserID, int pProfileID)
        {
            // From here on, the id returned by the DAL for the new copy is used, not the
            // BulletinID passed in.
            int bulletinId = BulletinDAL.CopyBulletin(BulletinID, BulletinTitle, UserID);


            // Root path comes from the "Paths"/"RootPath" setting of the given profile, whose id
            // is passed as a string.
            string rootpath = objCommon.GetConfigSettings(Convert.ToString(pProfileID), "Paths", "RootPath");
            string shareurl = rootpath + "/OnlineBulletin.aspx";


            // The DES output has '=' and '+' swapped for fixed text tokens, since '+' reads as a
            // space in a query string; Insert_Update_BulletinDetails uses the same tokens, so keep
            // both in step with whatever reads BLID.
            shareurl = shareurl + "?BLID=" + EncryptDecrypt.DESEncrypt(Convert.ToString(bulletinId)).Replace("=", "irhmalli").Replace("+", "irhPASS");

            // The long URL is replaced by its shortened form, and only the short form is stored.
            shareurl = objCommon.longurlToshorturl(shareurl);

            // The short link is saved against the new copy's id under the "BULLETINS" type.
            CommonDAL.UpdateShortenURl(bulletinId, shareurl, "BULLETINS");

            // The copy's HTML is reloaded from the database; if no row comes back, both image
            // steps are skipped, but the new id is still returned.
            DataTable dtbullitinDetails = GetBulletinDetailsByID(bulletinId);
            if (dtbullitinDetails.Rows.Count > 0)
            {

                objCommon.GenarateThumbnailForApp(bulletinId, pProfileID, "Bulletins", dtbullitinDetails.Rows[0]["Bulletin_HTML"].ToString());

                InBuiltDataBLL objInBuiltDataBLL = new InBuiltDataBLL();

                // Images go to Upload\Bulletins under the web app root; MapPath through
                // HttpContext.Current needs a live HTTP request, and outside one it throws a null
                // reference error.
                objInBuiltDataBLL.CreateImage(System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Bulletins\\", pProfileID, UserID, bulletinId, dtbullitinDetails.Rows[0]["Bulletin_HTML"].ToString());

            }


            // The caller receives the id of the copy, not the source.
            return bulletinId;
        }

        /// <summary>
        /// Takes a content type and profile id as well as the id, so one rename path serves more
        /// than one kind of content.
        /// </summary>
        public int RenameContent(int contentID, string contentTitle, int modifiedUser, string contentType, int profileid)
        {
            return BulletinDAL.RenameContent(contentID, contentTitle, modifiedUser, contentType, profileid);
        }

        public DataTable GetBulletinByID(int BulletinID)
        {
            return BulletinDAL.GetBulletinByID(BulletinID);
        }

        public DataTable GetBulletinDetailsByID(int pBulletinID)
        {
            return BulletinDAL.GetBulletinDetailsByID(pBulletinID);
        }

        /// <summary>
        /// Saves a new bulletin when pBulletinID is 0, and otherwise passes the existing id to the
        /// DAL; the returned id drives the link and thumbnail steps.
        /// </summary>
        public int Insert_Update_BulletinDetails(
            int pBulletinID,
            int pTemplateBID,
            string pBulletinTitle,
            string pBulletinHTML,
            string pBulletinXML,
            int pCreatedUser,
            int pModifyUser,
            bool pIsArchive,
            int pUserID,
            int pProfileID,
            bool pIsCall,
            bool pIsPhotoCapture,
            bool pIsContactUs,
            bool pIsPrivate,
            DateTime? pExpiryDate,
            DateTime? pPublishDate,
            string Category,
            bool IsPublic,
            int? PublishedBy,
            string printerHtml = "",
            string pCustomXML="",
            string pListDescription="")
        {
            // Optional defaults only cover omitted arguments, so an explicit null is turned into
            // an empty string here before it reaches the DAL.
            if (pCustomXML == null) {
                pCustomXML = "";
            }
        // Short URLs in the HTML are rewritten before saving; this rewritten HTML is both what is
        // stored and what the thumbnail is drawn from.
        pBulletinHTML = objCommon.ReplaceShortURltoHtmlString(pBulletinHTML);

            // The last argument is fixed at false for every call made from this method.
            int BulletinID = BulletinDAL.Insert_Update_BulletinDetails(pBulletinID, pTemplateBID, pBulletinTitle, pBulletinHTML, pBulletinXML, pCreatedUser, pModifyUser, pIsArchive, pUserID, pProfileID, pIsCall, pIsPhotoCapture, pIsContactUs, pIsPrivate, pExpiryDate, pPublishDate, Category, IsPublic, PublishedBy, printerHtml, pCustomXML, pListDescription, false);

            // Shortening online bulletin links
            if (pBulletinID == 0)
            {
                // Only for new bulletins, where pBulletinID was 0; an update leaves the stored
                // short link alone.
                string rootpath = objCommon.GetConfigSettings(System.Convert.ToString(pProfileID), "Paths", "RootPath");
                string shareurl = rootpath + "/OnlineBulletin.aspx";
                // Same encoding as CopyBulletin: for example, a ciphertext ending in "==" ends in
                // "irhmalliirhmalli" in the link.
                shareurl = shareurl + "?BLID=" + EncryptDecrypt.DESEncrypt(Convert.ToString(BulletinID)).Replace("=", "irhmalli").Replace("+", "irhPASS");
                shareurl = objCommon.longurlToshorturl(shareurl);
                CommonDAL.UpdateShortenURl(BulletinID, shareurl, "BULLETINS");
                
            }

            
                // Runs on both insert and update, so each save rebuilds the thumbnail; unlike
                // CopyBulletin, no CreateImage call follows.
                objCommon.GenarateThumbnailForApp(BulletinID, pProfileID, "Bulletins", pBulletinHTML);
          
            // Returns the id from the DAL save, which for an insert is the newly created bulletin.
            return BulletinID;
        }


        /// <summary>
        /// An overload of GetBulletins that filters by user only, with no category or vertical.
        /// </summary>
        public DataTable GetBulletins(int UserId)
        {
            return BulletinDAL.GetBulletins(UserId);
        }

        /// <summary>
        /// Returns the DAL's integer result as is; its meaning is defined by the DAL.
        /// </summary>
        public int UpdateBulletinsOrder(int BulletinID, int OrderNo, int ID)
        {
            return BulletinDAL.UpdateBulletinsOrder(BulletinID, OrderNo, ID);
        }

        /// <summary>
        /// Both flag and IsPublished are forwarded; this layer does not reconcile them.
        /// </summary>
        public void UpdateBulletinPublish(bool flag, int UserID, int MUserID, int BulletinID, DateTime? PublishDate, bool IsPublished)
        {
            BulletinDAL.UpdateBulletinPublish(flag, UserID, MUserID, BulletinID, PublishDate, IsPublished);
        }


        public int CheckforBulletinSchedule(int UserID)
        {
            return BulletinDAL.CheckforBulletinSchedule(UserID);
        }

        public string GetBulletinMaxScheduleingDate(int UserID)
        {
          return BulletinDAL.GetBulletinMaxScheduleingDate(UserID);
        }

        public int CheckBulletinSendingCountforSendingDate(int UserID, DateTime EventSendingDate)
        {
            return BulletinDAL.CheckBulletinSendingCountforSendingDate(UserID, EventSendingDate);
        }

        /// <summary>
        /// Argument order mirrors the DAL signature exactly, so reordering parameters here must be
        /// matched there.
        /// </summary>
        public int InsertBulletinScheduleDetails(int BulletinID, int SenderProfileID, int SenderUserID, string SchduleEventSubject, string ReceiverEmailID, DateTime SendingDate, DateTime ScheduleDate, int SentFlag, bool IsToday, string GroupID,bool ContactusChecked, string ShareBulletin, int ID, int verticalID, bool storeLinksChecked)
        {
            return BulletinDAL.InsertBulletinScheduleDetails(BulletinID, SenderProfileID, SenderUserID, SchduleEventSubject, ReceiverEmailID, SendingDate, ScheduleDate, SentFlag, IsToday, GroupID,ContactusChecked,ShareBulletin, ID, verticalID, storeLinksChecked);
        }

        public DataTable GetCampaignBulletinDetailsByDates(int BulletinID)
        {
            return BulletinDAL.GetCampaignBulletinDetailsByDates(BulletinID);
        }

        public void CancelBulletinCampaign(int BulletinID)
        {
            BulletinDAL.CancelBulletinCampaign(BulletinID);
        }

        public DataTable GetBulletinDetailsByBulletinID(int BulletinID)
        {
            return BulletinDAL.GetBulletinDetailsByBulletinID(BulletinID);
        }

        public int GetBulletinCountforDayforUserDateAndBulletinID(int UserID, DateTime SendingDate, int BulletinID)
        {
            return BulletinDAL.GetBulletinCountforDayforUserDateAndBulletinID(UserID, SendingDate, BulletinID);
        }

        public DataTable GetBulletinDetailsBySchID(int SchID)
        {
            return BulletinDAL.GetBulletinDetailsBySchID(SchID);
        }

        /// <summary>
        /// Unsubscribe is keyed by bulletin, user id and email together.
        /// </summary>
        public int UnsubscribeBulletinForSchMasterHisIDandUserID(int BulletinID, int UserID, string UserEmail)
        {
            return BulletinDAL.UnsubscribeBulletinForSchMasterHisIDandUserID(BulletinID, UserID, UserEmail);
        }

        public DataTable GetSendBulletinsByProfileID(int Profile_ID)
        {
            return BulletinDAL.GetSendBulletinsByProfileID(Profile_ID);
        }


        public int UpdateBusinessBulletinStatus(int BulletinID, bool Status, int ProfileId, int ID)
        {
            return BulletinDAL.UpdateBusinessBulletinStatus(BulletinID, Status, ProfileId, ID);
        }

        /// <summary>
        /// Despite its name, it returns a DataTable read from the DAL.
        /// </summary>
        public DataTable UpdateBusinessBulletinDetails(int BulletinID)
        {
            return BulletinDAL.UpdateBusinessBulletinDetails(BulletinID);
        }


        //bulllein count analysis

        public DataTable GetOpenedMailsForBulletinID(int MailID, string MailType)
        {
            return BulletinDAL.GetOpenedMailsForBulletinID(MailID, MailType);
        }

        /// <summary>
        /// Returns a DataSet, so callers may receive several result tables from one call.
        /// </summary>
        public DataSet GetBulletinsCounts(int BulletinID, int flag, int ProfileID)
        {
            return BulletinDAL.GetBulletinsCounts(BulletinID, flag, ProfileID);
        }

        public DataTable GetOptOutCountForBulletinID(int BulletinID)
        {
            return BulletinDAL.GetOptOutCountForBulletinID(BulletinID);
        }

        public DataTable GetBusinessBulletinDetailsByBusinessBulletinID(int BulletinID)
        {
            return BulletinDAL.GetBusinessBulletinDetailsByBusinessBulletinID(BulletinID);
        }

        public DataTable GetBouncedEMailsForBulletinID(int MailID, string MailType)
        {
            return BulletinDAL.GetBouncedEMailsForBulletinID(MailID, MailType);
        }

        public DataTable GetCallerAgencyByPID(int pProfileID)
        {
            return BulletinDAL.GetCallerAgencyByPID(pProfileID);
        }

        /// <summary>
        /// pType is passed through to narrow the regions returned for the profile.
        /// </summary>
        public DataTable GetAllRegionsByPID(int pProfileID,string pType)
        {
            return BulletinDAL.GetAllRegionsByPID(pProfileID,pType);
        }

        public DataTable GetOfficersByRegionName(string pRegionName)
        {
            return BulletinDAL.GetOfficersByRegionName(pRegionName);
        }

        /// <summary>
        /// Dates are passed as strings, so their format is whatever the DAL query expects.
        /// </summary>
        public DataTable GetBulletinDetailsByDates(string pFromDate, string pToDate, int pProfileID)
        {
            return BulletinDAL.GetBulletinDetailsByDates(pFromDate, pToDate, pProfileID);
        }

        public int InsertCrisisLogDownloads(DateTime pStartDate, DateTime pEndDate, bool pIsActive, int pUserID)
        {
            return BulletinDAL.InsertCrisisLogDownloads(pStartDate, pEndDate, pIsActive, pUserID);
        }
        /// <summary>
        /// Delegates to GetCrisiLogDownloads, a DAL name that differs from this method's name.
        /// </summary>
        public DataTable GetCrisisLogDownloads(int pUserID)
        {
            return BulletinDAL.GetCrisiLogDownloads(pUserID);
        }
        public DataTable GetOfficerTypes(int pProfileID,string DepartmentType)
        {
            return BulletinDAL.GetOfficerTypes(pProfileID,DepartmentType);
        }
        /// <summary>
        /// pStatus is forwarded as a filter with the date range and profile id.
        /// </summary>
        public DataTable GetCrimeWeeklyReportsDetailsByDates(DateTime pFromDate, DateTime pToDate, int pPID, Boolean pStatus)
        {
            return BulletinDAL.GetCrimeWeeklyReportsDetailsByDates(pFromDate, pToDate, pPID, pStatus);
        }
        #endregion

        #region Favorites

        public DataTable GetFavoriteCategories(int UserID)
        {
            return BulletinDAL.GetFavoriteCategories(UserID);
        }

        /// <summary>
        /// Returns a DataSet, which can carry more than one table of favorites.
        /// </summary>
        public DataSet GetAvailableFavorites(int userId)
        {
            return BulletinDAL.GetAvailableFavorites(userId);
        }

        public int AddFavoriteTemplate(int profileId, int userId, int createduser, int templateId, string moduleType)
        {
            return BulletinDAL.AddFavoriteTemplate(profileId, userId, createduser, templateId, moduleType);
        }

        public DataTable GetFavoriteBulletins(int userId, int categoryId)
        {
            return BulletinDAL.GetFavoriteBulletins(userId, categoryId);
        }

        public DataSet GetRemoveFavoritesList(int UserID)
        {
            return BulletinDAL.GetRemoveFavoritesList(UserID);
        }
       
        /// <summary>
        /// Removal is by template id alone, with no user or profile passed.
        /// </summary>
        public void RemoveFavoriteTemplate(int TemplateId)
        {
            BulletinDAL.RemoveFavoriteTemplate(TemplateId);
        }

        public DataSet GetAllCategoryTemplates(int UserID)
        {
            return BulletinDAL.GetAllCategoryTemplates(UserID);
        }

        /// <summary>
        /// Unlike the other methods, the profile id arrives here as a string.
        /// </summary>
        public DataTable GetBulletinBlankTemplateDetails(string profileID)
        {
            return BulletinDAL.GetBulletinBlankTemplateDetails(profileID);
        }
        #endregion
    }
}
