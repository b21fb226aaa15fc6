using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WELMEVEXDAL;

namespace RALLETRO
{
    /// <summary>
    /// Every method holds no state of its own. Each forwards its arguments unchanged to the static
    /// AgencyDAL method of the same name and returns that result as is. Nothing is validated,
    /// defaulted or transformed here, so a null, empty or out-of-range argument reaches AgencyDAL
    /// exactly as the caller gave it. Any rule about accepted values lives in AgencyDAL.
    /// </summary>
    public class AgencyBLL
    {
        #region Agency Details

        /// <summary>
        /// AddAgencyUser
        /// </summary>
        /// <param name="pSalesCode"></param>
        /// <param name="agencyname"></param>
        /// <param name="email"></param>
        /// <param name="firstname"></param>
        /// <param name="phone"></param>
        /// <param name="date"></param>
        /// <param name="remarks"></param>
        /// <param name="userid"></param>
        /// <param name="title"></param>
        /// <param name="howIKnow"></param>
        /// <returns></returns>
        public int AddAgencyUser(string pSalesCode, string agencyname, string email, string firstname, string phone, string date, string remarks, int userid, string title, string howIKnow, string vertical, string promoCode, int? parentProfileID, int? affInvID, string pLastName = "", string pCountry = "", string pAddress = "", string pCity = "", string pState = "", string pZipcode = "", string pWebsiteURL = "", bool pIsLiteversion = false, string pAddress2="")
        {
            // The argument order here differs from this method's signature. pSalesCode is first in
            // the signature but is passed second to last, after pIsLiteversion and before
            // pAddress2, because that is where AgencyDAL takes it. Keep that position when adding
            // or moving parameters. Most neighbours are strings, so a shifted argument still
            // compiles and hands a value to the wrong AgencyDAL parameter. Optional address and
            // contact fields that the caller omits arrive as empty strings, not null, and
            // pIsLiteversion arrives as false. parentProfileID and affInvID keep a null all the
            // way through.
            return AgencyDAL.AddAgencyUser(agencyname, email, firstname, phone, date, remarks, userid, title, howIKnow, vertical, promoCode, parentProfileID, affInvID, pLastName, pCountry, pAddress, pCity, pState, pZipcode, pWebsiteURL, pIsLiteversion, pSalesCode, pAddress2);
        }

        /// <summary>
        /// UpdateLiteVersion
        /// </summary>
        /// <param name="inquirryId"></param>
        /// <param name="flagType"></param>
        public void UpdateLiteVersion(int inquirryId, int flagType)
        {
            // flagType is forwarded as an unchecked int. Accepted values are decided in AgencyDAL.
            AgencyDAL.UpdateLiteVersion(inquirryId, flagType);
        }

        /// <summary>
        /// GetAgencydetailsByAgencyID
        /// </summary>
        /// <param name="agencyID"></param>
        /// <returns></returns>
        public DataTable GetAgencydetailsByAgencyID(int agencyID)
        {
            return AgencyDAL.GetAgencydetailsByAgencyID(agencyID);
        }

        /// <summary>
        /// GetVerifyListingDtls
        /// </summary>
        /// <param name="inquiryID"></param>
        /// <param name="type"></param>
        /// <param name="vertical"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public DataTable GetVerifyListingDtls(int inquiryID, string type, string vertical, string country)
        {
            return AgencyDAL.GetVerifyListingDtls(inquiryID, type, vertical, country);
        }

        /// <summary>
        /// GetVerifyDetailsById
        /// </summary>
        /// <param name="inquiryID"></param>
        /// <returns></returns>
        public DataTable GetVerifyDetailsById(int inquiryID)
        {
            return AgencyDAL.GetVerifyDetailsById(inquiryID);
        }

        /// <summary>
        /// UpdateAgencyDtlsById
        /// </summary>
        /// <param name="inquiryID"></param>
        /// <param name="agencyname"></param>
        /// <param name="email"></param>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <param name="phone"></param>
        /// <param name="state"></param>
        /// <param name="city"></param>
        /// <param name="zipcode"></param>
        /// <param name="address"></param>
        /// <param name="websiteaddress"></param>
        /// <param name="salespersonsId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int UpdateAgencyDtlsById(int inquiryID, string agencyname, string email, string firstname, string lastname, string phone, string state, string city, string zipcode, string address, string websiteaddress, int? salespersonsId, string status, string vertical, string title, string howIknow, string country, int? parentProfileID, string address2 = "")
        {
            // Unlike AddAgencyUser, the arguments go through in signature order. An omitted
            // address2 is passed as an empty string. Nullable salespersonsId and parentProfileID
            // are forwarded with null intact.
            return AgencyDAL.UpdateAgencyDtlsById(inquiryID, agencyname, email, firstname, lastname, phone, state, city, zipcode, address, websiteaddress, salespersonsId, status, vertical, title, howIknow, country, parentProfileID, address2);
        }

        /// <summary>
        /// GetEnquiryNotes
        /// </summary>
        /// <param name="noteID"></param>
        /// <param name="notetext"></param>
        /// <param name="addedby"></param>
        /// <param name="inquiryID"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetEnquiryNotes(int noteID, string notetext, string addedby, int inquiryID, bool flag)
        {
            // Takes the same note fields as the insert methods but returns a DataTable. Any
            // meaning of flag is decided in AgencyDAL.
            return AgencyDAL.GetEnquiryNotes(noteID, notetext, addedby, inquiryID, flag);
        }

        /// <summary>
        /// InsertEnquiryNotesWithActioDate
        /// </summary>
        /// <param name="noteID"></param>
        /// <param name="notetext"></param>
        /// <param name="addedby"></param>
        /// <param name="inquiryID"></param>
        /// <param name="flag"></param>
        /// <param name="nextActDateTime"></param>
        /// <returns></returns>
        public int InsertEnquiryNotesWithActioDate(int noteID, string notetext, string addedby,
            int inquiryID, bool flag, DateTime nextActDateTime)
        {
            // nextActDateTime is a non-nullable DateTime, so a caller with no action date still
            // has to supply a value. default(DateTime) would be forwarded like any other date.
            return AgencyDAL.InsertEnquiryNotesWithActioDate(noteID, notetext, addedby, inquiryID, flag, nextActDateTime);
        }

        /// <summary>
        /// InsertEnquiryNotes
        /// </summary>
        /// <param name="noteID"></param>
        /// <param name="notetext"></param>
        /// <param name="addedby"></param>
        /// <param name="inquiryID"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public int InsertEnquiryNotes(int noteID, string notetext, string addedby,
            int inquiryID, bool flag)
        {
            // Takes the same arguments as InsertEnquiryNotesWithActioDate, without the action
            // date.
            return AgencyDAL.InsertEnquiryNotes(noteID, notetext, addedby, inquiryID, flag);
        }

        /// <summary>
        /// InsertOptionalDtlsbyId
        /// </summary>
        /// <param name="facebook"></param>
        /// <param name="twitter"></param>
        /// <param name="inquiryID"></param>
        /// <param name="logo"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public int InsertOptionalDtlsbyId(string facebook, string twitter, int inquiryID, string logo, bool flag)
        {
            return AgencyDAL.InsertOptionalDtlsbyId(facebook, twitter, inquiryID, logo, flag);
        }

        /// <summary>
        /// InsertUserDetails
        /// </summary>
        /// <param name="platitude1"></param>
        /// <param name="plongitude1"></param>
        /// <param name="password"></param>
        /// <param name="inquiryID"></param>
        /// <returns></returns>
        public int InsertUserDetails(double platitude1, double plongitude1, string password, int inquiryID)
        {
            // The coordinates are not range-checked here. Values outside -90..90 for latitude or
            // -180..180 for longitude reach AgencyDAL unchanged.
            return AgencyDAL.InsertUserDetails(platitude1, plongitude1, password, inquiryID);
        }

        /// <summary>
        /// GetSalesPerson
        /// </summary>
        /// <returns></returns>
        public DataTable GetSalesPerson()
        {
            return AgencyDAL.GetSalesPerson();
        }

        /// <summary>
        /// UpdateLogoPath
        /// </summary>
        /// <param name="profileid"></param>
        /// <param name="logopath"></param>
        /// <returns></returns>
        public int UpdateLogoPath(int profileid, string logopath)
        {
            return AgencyDAL.UpdateLogoPath(profileid, logopath);
        }

        /// <summary>
        /// InsertTrainingUserDetails
        /// </summary>
        /// <param name="agencyname"></param>
        /// <param name="firstname"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="address"></param>
        /// <param name="city"></param>
        /// <param name="state"></param>
        /// <param name="zipcode"></param>
        /// <param name="phoneno"></param>
        /// <param name="platitude1"></param>
        /// <param name="plongitude1"></param>
        /// <returns></returns>
        public int InsertTrainingUserDetails(string agencyname, string firstname, string username, string password, string address,
            string city, string state, string zipcode, string phoneno, double platitude1, double plongitude1, string vertical)
        {
            // All twelve arguments pass through in signature order. The coordinates are unchecked,
            // and vertical stays last, as AgencyDAL expects.
            return AgencyDAL.InsertTrainingUserDetails(agencyname, firstname, username, password, address, city, state, zipcode, phoneno, platitude1, plongitude1, vertical);
        }

        /// <summary>
        /// GetGroupTypes - Require for Permissions
        /// </summary>
        /// <returns></returns>
        public DataTable GetGroupTypes()
        {
            return AgencyDAL.GetGroupTypes();
        }

        /// <summary>
        /// InsertUserPermissionDetails
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="pType"></param>
        /// <param name="settings"></param>
        /// <param name="permissionID"></param>
        /// <param name="associateID"></param>
        /// <param name="isTipsAdmin"></param>
        /// <param name="createdBy"></param>
        /// <returns></returns>
        public int InsertUserPermissionDetails(int userID, string pType, int settings, int permissionID, int associateID, bool isTipsAdmin, int createdBy)
        {
            // userID, settings, permissionID and associateID are all ints, and so is createdBy.
            // Swapping any two of them still compiles, so keep the order matched to AgencyDAL.
            return AgencyDAL.InsertUserPermissionDetails(userID, pType, settings, permissionID, associateID, isTipsAdmin, createdBy);
        }

        /// <summary>
        /// GetPermissionsById
        /// </summary>
        /// <param name="associateID"></param>
        /// <returns></returns>
        public DataTable GetPermissionsById(int associateID)
        {
            return AgencyDAL.GetPermissionsById(associateID);
        }

        /// <summary>
        /// DeletePermissions
        /// </summary>
        /// <param name="permissionID"></param>
        /// <returns></returns>
        public int DeletePermissions(int permissionID)
        {
            return AgencyDAL.DeletePermissions(permissionID);
        }

        /// <summary>
        /// GetActiveVerticals
        /// </summary>
        /// <returns></returns>
        public DataTable GetActiveVerticals()
        {
            return AgencyDAL.GetActiveVerticals();
        }
        /// <summary>
        ///  DeleteSelectedListing
        /// </summary>
        /// <param name="listingID"></param>
        public void DeleteSelectedListing(int listingID)
        {
            // Returns nothing, so whether listingID matched anything is not reported to the
            // caller.
            AgencyDAL.DeleteSelectedListing(listingID);
        }

        /// <summary>
        /// ValidateAgencyEmailID
        /// </summary>
        /// <param name="pEmailID"></param>
        /// <param name="vertical"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public int ValidateAgencyEmailID(string pEmailID, string vertical, string country)
        {
            return AgencyDAL.ValidateAgencyEmailID(pEmailID, vertical, country);
        }

        /// <summary>
        /// GetPromocodeDetails
        /// </summary>
        /// <param name="pPromocode"></param>
        /// <returns></returns>
        public DataTable GetPromocodeDetails(string pPromocode)
        {
            return AgencyDAL.GetPromocodeDetails(pPromocode);
        }

        /// <summary>
        /// CheckPromoCode
        /// </summary>
        /// <param name="promoCode"></param>
        /// <param name="domain"></param>
        /// <param name="checkVertical"></param>
        /// <returns></returns>
        public DataTable CheckPromoCode(string promoCode, string domain, bool checkVertical)
        {
            // promoCode and domain reach AgencyDAL without trimming or case changes. checkVertical
            // is forwarded as given.
            return AgencyDAL.CheckPromoCode(promoCode, domain, checkVertical);
        }

        /// <summary>
        /// GetDomainVerticals
        /// </summary>
        /// <returns></returns>
        public DataTable GetDomainVerticals()
        {
            return AgencyDAL.GetDomainVerticals();
        }

        #endregion

        #region Agency Invitation
        public DataTable GetActiveInvitations(int profileID)
        {
            return AgencyDAL.GetActiveInvitations(profileID);
        }

        public int CheckSendInvitationEmail(string email)
        {
            return AgencyDAL.CheckSendInvitationEmail(email);
        }

        public DataTable GetInvitatioCodeDetailsByID(int invCodeID)
        {
            return AgencyDAL.GetInvitatioCodeDetailsByID(invCodeID);
        }

        public int AddInvitation(string firstName, string lastName, string email, int profileID, int userID, int invCodeID)
        {
            // profileID and userID are adjacent ints. A swap compiles silently, so keep them in
            // AgencyDAL's order.
            return AgencyDAL.AddInvitation(firstName, lastName, email, profileID, userID, invCodeID);
        }

        public DataTable GetInvitationDetailsByID(int? affiliateInvID)
        {
            // A null affiliateInvID is forwarded as null; it is not converted to zero.
            return AgencyDAL.GetInvitationDetailsByID(affiliateInvID);
        }

        public void CancelInvitation(int affiliateID, int userID)
        {
            // Returns nothing, so the caller cannot learn from this method whether affiliateID
            // matched anything.
            AgencyDAL.CancelInvitation(affiliateID, userID);
        }

        #endregion

        #region Agency Subscription

        public int GenerateSubAppCodes(int profileID, int createdUser, int count, bool isPaid)
        {
            // count is not checked here, so zero or a negative value is forwarded to AgencyDAL as
            // given.
            return AgencyDAL.GenerateSubAppCodes(profileID, createdUser, count, isPaid);
        }

        public int InsertNewSubcriptionUserDetails(double platitude1, double plongitude1, string password, int inquiryID, int pProfileSubTypeID)
        {
            // Takes the same arguments as InsertUserDetails plus pProfileSubTypeID, with no checks
            // on the coordinates here.
            return AgencyDAL.InsertNewSubcriptionUserDetails(platitude1, plongitude1, password, inquiryID, pProfileSubTypeID);
        }

        public int UpdateAgencySubscription(int inquiryID, int orderID, int subPeriod, string branded, bool isUpgrade)
        {
            // subPeriod, branded and isUpgrade are forwarded unchecked. Which values are accepted
            // is decided in AgencyDAL.
            return AgencyDAL.UpdateAgencySubscription(inquiryID, orderID, subPeriod, branded, isUpgrade);
        }

        #endregion

        #region DataFeeds

        /// <summary>
        /// GetDataFeeds
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <param name="pFeedsType"></param>
        /// <param name="moduleID"></param>
        /// <returns></returns>
        public DataTable GetDataFeeds(int pProfileID, string pFeedsType, int moduleID)
        {
            return AgencyDAL.GetDataFeeds(pProfileID, pFeedsType, moduleID);
        }

        /// <summary>
        /// GetProfilesByVertical
        /// </summary>
        /// <param name="vertical"></param>
        /// <returns></returns>
        public DataTable GetProfilesByVertical(string vertical)
        {
            return AgencyDAL.GetProfilesByVertical(vertical);
        }

        #endregion

        #region TipsManagerAndIntroAudio

        /// <summary>
        /// GetAudio_TipsManager
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <param name="pUserID"></param>
        /// <param name="pVerticalDomain"></param>
        /// <returns></returns>
        public DataTable GetAudio_TipsManager(int pProfileID, int pUserID, string pVerticalDomain)
        {
            return AgencyDAL.GetAudio_TipsManager(pProfileID, pUserID, pVerticalDomain);
        }

        /// <summary>
        /// Insert_UpdateAudio_TipsManager
        /// </summary>
        /// <param name="pAudioID"></param>
        /// <param name="pPID"></param>
        /// <param name="pUserID"></param>
        /// <param name="pAudioName"></param>
        /// <param name="pAudioFile"></param>
        /// <param name="pIsDefault"></param>
        /// <param name="pDefaultAudioID"></param>
        /// <param name="pAudioType"></param>
        public void Insert_UpdateAudio_TipsManager(int pAudioID, int pPID, int pUserID, string pAudioName, string pAudioFile, bool pIsDefault, int pDefaultAudioID, string pAudioType)
        {
            // pAudioID, pPID and pUserID are three consecutive ints. A swap would still compile,
            // so keep the order matched to AgencyDAL.
            AgencyDAL.Insert_UpdateAudio_TipsManager(pAudioID, pPID, pUserID, pAudioName, pAudioFile, pIsDefault, pDefaultAudioID, pAudioType);
        }

        /// <summary>
        /// DeleteAudio_TipsManager
        /// </summary>
        /// <param name="pAudioID"></param>
        public void DeleteAudio_TipsManager(int pAudioID)
        {
            AgencyDAL.DeleteAudio_TipsManager(pAudioID);
        }

        #endregion

        #region AddOns

        /// <summary>
        /// GetPurchaseAddOnsByProfileID
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public DataTable GetPurchaseAddOnsByProfileID(int pProfileID)
        {
            return AgencyDAL.GetPurchaseAddOnsByProfileID(pProfileID);
        }

        /// <summary>
        /// GetCustomModuleTemplates
        /// </summary>
        /// <param name="domainName"></param>
        /// <param name="isTemplate"></param>
        /// <returns></returns>
        public DataTable GetCustomModuleTemplates(string domainName, bool isTemplate)
        {
            return AgencyDAL.GetCustomModuleTemplates(domainName, isTemplate);
        }

        /// <summary>
        /// GetCustomModuleAppIcons
        /// </summary>
        /// <param name="moduleID"></param>
        /// <param name="domainName"></param>
        /// <param name="pIsPrivate"></param>
        /// <returns></returns>
        public DataTable GetCustomModuleAppIcons(int moduleID,string domainName,bool pIsPrivate)
        {
            return AgencyDAL.GetCustomModuleAppIcons(moduleID, domainName, pIsPrivate);
        }

        /// <summary>
        /// UpdateAutoOnOff
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="autoEmailOnOff"></param>
        public void UpdateAutoOnOff(int userID,bool autoEmailOnOff)
        {
            AgencyDAL.UpdateAutoOnOff(userID, autoEmailOnOff);
        }

        /// <summary>
        /// GetAppPinCode
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataTable GetAppPinCode(int userId)
        {
            return AgencyDAL.GetAppPinCode(userId);
        }

        /// <summary>
        /// CreateUpdatePinCode
        /// </summary>
        /// <param name="pinCode"></param>
        /// <param name="appName"></param>
        public void CreateUpdatePinCode(string pinCode, string appName)
        {
            // Takes no user or profile id. The pin code and app name are all that AgencyDAL
            // receives.
            AgencyDAL.CreateUpdatePinCode(pinCode, appName);
        }

        /// <summary>
        /// GetProductsByDomain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public DataTable GetProductsByDomain(string domainName)
        {
            return AgencyDAL.GetProductsByDomain(domainName);
        }
        #endregion

        #region Permissions

        /// <summary>
        /// InsertUpdateUserPermissions
        /// </summary>
        /// <param name="profileID"></param>
        /// <param name="userID"></param>
        /// <param name="userModuleID"></param>
        /// <param name="isCreate"></param>
        /// <param name="isPublisher"></param>
        /// <param name="isReviewer"></param>
        /// <param name="associateID"></param>
        /// <param name="pageTitle"></param>
        /// <param name="modifiedUser"></param>
        /// <param name="isDeleter"></param>
        public void InsertUpdateUserPermissions(int profileID, int userID, int? userModuleID, bool isCreate, bool isPublisher, bool isReviewer, int associateID, string pageTitle, int modifiedUser, bool? isDeleter=false)
        {
            // isDeleter is a nullable bool that defaults to false. A caller that omits it sends
            // false, while an explicit null is forwarded as null. userModuleID may also be null
            // and is passed on unchanged.
            AgencyDAL.InsertUpdateUserPermissions(profileID, userID, userModuleID, isCreate, isPublisher, isReviewer, associateID, pageTitle,modifiedUser, isDeleter);
        }

        /// <summary>
        /// DeletePermissionsByAssociate
        /// </summary>
        /// <param name="associateUserID"></param>
        public void DeletePermissionsByAssociate(int associateUserID)
        {
            AgencyDAL.DeletePermissionsByAssociate(associateUserID);
        }

        /// <summary>
        /// GetPermissionsByAssociateId
        /// </summary>
        /// <param name="associateUserID"></param>
        /// <returns></returns>
        public DataTable GetPermissionsByAssociateId(int associateUserID)
        {
            return AgencyDAL.GetPermissionsByAssociateId(associateUserID);
        }

        /// <summary>
        /// SaveUserPermissionsById
        /// </summary>
        /// <param name="associateID"></param>
        /// <returns></returns>
        public DataTable SaveUserPermissionsById(int associateID)
        {
            // Takes only associateID and returns the DataTable from AgencyDAL. No other values are
            // passed on from here.
            return AgencyDAL.SaveUserPermissionsById(associateID);
        }

        /// <summary>
        /// GetPermissionValueByUserModuleID
        /// </summary>
        /// <param name="userModuleID"></param>
        /// <param name="assocUser"></param>
        /// <returns></returns>
        public DataTable GetPermissionValueByUserModuleID(int userModuleID, int assocUser)
        {
            // userModuleID comes before assocUser. Both are ints, so a swap still compiles.
            return AgencyDAL.GetPermissionValueByUserModuleID(userModuleID, assocUser);
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// GetSubAppsByPID
        /// </summary>
        /// <param name="profileID"></param>
        /// <returns></returns>
        public DataTable GetSubAppsByPID(int profileID)
        {
            return AgencyDAL.GetSubAppsByPID(profileID);
        }

        /// <summary>
        /// GetProfileSubscriptionType
        /// </summary>
        /// <returns></returns>
        public DataTable GetProfileSubscriptionType()
        {
            return AgencyDAL.GetProfileSubscriptionType();
        }

        /// <summary>
        /// GetUpgradeInfoByProfileID
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public DataTable GetUpgradeInfoByProfileID(int profileId)
        {
            return AgencyDAL.GetUpgradeInfoByProfileID(profileId);
        }

        #endregion
    }
}
