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
        private const string AlertTemplateSelect = "SELECT Template_ID, Alert_Group, Subject, Event_Name, Message, From_Date, To_Date, Dest_Type, Event_Winner, Filter, Modified_By, Created_Date FROM T_AlertTemplates";
        private const string AlertTemplateIsActive = " CURDATE() BETWEEN DATE(From_Date) AND DATE(To_Date)";

        public static DataTable GetActiveTemlates()
        {
            return DataAccess.GetDataTable(AlertTemplateSelect + " WHERE" + AlertTemplateIsActive + " ORDER BY From_Date, Template_ID");
        }

        public static DataTable Getgroupnames()
        {
            return DataAccess.GetDataTable("SELECT GroupType_ID, GroupType_Name FROM T_GroupTypes ORDER BY GroupType_Name");
        }

        public static int AddAlertTemplate(int templateId, string alertGroup, string subject, string eventname, string message, DateTime fromdate, DateTime todate, string destType, int userid, bool eventWinner, string filter)
        {
            var values = new { templateId, alertGroup, subject, eventname, message, fromdate, todate, destType, userid, eventWinner, filter };
            if (templateId == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_AlertTemplates (Alert_Group, Subject, Event_Name, Message, From_Date, To_Date, Dest_Type, Event_Winner, Filter, Modified_By)"
                    + " VALUES (@alertGroup, @subject, @eventname, @message, @fromdate, @todate, @destType, @eventWinner, @filter, @userid); SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_AlertTemplates SET Alert_Group=@alertGroup, Subject=@subject, Event_Name=@eventname, Message=@message, From_Date=@fromdate, To_Date=@todate, Dest_Type=@destType,"
                + " Event_Winner=@eventWinner, Filter=@filter, Modified_By=@userid WHERE Template_ID=@templateId", values);
            return templateId;
        }

        public static DataTable GetActiveTemplateByTemplateID(int templateID)
        {
            return DataAccess.GetDataTable(AlertTemplateSelect + " WHERE Template_ID=@templateID AND" + AlertTemplateIsActive, new { templateID });
        }

        public static DataTable Velteviousers()
        {
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Vertical, p.Profile_ID, p.Profile_name FROM T_Users u"
                + " LEFT JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE u.IsActive=1 ORDER BY u.User_ID");
        }

        public static DataTable Geteventnames()
        {
            return DataAccess.GetDataTable("SELECT DISTINCT EventTitle FROM T_Events WHERE IsDeleted=0 AND IsPublished=1 ORDER BY EventTitle");
        }

        public static DataTable GetTemplateByTemplateID(int templateID)
        {
            return DataAccess.GetDataTable(AlertTemplateSelect + " WHERE Template_ID=@templateID", new { templateID });
        }
        #endregion

        #region E5 Reports
        private const string SalesCodeSelect = "SELECT c.Config_ID, c.Sales_Code, c.LTManager_ID, CONCAT_WS(' ', lt.FirstName, lt.LastName) AS LTManager_Name, c.LTManager_Commission,"
            + " c.ChannelPartner_ID, CONCAT_WS(' ', cp.FirstName, cp.LastName) AS ChannelPartner_Name, c.ChannelPartner_Commission, c.ChannelManager_ID, CONCAT_WS(' ', cm.FirstName, cm.LastName) AS ChannelManager_Name,"
            + " c.ChannelManager_Commission, c.ChannelAffiliate_ID, CONCAT_WS(' ', ca.FirstName, ca.LastName) AS ChannelAffiliate_Name, c.ChannelAffiliate_Commission, c.Agreement_Date, c.AgreementExpiry_Date,"
            + " c.Created_User, c.Notes, c.Created_By_Name, c.Approved_By, c.IsActive, c.Created_Date FROM T_SalesCodeConfig c LEFT JOIN T_ChannelPartners lt ON lt.ChannelPartner_ID=c.LTManager_ID"
            + " LEFT JOIN T_ChannelPartners cp ON cp.ChannelPartner_ID=c.ChannelPartner_ID LEFT JOIN T_ChannelPartners cm ON cm.ChannelPartner_ID=c.ChannelManager_ID"
            + " LEFT JOIN T_ChannelPartners ca ON ca.ChannelPartner_ID=c.ChannelAffiliate_ID";
        private const string MemberOrderSelect = "SELECT o.Order_ID, o.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, o.Profile_ID, p.Profile_name, o.Subscription_Period, o.Billable_Amount, o.Created_Date,"
            + " DATE_ADD(o.Created_Date, INTERVAL o.Subscription_Period MONTH) AS Expiry_Date FROM T_Orders o JOIN T_Users u ON u.User_ID=o.User_ID LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID";

        public static DataTable Getsalesdetails(string sqlQuery)
        {
            return DataAccess.GetDataTable(sqlQuery);
        }

        public static DataTable GetResellerDetailsbyUserProfileId(int profileId)
        {
            return DataAccess.GetDataTable(SalesCodeSelect + " JOIN T_Inquiries i ON i.Sales_Code=c.Sales_Code WHERE i.Profile_ID=@profileId", new { profileId });
        }

        public static DataTable GetPageTrafficReportForAdmin(string queryString)
        {
            return DataAccess.GetDataTable(queryString);
        }

        public static DataTable GetRegorderdetailsbyProfileID(int profileID)
        {
            return DataAccess.GetDataTable("SELECT i.Inquiry_ID, i.Agency_Name, i.Sales_Code, i.Branded, o.Order_ID, o.PurchaseOrder_No, o.Subscription_Period, o.Total_Amount, o.Discount_Amount, o.Billable_Amount, o.PaidAmount,"
                + " o.Created_Date, d.OrderDetails_ID, d.Item_Name, d.Quantity, d.Total_Amount AS Item_Amount, d.OrderBillable_Amt FROM T_Inquiries i JOIN T_Orders o ON o.Order_ID=i.Order_ID"
                + " LEFT JOIN T_OrderDetails d ON d.Order_ID=o.Order_ID WHERE i.Profile_ID=@profileID ORDER BY d.OrderDetails_ID", new { profileID });
        }

        public static DataTable GetCSNotesReportData(string pSearchType, string pSearchStr, DateTime pStartDate, DateTime pEndDate)
        {
            return DataAccess.GetDataTable(CustomerDeskNoteSelect + " WHERE DATE(n.Created_Date) BETWEEN DATE(@pStartDate) AND DATE(@pEndDate) AND (IFNULL(@pSearchStr, '')=''"
                + " OR CASE @pSearchType WHEN 'Profile_name' THEN p.Profile_name WHEN 'Admin_UserName' THEN n.Admin_UserName ELSE u.Username END LIKE CONCAT('%', @pSearchStr, '%'))"
                + " ORDER BY n.Created_Date DESC, n.DeskNote_ID DESC", new { pSearchType, pSearchStr, pStartDate, pEndDate });
        }

        public static DataTable GetExipirationMembers(DateTime fromDate, DateTime toDate)
        {
            return DataAccess.GetDataTable(MemberOrderSelect + " WHERE o.Subscription_Period>0 AND DATE(DATE_ADD(o.Created_Date, INTERVAL o.Subscription_Period MONTH)) BETWEEN DATE(@fromDate) AND DATE(@toDate)"
                + " AND NOT EXISTS (SELECT 1 FROM T_Orders r WHERE r.User_ID=o.User_ID AND r.Subscription_Period>0 AND r.Order_ID>o.Order_ID) ORDER BY Expiry_Date", new { fromDate, toDate });
        }

        public static DataTable GetRecurringTransactionDetails()
        {
            return DataAccess.GetDataTable(MemberOrderSelect + " WHERE o.IsRecurring=1 ORDER BY Expiry_Date, o.Order_ID");
        }

        public static DataTable GetResellerDetailsByConfigID(int ConfigID)
        {
            return DataAccess.GetDataTable(SalesCodeSelect + " WHERE c.Config_ID=@ConfigID", new { ConfigID });
        }
        #endregion

        #region E6 Customer desk notes and contact-us
        private const string CustomerDeskNoteSelect = "SELECT n.DeskNote_ID, n.User_ID, u.Username, u.Firstname, u.Lastname, p.Profile_ID, p.Profile_name, n.Notes, n.Admin_UserName, n.Notes_By, n.Created_Date"
            + " FROM T_CustomerDeskNotes n JOIN T_Users u ON u.User_ID=n.User_ID LEFT JOIN T_Profiles p ON p.User_ID=n.User_ID";

        public static int InsertCustomerDeskNotesDetails(int userID, string notes, string adminUserName, string notesBy)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CustomerDeskNotes (User_ID, Notes, Admin_UserName, Notes_By) VALUES (@userID, @notes, @adminUserName, @notesBy); SELECT LAST_INSERT_ID();",
                new { userID, notes, adminUserName, notesBy }));
        }

        public static DataTable GetCustomerDeskNotesDetailsByUser_ID(int userID)
        {
            return DataAccess.GetDataTable(CustomerDeskNoteSelect + " WHERE n.User_ID=@userID ORDER BY n.Created_Date DESC, n.DeskNote_ID DESC", new { userID });
        }

        public static DataTable GetCustomerDeskNotesDetailsByProfileID(int profileID)
        {
            return DataAccess.GetDataTable(CustomerDeskNoteSelect + " WHERE @profileID=0 OR p.Profile_ID=@profileID ORDER BY n.Created_Date DESC, n.DeskNote_ID DESC", new { profileID });
        }

        public static int InsertContactUsDetails(string pName, string pEmail, string pPhone, string pType, string pSubject, string pComments)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ContactUs (Name, Email, Phone, Contact_Type, Subject, Comments) VALUES (@pName, @pEmail, @pPhone, @pType, @pSubject, @pComments); SELECT LAST_INSERT_ID();",
                new { pName, pEmail, pPhone, pType, pSubject, pComments }));
        }

        public static int GetNotesCountById(int inquiryId)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_InquiryNotes WHERE Inquiry_ID=@inquiryId", new { inquiryId }));
        }
        #endregion

        #region E7 Sales people, commissions and accounts
        private const string SalesPersonSelect = "SELECT s.SalePerson_ID, s.Name, s.FirstName, s.LastName, s.Email, s.Phone, s.Effected_Date, s.Comments, s.Commission_ID, c.Commission_Name, s.Manager_ID, m.Name AS Manager_Name,"
            + " s.Percentage, s.Verticals, s.IsActive FROM T_SalesPersons s LEFT JOIN T_Commissions c ON c.Commission_ID=s.Commission_ID LEFT JOIN T_SalesPersons m ON m.SalePerson_ID=s.Manager_ID";

        public static DataTable GetSalesPerson()
        {
            return DataAccess.GetDataTable(SalesPersonSelect + " WHERE s.IsActive=1 ORDER BY s.Name, s.SalePerson_ID");
        }

        public static int CreateSalesPerson(int iD, string name, string firstName, string lastName, string email, string phone, DateTime effectedDate, string comments, int commissionID, int? managerID, int? comsRate, string verticals)
        {
            var values = new { iD, name, firstName, lastName, email, phone, effectedDate, comments, commissionID, managerID, comsRate, verticals };
            if (iD == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesPersons (Name, FirstName, LastName, Email, Phone, Effected_Date, Comments, Commission_ID, Manager_ID, Percentage, Verticals)"
                    + " VALUES (@name, @firstName, @lastName, @email, @phone, @effectedDate, @comments, @commissionID, @managerID, @comsRate, @verticals); SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_SalesPersons SET Name=@name, FirstName=@firstName, LastName=@lastName, Email=@email, Phone=@phone, Effected_Date=@effectedDate, Comments=@comments,"
                + " Commission_ID=@commissionID, Manager_ID=@managerID, Percentage=@comsRate, Verticals=@verticals WHERE SalePerson_ID=@iD", values);
            return iD;
        }

        public static DataTable GetSalesPersonByID(int salesPersonID)
        {
            return DataAccess.GetDataTable(SalesPersonSelect + " WHERE s.SalePerson_ID=@salesPersonID", new { salesPersonID });
        }

        public static void DeleteSalesPerson(int id)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_SalesPersons SET IsActive=0 WHERE SalePerson_ID=@id", new { id });
        }

        public static void UpdateReferBy(int pUserID, int pReferBy)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Users SET Refer_By=@pReferBy WHERE User_ID=@pUserID", new { pUserID, pReferBy });
        }

        public static DataTable GetActiveCommissions()
        {
            return DataAccess.GetDataTable("SELECT Commission_ID, Commission_Name, Percentage FROM T_Commissions WHERE IsActive=1 ORDER BY Percentage, Commission_ID");
        }

        public static DataTable GetCommissionReports(int pSalesPersonID, DateTime pStartDate, DateTime pToDate)
        {
            return DataAccess.GetDataTable("SELECT r.SalesReport_ID, r.Order_ID, o.PurchaseOrder_No, r.User_ID, u.Username, p.Profile_name, r.SalePerson_ID, s.Name AS SalesPerson_Name, r.Total_Amount, r.Purchase_Amount,"
                + " r.Percentage, r.Commission_Amount, r.Transaction_Date FROM T_SalesReports r JOIN T_SalesPersons s ON s.SalePerson_ID=r.SalePerson_ID LEFT JOIN T_Orders o ON o.Order_ID=r.Order_ID"
                + " LEFT JOIN T_Users u ON u.User_ID=r.User_ID LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID WHERE r.SalePerson_ID=@pSalesPersonID"
                + " AND DATE(r.Transaction_Date) BETWEEN DATE(@pStartDate) AND DATE(@pToDate) ORDER BY r.Transaction_Date, r.SalesReport_ID", new { pSalesPersonID, pStartDate, pToDate });
        }

        public static void InsertSalesCommissionExportDetails(int pSalesPersonID, DateTime pStartDate, DateTime pToDate, string pUserName, string pComments)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ReportExports (Report_Type, SalePerson_ID, Start_Date, End_Date, Exported_By, Comments) VALUES ('Commission', @pSalesPersonID, @pStartDate, @pToDate, @pUserName, @pComments)",
                new { pSalesPersonID, pStartDate, pToDate, pUserName, pComments });
        }

        public static DataTable GetAccountsDetailsReport(DateTime pStartDate, DateTime pEndDate)
        {
            return DataAccess.GetDataTable("SELECT o.Order_ID, o.PurchaseOrder_No, o.User_ID, u.Username, u.Firstname, u.Lastname, o.Profile_ID, p.Profile_name, o.Subscription_Period, o.Total_Amount, o.Discount_Amount,"
                + " o.Billable_Amount, o.PaidAmount, o.Created_Date, o.SalesPersonID, s.Name AS SalesPerson_Name, u.Refer_By, rb.Name AS ReferBy_Name FROM T_Orders o LEFT JOIN T_Users u ON u.User_ID=o.User_ID"
                + " LEFT JOIN T_Profiles p ON p.Profile_ID=o.Profile_ID LEFT JOIN T_SalesPersons s ON s.SalePerson_ID=o.SalesPersonID LEFT JOIN T_SalesPersons rb ON rb.SalePerson_ID=u.Refer_By"
                + " WHERE DATE(o.Created_Date) BETWEEN DATE(@pStartDate) AND DATE(@pEndDate) ORDER BY o.Created_Date, o.Order_ID", new { pStartDate, pEndDate });
        }

        public static void InsertAccountExportDetails(DateTime pStartDate, DateTime pEndDate, string pUsername, string pComments)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ReportExports (Report_Type, Start_Date, End_Date, Exported_By, Comments) VALUES ('Accounts', @pStartDate, @pEndDate, @pUsername, @pComments)",
                new { pStartDate, pEndDate, pUsername, pComments });
        }

        public static DataTable GetSalesPersonManagers()
        {
            return DataAccess.GetDataTable(SalesPersonSelect + " WHERE s.IsActive=1 AND EXISTS (SELECT 1 FROM T_SalesPersons t WHERE t.Manager_ID=s.SalePerson_ID AND t.IsActive=1) ORDER BY s.Name, s.SalePerson_ID");
        }

        public static DataTable GetManageSalesCode()
        {
            return DataAccess.GetDataTable(SalesCodeSelect + " WHERE c.IsActive=1 ORDER BY c.Sales_Code");
        }

        public static void DeleteSalesCode(int ConfigId)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_SalesCodeConfig SET IsActive=0 WHERE Config_ID=@ConfigId", new { ConfigId });
        }

        public static DataTable GetNamesByRoleID(int RoleId)
        {
            return DataAccess.GetDataTable("SELECT ChannelPartner_ID, CONCAT_WS(' ', FirstName, LastName) AS Name, FirstName, LastName, Company_Name, Email FROM T_ChannelPartners WHERE Role_ID=@RoleId ORDER BY Name",
                new { RoleId });
        }

        public static void InsertChannelPartnerDetails(string FirstName, string LastName, string CompanyName, string Address, string City, string State, int ZipCode, string EmailId, string WebSite, int RoleID, string PhoneNumber, string Extension)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ChannelPartners (FirstName, LastName, Company_Name, Address, City, State, ZipCode, Email, WebSite, Role_ID, Phone, Extension)"
                + " VALUES (@FirstName, @LastName, @CompanyName, @Address, @City, @State, @ZipCode, @EmailId, @WebSite, @RoleID, @PhoneNumber, @Extension)",
                new { FirstName, LastName, CompanyName, Address, City, State, ZipCode, EmailId, WebSite, RoleID, PhoneNumber, Extension });
        }

        public static int InsertSalesPersonDetails(string SalesCode, int LTManagerId, int LTManagerCommission, int ChannelPartnerId, int ChannelPartnerCommission, int ChannelManagerId, int ChannelManagerCommission, int ChannelAffiliateId, int ChannelAffiliateCommission, DateTime AgreementDate, DateTime AgreementExpiryDate, int UserID, string Notes, string CreatedByName, string ApprovedBy)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesCodeConfig (Sales_Code, LTManager_ID, LTManager_Commission, ChannelPartner_ID, ChannelPartner_Commission, ChannelManager_ID, ChannelManager_Commission,"
                + " ChannelAffiliate_ID, ChannelAffiliate_Commission, Agreement_Date, AgreementExpiry_Date, Created_User, Notes, Created_By_Name, Approved_By) VALUES (@SalesCode, @LTManagerId, @LTManagerCommission,"
                + " @ChannelPartnerId, @ChannelPartnerCommission, @ChannelManagerId, @ChannelManagerCommission, @ChannelAffiliateId, @ChannelAffiliateCommission, @AgreementDate, @AgreementExpiryDate, @UserID,"
                + " @Notes, @CreatedByName, @ApprovedBy); SELECT LAST_INSERT_ID();",
                new { SalesCode, LTManagerId, LTManagerCommission, ChannelPartnerId, ChannelPartnerCommission, ChannelManagerId, ChannelManagerCommission, ChannelAffiliateId, ChannelAffiliateCommission, AgreementDate, AgreementExpiryDate, UserID, Notes, CreatedByName, ApprovedBy }));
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
