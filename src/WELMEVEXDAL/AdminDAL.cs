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
        private const string SubscriptionOrderSelect = "SELECT o.Order_ID, o.User_ID, o.Profile_ID, p.Profile_name, u.Username, u.Firstname, u.Lastname, u.User_email, o.Subscription_Package, o.Subscription_Period,"
            + " o.Total_Amount, o.Discount_Amount, o.Billable_Amount, o.PaidAmount, o.Card_Type, o.IsRecurring, o.Subscription_EndDate AS Renewal_Date, o.Created_Date"
            + " FROM T_Orders o LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID LEFT JOIN T_Users u ON u.User_ID=o.User_ID WHERE o.Subscription_Period IS NOT NULL";

        public static DataTable GetAllSubcriptions(DateTime pStartDate, DateTime pEndDate)
        {
            return DataAccess.GetDataTable(SubscriptionOrderSelect + " AND o.Created_Date>=@pStartDate AND o.Created_Date<@pEndDate + INTERVAL 1 DAY ORDER BY o.Created_Date DESC, o.Order_ID DESC",
                new { pStartDate = pStartDate.Date, pEndDate = pEndDate.Date });
        }

        public static void UpdateSubcriptionRenewalDate(DateTime pRenewalDate, int pOrderID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Orders SET Subscription_EndDate=@pRenewalDate WHERE Order_ID=@pOrderID", new { pRenewalDate, pOrderID });
        }

        public static DataTable GetUserProfileSubcription(int pUserID)
        {
            return DataAccess.GetDataTable(SubscriptionOrderSelect + " AND o.User_ID=@pUserID ORDER BY o.Order_ID DESC", new { pUserID });
        }

        public static void UpdateProfileSubcriptionRecurring(bool pIsRecurring, int pOrderID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Orders SET IsRecurring=@pIsRecurring WHERE Order_ID=@pOrderID", new { pIsRecurring, pOrderID });
        }

        public static DataTable GetCreditCardDetailsByUserID(int pUserID)
        {
            return DataAccess.GetDataTable("SELECT Order_ID, User_ID, Card_Number, Billing_FirstName, Billing_LastName, Card_ExpMonth, Card_ExpYear, Card_CVV, Card_Type, Billing_Address1, Billing_Address2,"
                + " Billing_City, Billing_State, Billing_Zipcode, Billing_Country FROM T_Orders WHERE User_ID=@pUserID AND Card_Number IS NOT NULL ORDER BY Order_ID DESC LIMIT 1", new { pUserID });
        }

        public static void UpdateCreditCardDetailsByUserID(int pOrderID, string pCCNumber, string pFirstName, string pLastName, int pExMonth, int pExYear, string pCvvNumber, string pCardType, string pAddress1, string pAddress2, string pCity, string pState, string pZipcode)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Orders SET Card_Number=@pCCNumber, Billing_FirstName=@pFirstName, Billing_LastName=@pLastName, Card_ExpMonth=@pExMonth, Card_ExpYear=@pExYear, Card_CVV=@pCvvNumber,"
                + " Card_Type=@pCardType, Billing_Address1=@pAddress1, Billing_Address2=@pAddress2, Billing_City=@pCity, Billing_State=@pState, Billing_Zipcode=@pZipcode WHERE Order_ID=@pOrderID",
                new { pOrderID, pCCNumber, pFirstName, pLastName, pExMonth, pExYear, pCvvNumber, pCardType, pAddress1, pAddress2, pCity, pState, pZipcode });
        }

        /// <summary>
        /// Moves the renewal date of the member's latest subscription of the profile
        /// </summary>
        public static int ExtendSubscriptionPeriod(int profileID, int memberID, DateTime updateRenewDate)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_Orders SET Subscription_EndDate=@updateRenewDate WHERE Profile_ID=@profileID AND User_ID=@memberID AND Subscription_Period IS NOT NULL ORDER BY Order_ID DESC LIMIT 1",
                new { profileID, memberID, updateRenewDate });
        }

        public static void PreserveSubscriptionRenewDates(string textSubscription, DateTime renewDate)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_SubscriptionRenewDates (Subscription_Text, Renew_Date) VALUES (@textSubscription, @renewDate)", new { textSubscription, renewDate });
        }

        /// <summary>
        /// Active profiles whose current subscription is paid by invoice (BillMe)
        /// </summary>
        public static DataTable getBillMeProfileDetails()
        {
            return DataAccess.GetDataTable(SubscriptionOrderSelect + " AND o.Card_Type='BillMe' AND p.IsActive=1"
                + " AND o.Order_ID=(SELECT MAX(c.Order_ID) FROM T_Orders c WHERE c.Profile_ID=o.Profile_ID AND c.Subscription_Period IS NOT NULL) ORDER BY o.Subscription_EndDate, o.Order_ID");
        }

        public static DataTable getBillMedetailsbySubID(int ProfileID)
        {
            return DataAccess.GetDataTable("SELECT History_ID, Profile_ID, User_ID, Renewal_Amount, Initial_Name, Remarks, Created_Date FROM T_InvoiceSendHistory WHERE Profile_ID=@ProfileID ORDER BY History_ID DESC",
                new { ProfileID });
        }

        public static DataTable GetStoreItems_Renewal(int pProfileID)
        {
            return DataAccess.GetDataTable("SELECT m.UserModule_ID, m.Profile_ID, m.User_ID, m.TabName, m.ButtonType, m.Purchase_Type, m.OrderDetails_ID, m.Expired_Date AS Renewal_Date, d.Order_ID, d.Item_Name, d.Total_Amount"
                + " FROM T_UserCustomModules m LEFT JOIN T_OrderDetails d ON d.OrderDetails_ID=m.OrderDetails_ID WHERE m.Profile_ID=@pProfileID AND m.OrderDetails_ID IS NOT NULL AND m.IsActive=1"
                + " ORDER BY m.Expired_Date, m.UserModule_ID", new { pProfileID });
        }

        public static int UpdatePackageItems(int pUserModuleID, DateTime pRenewalDate, int pProfileID, int pUserID, int orderDetailsID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_UserCustomModules SET Expired_Date=@pRenewalDate, OrderDetails_ID=@orderDetailsID, Modify_Date=NOW() WHERE UserModule_ID=@pUserModuleID AND Profile_ID=@pProfileID AND User_ID=@pUserID",
                new { pUserModuleID, pRenewalDate, pProfileID, pUserID, orderDetailsID });
        }
        #endregion

        #region E9 Inquiry orders and invoices
        private const int NewRegistrationItem = 10000;

        /// <summary>
        /// Makes the inquiry's subscription order, with its one detail row, and counts the discount code as used; gives the order's id
        /// </summary>
        public static int AddInquiryTransactions(int inquiryID, int subPeriod, decimal totalAmt, decimal discount, decimal billableAmt, string address1, string address2, string city, string state, string zipcode, string ccnumber, string ccfirstname, string cclastname, int ccmonth, int ccyear, string ccvv, string cType, string country, int userID, bool isCard, string checkNumber, bool status, string discountCode, string purchageOrderNo, bool isRecurring, decimal? oneTimeSetupFee)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("START TRANSACTION;"
                + " INSERT INTO T_Orders (User_ID, Profile_ID, Inquiry_ID, PurchaseOrder_No, SalesPersonID, Subscription_Period, Subscription_Package, Subscription_EndDate, Total_Amount, Discount_Amount, OneTimeSetup_Fee,"
                + " Billable_Amount, PaidAmount, Billing_FirstName, Billing_LastName, Billing_Address1, Billing_Address2, Billing_City, Billing_State, Billing_Zipcode, Billing_Country,"
                + " Card_Number, Card_ExpMonth, Card_ExpYear, Card_CVV, Card_Type, Check_Number, IsRecurring)"
                + " SELECT @userID, Profile_ID, Inquiry_ID, @purchageOrderNo, SalesPerson_ID, @subPeriod, Subscription_Package, CURDATE() + INTERVAL @subPeriod MONTH, @totalAmt, @discount, @oneTimeSetupFee,"
                + " @billableAmt, IF(@status, @billableAmt, 0), @ccfirstname, @cclastname, @address1, @address2, @city, @state, @zipcode, @country,"
                + " IF(@isCard, @ccnumber, NULL), IF(@isCard, @ccmonth, NULL), IF(@isCard, @ccyear, NULL), IF(@isCard, @ccvv, NULL), @cType, IF(@isCard, NULL, @checkNumber), @isRecurring"
                + " FROM T_Inquiries WHERE Inquiry_ID=@inquiryID;"
                + " INSERT INTO T_OrderDetails (Order_ID, Item_Type, Item_Name, Total_Amount, Discount_Code, Discount_Amount, OrderBillable_Amt)"
                + " SELECT LAST_INSERT_ID(), @itemType, Subscription_Package, @totalAmt, @discountCode, @discount, @billableAmt FROM T_Inquiries WHERE Inquiry_ID=@inquiryID;"
                + " UPDATE T_Promocodes SET Used_Count=Used_Count+1 WHERE Promocode_Name=@discountCode AND IsArchive=0;"
                + " COMMIT; SELECT Order_ID FROM T_OrderDetails WHERE OrderDetails_ID=LAST_INSERT_ID();",
                new { inquiryID, subPeriod, totalAmt, discount, billableAmt, address1, address2, city, state, zipcode, ccnumber, ccfirstname, cclastname, ccmonth, ccyear, ccvv, cType, country, userID, isCard, checkNumber, status,
                    discountCode, purchageOrderNo, isRecurring, oneTimeSetupFee, itemType = NewRegistrationItem }));
        }

        /// <summary>
        /// Gives the order to the inquiry's new account and marks it as the inquiry's order
        /// </summary>
        public static void UpdateInquiryTransaction(int orderID, int inquiryID, int userID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Orders o JOIN T_Inquiries i ON i.Inquiry_ID=@inquiryID SET o.User_ID=@userID, o.Profile_ID=i.Profile_ID, i.Order_ID=o.Order_ID WHERE o.Order_ID=@orderID",
                new { orderID, inquiryID, userID });
        }

        public static int AddCheckInvoice(int inquiryID, string purchaseOrderNo, string invoiceEmail, decimal invoiceAmount, string package, decimal? oneTimeSetFee, decimal invoiceDiscount, string customNotes, bool isUpgrade)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_InquiryInvoices (Inquiry_ID, PurchaseOrder_No, Invoice_Email, Invoice_Amount, Package, OneTimeSetup_Fee, Invoice_Discount, Custom_Notes, IsUpgrade)"
                + " VALUES (@inquiryID, @purchaseOrderNo, @invoiceEmail, @invoiceAmount, @package, @oneTimeSetFee, @invoiceDiscount, @customNotes, @isUpgrade); SELECT LAST_INSERT_ID();",
                new { inquiryID, purchaseOrderNo, invoiceEmail, invoiceAmount, package, oneTimeSetFee, invoiceDiscount, customNotes, isUpgrade }));
        }

        public static void AddSubscriptionPackage(int inquiryID, string package)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Inquiries SET Subscription_Package=@package WHERE Inquiry_ID=@inquiryID", new { inquiryID, package });
        }

        public static DataTable GetInquiryInvoice(int inquiryID, bool isUpgrade)
        {
            return DataAccess.GetDataTable("SELECT v.Invoice_ID, v.Inquiry_ID, v.PurchaseOrder_No, v.Invoice_Email, v.Invoice_Amount, v.Package, v.OneTimeSetup_Fee, v.Invoice_Discount, v.Custom_Notes, v.IsUpgrade, v.Created_Date,"
                + " i.Agency_Name, i.FirstName, i.LastName, i.Vertical FROM T_InquiryInvoices v JOIN T_Inquiries i ON i.Inquiry_ID=v.Inquiry_ID WHERE v.Inquiry_ID=@inquiryID AND v.IsUpgrade=@isUpgrade"
                + " ORDER BY v.Invoice_ID DESC", new { inquiryID, isUpgrade });
        }

        public static void UpdateVerifyStatus(int inquiryID, string verifyStatus, bool isUpgrade)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Inquiries SET Status=@verifyStatus WHERE Inquiry_ID=@inquiryID AND IsUpgrade=@isUpgrade", new { inquiryID, verifyStatus, isUpgrade });
        }

        public static DataTable FillTrainingUsersData()
        {
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Mobile_Number, u.Vertical, u.Created_Date, p.Profile_ID, p.Profile_name FROM T_Users u"
                + " LEFT JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE u.IsTraining=1 ORDER BY u.Created_Date DESC, u.User_ID DESC");
        }

        public static void insertInvoiceSendHistory(int ProfileID, int UserId, decimal RenewalAmount, string InitialName, string Remarks)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_InvoiceSendHistory (Profile_ID, User_ID, Renewal_Amount, Initial_Name, Remarks) VALUES (@ProfileID, @UserId, @RenewalAmount, @InitialName, @Remarks)",
                new { ProfileID, UserId, RenewalAmount, InitialName, Remarks });
        }
        #endregion

        #region E10 Promo codes and access codes
        private const string PromocodeColumns = "SELECT p.Promocode_ID, p.Promocode_Name, p.Domain_Name, p.IsSingle, p.Allowed_Count, p.Used_Count, p.IsAutoGenerated, p.Product_ID, p.Product_Price, p.Product_Amt_Charged,"
            + " p.Setup_Fee, p.Setup_Fee_Charged, p.IsLifeTime, p.Expiry_Date, p.Description, p.Valid_For, p.Duration, p.IsProduct, p.IsDollarAmount, p.IsArchive, p.Initial_First, p.Initial_Last, p.Created_User, p.Created_Date";
        private const string PromocodeUsable = " AND p.IsArchive=0 AND (p.IsLifeTime=1 OR p.Expiry_Date IS NULL OR p.Expiry_Date>=CURDATE())";
        private const string PromoCodeCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        /// <summary>
        /// The codes of a list tab: "Archived", "Expired", or else the active ones
        /// </summary>
        private static string PromocodeTab(string tab)
        {
            return tab == "Archived" ? " AND p.IsArchive=1" : tab == "Expired" ? " AND p.IsArchive=0 AND p.IsLifeTime=0 AND p.Expiry_Date<CURDATE()" : PromocodeUsable;
        }

        /// <summary>
        /// Adds the code unless an unarchived code has that name; gives the code added, or "" when the name is taken
        /// </summary>
        public static string InsertPromoCode(string pDoaminName, bool isSingle, int pAllowedCount, bool isAutoGenerated, string pPromocodeName, int productId, decimal productPrice, decimal productAmtCharged, decimal? setupFee, decimal? setupFeeCharged, bool isLifeTime, string initialFirst, string initialLast, DateTime pPromocodeExDate, string pDescription, int pValidFor, int pCreatedUser, int? pDuration, bool pIsProduct, bool isDollarAmount)
        {
            int added = DataAccess.ExecuteNonQuery("INSERT INTO T_Promocodes (Promocode_Name, Domain_Name, IsSingle, Allowed_Count, IsAutoGenerated, Product_ID, Product_Price, Product_Amt_Charged, Setup_Fee, Setup_Fee_Charged,"
                + " IsLifeTime, Initial_First, Initial_Last, Expiry_Date, Description, Valid_For, Created_User, Duration, IsProduct, IsDollarAmount)"
                + " SELECT @pPromocodeName, @pDoaminName, @isSingle, @pAllowedCount, @isAutoGenerated, @productId, @productPrice, @productAmtCharged, @setupFee, @setupFeeCharged, @isLifeTime, @initialFirst, @initialLast,"
                + " @pPromocodeExDate, @pDescription, @pValidFor, @pCreatedUser, @pDuration, @pIsProduct, @isDollarAmount FROM DUAL"
                + " WHERE NOT EXISTS (SELECT 1 FROM T_Promocodes WHERE Promocode_Name=@pPromocodeName AND IsArchive=0)",
                new { pDoaminName, isSingle, pAllowedCount, isAutoGenerated, pPromocodeName, productId, productPrice, productAmtCharged, setupFee, setupFeeCharged, isLifeTime, initialFirst, initialLast, pPromocodeExDate,
                    pDescription, pValidFor, pCreatedUser, pDuration, pIsProduct, isDollarAmount });
            return added > 0 ? pPromocodeName : "";
        }

        public static DataTable GetAllPromocodes(int pUserID, string type)
        {
            return DataAccess.GetDataTable(PromocodeColumns + " FROM T_Promocodes p WHERE (@pUserID=0 OR p.Created_User=@pUserID)" + PromocodeTab(type) + " ORDER BY p.Created_Date DESC, p.Promocode_ID DESC",
                new { pUserID });
        }

        /// <summary>
        /// A random code of eight letters and digits that no promo code has yet
        /// </summary>
        public static string GenerateNewPromocode()
        {
            using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                while (true)
                {
                    byte[] bytes = new byte[8];
                    random.GetBytes(bytes);
                    char[] code = new char[bytes.Length];
                    for (int i = 0; i < bytes.Length; i++)
                        code[i] = PromoCodeCharacters[bytes[i] % PromoCodeCharacters.Length];
                    if (Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_Promocodes WHERE Promocode_Name=@code", new { code = new string(code) })) == 0)
                        return new string(code);
                }
            }
        }

        /// <summary>
        /// The code when it can be used for the inquiry: of the inquiry's vertical, not archived, expired or used up
        /// </summary>
        public static DataTable ValidatePromoCode(string promoCode, int inquiryID, bool isUpgrade)
        {
            return DataAccess.GetDataTable(PromocodeColumns + " FROM T_Promocodes p JOIN T_Inquiries i ON i.Inquiry_ID=@inquiryID AND i.IsUpgrade=@isUpgrade"
                + " WHERE p.Promocode_Name=@promoCode" + PromocodeUsable + " AND (p.IsSingle=0 OR p.Used_Count<p.Allowed_Count)"
                + " AND (p.Domain_Name=i.Vertical OR p.Domain_Name IN (SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=i.Vertical))", new { promoCode, inquiryID, isUpgrade });
        }

        public static DataTable GetBusinessAccessCodes()
        {
            return DataAccess.GetDataTable("SELECT a.AccessCode_ID, a.Profile_ID, p.Profile_name, p.Vertical, a.Access_Code, a.Created_Date FROM T_BusinessAccessCodes a JOIN T_Profiles p ON p.Profile_ID=a.Profile_ID"
                + " ORDER BY p.Profile_name, a.Profile_ID, a.Access_Code");
        }

        /// <summary>
        /// Deletes the profile's code, or all its codes when the type is "All"
        /// </summary>
        public static int DeleteAccessCodes(int ProfileID, string type, string AccessCode)
        {
            return DataAccess.ExecuteNonQuery("DELETE FROM T_BusinessAccessCodes WHERE Profile_ID=@ProfileID AND (@type='All' OR Access_Code=@AccessCode)", new { ProfileID, type, AccessCode });
        }

        /// <summary>
        /// Gives the code to the profile, in place of its other codes when isDelete; gives the code's id, or 0 when another profile has the code
        /// </summary>
        public static int CreateUpdateAccessCodes(int ProfileID, string AccessCode, bool isDelete)
        {
            var values = new { ProfileID, AccessCode };
            if (Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_BusinessAccessCodes WHERE Access_Code=@AccessCode AND Profile_ID<>@ProfileID", values)) > 0)
                return 0;
            return Convert.ToInt32(DataAccess.ExecuteScalar((isDelete ? "DELETE FROM T_BusinessAccessCodes WHERE Profile_ID=@ProfileID; " : "")
                + "INSERT INTO T_BusinessAccessCodes (Profile_ID, Access_Code) VALUES (@ProfileID, @AccessCode) ON DUPLICATE KEY UPDATE AccessCode_ID=LAST_INSERT_ID(AccessCode_ID); SELECT LAST_INSERT_ID();", values));
        }

        public static void ArchivePromocodes(bool IsArchive, int PromocodeID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Promocodes SET IsArchive=@IsArchive WHERE Promocode_ID=@PromocodeID", new { IsArchive, PromocodeID });
        }

        /// <summary>
        /// Codes of the tab whose name or description holds the text, of the vertical (name or domain) and made between the dates, each filter skipped when empty
        /// </summary>
        public static DataTable GetPromocodesBySearch(string vertical, string SearchText, string TabValue, string fromDate, string toDate)
        {
            return DataAccess.GetDataTable(PromocodeColumns + " FROM T_Promocodes p WHERE (IFNULL(@vertical, '')='' OR p.Domain_Name=@vertical OR p.Domain_Name IN (SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical))"
                + " AND (IFNULL(@SearchText, '')='' OR p.Promocode_Name LIKE CONCAT('%', @SearchText, '%') OR p.Description LIKE CONCAT('%', @SearchText, '%'))"
                + " AND (@fromDate IS NULL OR p.Created_Date>=@fromDate) AND (@toDate IS NULL OR p.Created_Date<@toDate + INTERVAL 1 DAY)" + PromocodeTab(TabValue)
                + " ORDER BY p.Created_Date DESC, p.Promocode_ID DESC",
                new { vertical, SearchText, fromDate = string.IsNullOrEmpty(fromDate) ? (DateTime?)null : Convert.ToDateTime(fromDate).Date, toDate = string.IsNullOrEmpty(toDate) ? (DateTime?)null : Convert.ToDateTime(toDate).Date });
        }
        #endregion

        #region E11 Sub-apps, webinars, branded apps and activity log
        private const string BrandedAppRequestSelect = "SELECT r.BrandedAppRequest_ID, r.BrandedApp_OrderId, r.Request_Details, r.Status, r.Created_Date, b.Profile_ID, b.App_Name, b.App_Version, p.Profile_name"
            + " FROM T_BrandedAppRequests r JOIN T_BrandedAppOrders b ON b.BrandedApp_OrderId=r.BrandedApp_OrderId LEFT JOIN T_Profiles p ON p.Profile_ID=b.Profile_ID";

        /// <summary>
        /// Active admin and admin-staff users (UtilitiesBLL.RoleTypes 3 and 4)
        /// </summary>
        public static DataTable GetCSUsers()
        {
            return DataAccess.GetDataTable("SELECT User_ID, Username, Firstname, Lastname, User_email, Role_ID FROM T_Users WHERE Role_ID IN (3, 4) AND IsActive=1 ORDER BY Firstname, Lastname, User_ID");
        }

        /// <summary>
        /// The name of the parent app when the user's profile is a sub-app, else ""
        /// </summary>
        public static string CheckSubApp(int userId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT parent.Profile_name FROM T_Profiles p JOIN T_Profiles parent ON parent.Profile_ID=p.Parent_ProfileID WHERE p.User_ID=@userId LIMIT 1", new { userId }));
        }

        public static DataTable GetAllActiveSubApps()
        {
            return DataAccess.GetDataTable("SELECT p.Profile_ID, p.User_ID, p.Profile_name, p.Vertical, p.Parent_ProfileID, parent.Profile_name AS Parent_ProfileName, p.Created_Date FROM T_Profiles p"
                + " JOIN T_Profiles parent ON parent.Profile_ID=p.Parent_ProfileID WHERE p.IsActive=1 ORDER BY parent.Profile_name, p.Profile_name, p.Profile_ID");
        }

        public static DataTable GetAllWebnairs()
        {
            return DataAccess.GetDataTable("SELECT w.SystemTip_ID, w.Webinar_Title, w.Webinar_Date, COUNT(r.Registration_ID) AS Registrations_Count FROM T_Webinars w"
                + " LEFT JOIN T_WebinarRegistrations r ON r.SystemTip_ID=w.SystemTip_ID WHERE w.IsActive=1 GROUP BY w.SystemTip_ID, w.Webinar_Title, w.Webinar_Date ORDER BY w.Webinar_Date DESC, w.SystemTip_ID DESC");
        }

        public static DataTable GetAllRegistrationsByTipId(int systemTipId, out string webnairtitle)
        {
            webnairtitle = WebinarTitle(systemTipId);
            return DataAccess.GetDataTable("SELECT Registration_ID, SystemTip_ID, FirstName, LastName, Email, Phone, Organization, Created_Date FROM T_WebinarRegistrations WHERE SystemTip_ID=@systemTipId"
                + " ORDER BY Created_Date, Registration_ID", new { systemTipId });
        }

        public static DataTable GetAllEmailsByTipId(int systemTipId, out string webnairtitle)
        {
            webnairtitle = WebinarTitle(systemTipId);
            return DataAccess.GetDataTable("SELECT DISTINCT Email FROM T_WebinarRegistrations WHERE SystemTip_ID=@systemTipId ORDER BY Email", new { systemTipId });
        }

        private static string WebinarTitle(int systemTipId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Webinar_Title FROM T_Webinars WHERE SystemTip_ID=@systemTipId", new { systemTipId }));
        }

        /// <summary>
        /// Branded app orders of the vertical, of the user when given, whose profile name holds the text when given
        /// </summary>
        public static DataTable GetBrandedAppUsers(string vertical, int? userId, string profileName)
        {
            return DataAccess.GetDataTable("SELECT b.BrandedApp_OrderId, b.Profile_ID, b.User_ID, b.Order_ID, b.App_Name, b.App_Version, b.Created_Date, p.Profile_name, p.Vertical, u.Username, u.Firstname, u.Lastname"
                + " FROM T_BrandedAppOrders b JOIN T_Profiles p ON p.Profile_ID=b.Profile_ID LEFT JOIN T_Users u ON u.User_ID=b.User_ID WHERE (IFNULL(@vertical, '')='' OR p.Vertical=@vertical)"
                + " AND (@userId IS NULL OR b.User_ID=@userId) AND (IFNULL(@profileName, '')='' OR p.Profile_name LIKE CONCAT('%', @profileName, '%')) ORDER BY p.Profile_name, b.BrandedApp_OrderId",
                new { vertical, userId, profileName });
        }

        public static void UpdateMemberAppVersion(int brandedOrderId, string version)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_BrandedAppOrders SET App_Version=@version WHERE BrandedApp_OrderId=@brandedOrderId", new { brandedOrderId, version });
        }

        public static DataTable GetBrandedAppAdditionalRequest(int BrandedApp_OrderId)
        {
            return DataAccess.GetDataTable(BrandedAppRequestSelect + " WHERE r.BrandedApp_OrderId=@BrandedApp_OrderId ORDER BY r.Created_Date DESC, r.BrandedAppRequest_ID DESC", new { BrandedApp_OrderId });
        }

        public static DataTable GetBrandedAppRequestByRequestID(int brandedAppRequestID)
        {
            return DataAccess.GetDataTable(BrandedAppRequestSelect + " WHERE r.BrandedAppRequest_ID=@brandedAppRequestID", new { brandedAppRequestID });
        }

        public static int InsertActivityLog(int activityId, string Title, string editHTML, string previewHtml, string DomainName, int? ProfileID, DateTime? expiryDate)
        {
            var values = new { activityId, Title, editHTML, previewHtml, DomainName, ProfileID, expiryDate };
            if (activityId == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ActivityLogs (Title, Edit_HTML, Preview_HTML, Domain_Name, Profile_ID, Expiry_Date)"
                    + " VALUES (@Title, @editHTML, @previewHtml, @DomainName, @ProfileID, @expiryDate); SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_ActivityLogs SET Title=@Title, Edit_HTML=@editHTML, Preview_HTML=@previewHtml, Domain_Name=@DomainName, Profile_ID=@ProfileID, Expiry_Date=@expiryDate, Modified_Date=NOW()"
                + " WHERE Activity_ID=@activityId", values);
            return activityId;
        }

        public static void DeleteActivityLog(int activityID)
        {
            DataAccess.ExecuteNonQuery("DELETE FROM T_ActivityLogs WHERE Activity_ID=@activityID", new { activityID });
        }
        #endregion
    }
}
