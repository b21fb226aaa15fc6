using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class AdminDAL
    {
        #region E1 Admin sign-in and users
        public static DataTable GetUsersData(string searchText, string ddlSelectValue, bool type, string vertical, string country)
        {
            throw new NotImplementedException();
        }

        public static DataTable ValidateConsumer(string username, string password)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAdminUserDetails(string username)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetUserDetailsByID(int userID)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillUsersData(bool type)
        {
            throw new NotImplementedException();
        }

        public static int DeleteUsersRecord(int uid, int userID, string ipAddress)
        {
            throw new NotImplementedException();
        }

        public static int AddConsumer(string username, string password, string email, string firstname, string lastname, string pswdQ1, string pswdA1, string pswdQ2, string pswdA2, int roleId, bool isActive, string addr1, string addr2, string city, string state, string country, string status, string zipcode, string phone, int userid, bool isFree)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetLoginDetailsbyUserID(int userid, string fromdate, string todate)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillUsersData(int regType)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillAnalysisUsersData()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetMemberDetails(int queryUserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAdminDetails(int userID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetMemberDetails(int queryID, string queryUser)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetProfileIDByUserEmail(string username, string vertical)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetUserDetailsByProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPasswordByUserName(string username)
        {
            throw new NotImplementedException();
        }

        public static int ChangePasswordByAdmin(string username, string password)
        {
            throw new NotImplementedException();
        }

        public static int UpdateUserType(int userID, bool type)
        {
            throw new NotImplementedException();
        }

        public static int CheckAdminUser(string userName, string password)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAdminUserDetailsCheck(string username)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAdminDetailsCheck(int AdminUserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAssociateLatestLogin(int parentID, DateTime parentLastLogin)
        {
            throw new NotImplementedException();
        }

        public static int ArchiveUser(int userID, bool type)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E2 Catalogue admin
        public static DataTable FillSubscriptionData()
        {
            throw new NotImplementedException();
        }

        public static DataTable FillIndustryData()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetIndustryData(string searchText, string ddlSelectValue)
        {
            throw new NotImplementedException();
        }

        public static void AddSubscription(string subscriptionID, string subscriptionPeriod, string subscriptionName, string subscriptionDesc, string subscriptionPrice, string subscriptionType, string userName, bool activeFlag)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSubscriptionDetails(int typeID)
        {
            throw new NotImplementedException();
        }

        public static void AddIndustry(string industryid, string industryName, string industryCategory, string username, string industryDescription, string industryKeyWord, bool activeFlag)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetIndustryDetails(string industryid)
        {
            throw new NotImplementedException();
        }

        public static DataTable BussinessLinkNameSearch(string searchText)
        {
            throw new NotImplementedException();
        }

        public static void AddBussinessLink(string bLinkID, string bLinkName, string bLinkUrl, string blinkDesc, string userName, bool activeFlag)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBusinessLinksDetails(string bLinkID)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillBussinessData()
        {
            throw new NotImplementedException();
        }

        public static DataTable FillDiscountData()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetDiscountCodeDetails(string discountCodeID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetDiscountData(string searchCode)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillAdsData()
        {
            throw new NotImplementedException();
        }

        public static void AddAdsSlots(string slotID, string pname, string maxislots, string avaliableslots, string slotcost, bool activeFlag, string userName)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAdsDetails(string slotID)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillWordFilterData()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetWordFilterDetails(string wordID)
        {
            throw new NotImplementedException();
        }

        public static int InsertUpdateBusinessType(int bid, string businesstype, bool status)
        {
            throw new NotImplementedException();
        }

        public static int GetBusinessTypeUsabilityCount(int bid)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBusinessTypedetailsByID(int bid)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetallBusinessTypes()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E3 Profiles admin
        public static int UpdateInActiveflagByprofileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static int UpdateActiveflagByprofileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static int UpdateBusinessProfileDetails(string buzname, string websitename, string description, string contactname, string bdays, string bhours, string address1, string address2, string city, string state, string categories, string zipcode, string phone1, string fax, string templatename, int userid, int profileid)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetProfileDetailsByProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillProfileActiveData(int isactive)
        {
            throw new NotImplementedException();
        }

        public static DataTable SearchInActiveprofiles(string searchText, string ddlSelectValue)
        {
            throw new NotImplementedException();
        }

        public static DataTable Searchprofiles(string searchText, string ddlSelectValue)
        {
            throw new NotImplementedException();
        }

        public static void UpdateEzsmartSiteByprofileID(bool ezsmartflag, int profileID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateSelectedUserTools(int pUserID, bool pIsWebsite, bool pIsFlyers, bool pIsUpdate, bool pIsCoupon, bool pIsEventCalendar, bool pIsAppointmentCalendar, bool pIsSocialmedia, bool pIsCustomDomain, int pTotalEmails, int pSelectedEmailsCount, string pModifyUser, decimal pTotalPrice, decimal pDiscount)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetUpdateToolsByUserID(int pUserID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E4 Alert templates
        public static DataTable GetActiveTemlates()
        {
            throw new NotImplementedException();
        }

        public static DataTable Getgroupnames()
        {
            throw new NotImplementedException();
        }

        public static int AddAlertTemplate(int templateId, string alertGroup, string subject, string eventname, string message, DateTime fromdate, DateTime todate, string destType, int userid, bool eventWinner, string filter)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetActiveTemplateByTemplateID(int templateID)
        {
            throw new NotImplementedException();
        }

        public static DataTable Velteviousers()
        {
            throw new NotImplementedException();
        }

        public static DataTable Geteventnames()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetTemplateByTemplateID(int templateID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E5 Reports
        public static DataTable Getsalesdetails(string sqlQuery)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetResellerDetailsbyUserProfileId(int profileId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPageTrafficReportForAdmin(string queryString)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetRegorderdetailsbyProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCSNotesReportData(string pSearchType, string pSearchStr, DateTime pStartDate, DateTime pEndDate)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetExipirationMembers(DateTime fromDate, DateTime toDate)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetRecurringTransactionDetails()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetResellerDetailsByConfigID(int ConfigID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E6 Customer desk notes and contact-us
        public static int InsertCustomerDeskNotesDetails(int userID, string notes, string adminUserName, string notesBy)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCustomerDeskNotesDetailsByUser_ID(int userID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCustomerDeskNotesDetailsByProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static int InsertContactUsDetails(string pName, string pEmail, string pPhone, string pType, string pSubject, string pComments)
        {
            throw new NotImplementedException();
        }

        public static int GetNotesCountById(int inquiryId)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E7 Sales people, commissions and accounts
        public static DataTable GetSalesPerson()
        {
            throw new NotImplementedException();
        }

        public static int CreateSalesPerson(int iD, string name, string firstName, string lastName, string email, string phone, DateTime effectedDate, string comments, int commissionID, int? managerID, int? comsRate, string verticals)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSalesPersonByID(int salesPersonID)
        {
            throw new NotImplementedException();
        }

        public static void DeleteSalesPerson(int id)
        {
            throw new NotImplementedException();
        }

        public static void UpdateReferBy(int pUserID, int pReferBy)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetActiveCommissions()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCommissionReports(int pSalesPersonID, DateTime pStartDate, DateTime pToDate)
        {
            throw new NotImplementedException();
        }

        public static void InsertSalesCommissionExportDetails(int pSalesPersonID, DateTime pStartDate, DateTime pToDate, string pUserName, string pComments)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAccountsDetailsReport(DateTime pStartDate, DateTime pEndDate)
        {
            throw new NotImplementedException();
        }

        public static void InsertAccountExportDetails(DateTime pStartDate, DateTime pEndDate, string pUsername, string pComments)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSalesPersonManagers()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetManageSalesCode()
        {
            throw new NotImplementedException();
        }

        public static void DeleteSalesCode(int ConfigId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetNamesByRoleID(int RoleId)
        {
            throw new NotImplementedException();
        }

        public static void InsertChannelPartnerDetails(string FirstName, string LastName, string CompanyName, string Address, string City, string State, int ZipCode, string EmailId, string WebSite, int RoleID, string PhoneNumber, string Extension)
        {
            throw new NotImplementedException();
        }

        public static int InsertSalesPersonDetails(string SalesCode, int LTManagerId, int LTManagerCommission, int ChannelPartnerId, int ChannelPartnerCommission, int ChannelManagerId, int ChannelManagerCommission, int ChannelAffiliateId, int ChannelAffiliateCommission, DateTime AgreementDate, DateTime AgreementExpiryDate, int UserID, string Notes, string CreatedByName, string ApprovedBy)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E8 Subscriptions and billing records
        public static DataTable GetAllSubcriptions(DateTime pStartDate, DateTime pEndDate)
        {
            throw new NotImplementedException();
        }

        public static void UpdateSubcriptionRenewalDate(DateTime pRenewalDate, int pOrderID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetUserProfileSubcription(int pUserID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateProfileSubcriptionRecurring(bool pIsRecurring, int pOrderID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCreditCardDetailsByUserID(int pUserID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateCreditCardDetailsByUserID(int pOrderID, string pCCNumber, string pFirstName, string pLastName, int pExMonth, int pExYear, string pCvvNumber, string pCardType, string pAddress1, string pAddress2, string pCity, string pState, string pZipcode)
        {
            throw new NotImplementedException();
        }

        public static int ExtendSubscriptionPeriod(int profileID, int memberID, DateTime updateRenewDate)
        {
            throw new NotImplementedException();
        }

        public static void PreserveSubscriptionRenewDates(string textSubscription, DateTime renewDate)
        {
            throw new NotImplementedException();
        }

        public static DataTable getBillMeProfileDetails()
        {
            throw new NotImplementedException();
        }

        public static DataTable getBillMedetailsbySubID(int ProfileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetStoreItems_Renewal(int pProfileID)
        {
            throw new NotImplementedException();
        }

        public static int UpdatePackageItems(int pUserModuleID, DateTime pRenewalDate, int pProfileID, int pUserID, int orderDetailsID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E9 Inquiry orders and invoices
        public static int AddInquiryTransactions(int inquiryID, int subPeriod, decimal totalAmt, decimal discount, decimal billableAmt, string address1, string address2, string city, string state, string zipcode, string ccnumber, string ccfirstname, string cclastname, int ccmonth, int ccyear, string ccvv, string cType, string country, int userID, bool isCard, string checkNumber, bool status, string discountCode, string purchageOrderNo, bool isRecurring, decimal? oneTimeSetupFee)
        {
            throw new NotImplementedException();
        }

        public static void UpdateInquiryTransaction(int orderID, int inquiryID, int userID)
        {
            throw new NotImplementedException();
        }

        public static int AddCheckInvoice(int inquiryID, string purchaseOrderNo, string invoiceEmail, decimal invoiceAmount, string package, decimal? oneTimeSetFee, decimal invoiceDiscount, string customNotes, bool isUpgrade)
        {
            throw new NotImplementedException();
        }

        public static void AddSubscriptionPackage(int inquiryID, string package)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetInquiryInvoice(int inquiryID, bool isUpgrade)
        {
            throw new NotImplementedException();
        }

        public static void UpdateVerifyStatus(int inquiryID, string verifyStatus, bool isUpgrade)
        {
            throw new NotImplementedException();
        }

        public static DataTable FillTrainingUsersData()
        {
            throw new NotImplementedException();
        }

        public static void insertInvoiceSendHistory(int ProfileID, int UserId, decimal RenewalAmount, string InitialName, string Remarks)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E10 Promo codes and access codes
        public static string InsertPromoCode(string pDoaminName, bool isSingle, int pAllowedCount, bool isAutoGenerated, string pPromocodeName, int productId, decimal productPrice, decimal productAmtCharged, decimal? setupFee, decimal? setupFeeCharged, bool isLifeTime, string initialFirst, string initialLast, DateTime pPromocodeExDate, string pDescription, int pValidFor, int pCreatedUser, int? pDuration, bool pIsProduct, bool isDollarAmount)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllPromocodes(int pUserID, string type)
        {
            throw new NotImplementedException();
        }

        public static string GenerateNewPromocode()
        {
            throw new NotImplementedException();
        }

        public static DataTable ValidatePromoCode(string promoCode, int inquiryID, bool isUpgrade)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBusinessAccessCodes()
        {
            throw new NotImplementedException();
        }

        public static int DeleteAccessCodes(int ProfileID, string type, string AccessCode)
        {
            throw new NotImplementedException();
        }

        public static int CreateUpdateAccessCodes(int ProfileID, string AccessCode, bool isDelete)
        {
            throw new NotImplementedException();
        }

        public static void ArchivePromocodes(bool IsArchive, int PromocodeID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPromocodesBySearch(string vertical, string SearchText, string TabValue, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region E11 Sub-apps, webinars, branded apps and activity log
        public static DataTable GetCSUsers()
        {
            throw new NotImplementedException();
        }

        public static string CheckSubApp(int userId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllActiveSubApps()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllWebnairs()
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllRegistrationsByTipId(int systemTipId, out string webnairtitle)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllEmailsByTipId(int systemTipId, out string webnairtitle)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBrandedAppUsers(string vertical, int? userId, string profileName)
        {
            throw new NotImplementedException();
        }

        public static void UpdateMemberAppVersion(int brandedOrderId, string version)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBrandedAppAdditionalRequest(int BrandedApp_OrderId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetBrandedAppRequestByRequestID(int brandedAppRequestID)
        {
            throw new NotImplementedException();
        }

        public static int InsertActivityLog(int activityId, string Title, string editHTML, string previewHtml, string DomainName, int? ProfileID, DateTime? expiryDate)
        {
            throw new NotImplementedException();
        }

        public static void DeleteActivityLog(int activityID)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
