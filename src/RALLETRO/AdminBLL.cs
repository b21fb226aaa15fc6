/*
 * Gives the admin pages their business layer by forwarding nearly every call, arguments unchanged
 * and in order, to the static AdminDAL method of the same or a close name, and returning its
 * result with no validation, defaults or caching. The class has no fields, so any instance behaves
 * like any other and calls can come in any order. Only two methods do their own work.
 * CreateInvoiceHtml reads order, order-detail, user and profile rows through BusinessBLL, looks up
 * a root path through CommonDAL, and fills an HTML template file from the Preview folder.
 * CreateInvoiceReport turns an HTML string into a PDF with a Winnovative converter client and
 * writes it under Upload\Invoices. Both need HttpContext.Current, log any exception through
 * InBuiltDataBLL, and return a fallback string rather than throwing.
 */
using System;
using System.Linq;
using WELMEVEXDAL;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.Security;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace RALLETRO
{
    /// <summary>
    /// Class for AdminBLL
    /// </summary>
    public class AdminBLL
    {

        /// <summary>
        /// Getting user details based on specific search values
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="ddlSelectValue"></param>
        /// <param name="type"></param>
        /// <param name="vertical"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public DataTable GetUsersData(string searchText, string ddlSelectValue, bool type, string vertical, string country)
        {
            // All five filters go straight to AdminDAL.GetUsersData and its table comes back as
            // is. Nothing is trimmed or defaulted here, so an empty or null searchText reaches the
            // data layer unchanged.
            return AdminDAL.GetUsersData(searchText, ddlSelectValue, type, vertical, country);
        }

        /// <summary>
        /// Validating Consumer
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public DataTable ValidateConsumer(string username, string password)
        {
            // The table returned by AdminDAL.ValidateConsumer is the whole result, and callers
            // judge success from its rows. No hashing or other change is applied to the password
            // at this layer.
            return AdminDAL.ValidateConsumer(username, password);
        }

        /// <summary>
        /// Get Admin User Details
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public DataTable GetAdminUserDetails(string username)
        {
            // The lookup by username is forwarded unchanged. GetAdminUserDetailsCheck further down
            // calls a different DAL method with the same kind of argument.
            return AdminDAL.GetAdminUserDetails(username);
        }
       
        /// <summary>
        /// Get User Details BY UserID
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataTable GetUserDetailsByID(int userID)
        {
            // The user ID is forwarded as given, and no check for zero or negative values is made
            // here.
            return AdminDAL.GetUserDetailsByID(userID);
        }

        /// <summary>
        /// Filling subscription details
        /// </summary>
        /// <returns></returns>
        public DataTable FillSubscriptionData()
        {
            // Takes no arguments and returns whatever table AdminDAL.FillSubscriptionData
            // produces.
            return AdminDAL.FillSubscriptionData();
        }

        /// <summary>
        /// Filling Users Details
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable FillUsersData(bool type)
        {
            // This overload takes a bool. The int overload further down is a separate DAL call,
            // and C# picks between them by the argument type at the call site.
            return AdminDAL.FillUsersData(type);
        }

        /// <summary>
        /// Filling Industry Details
        /// </summary>
        /// <returns></returns>
        public DataTable FillIndustryData()
        {
            // Takes no arguments and returns the DAL table directly.
            return AdminDAL.FillIndustryData();
        }

        /// <summary>
        /// Getting INdustry data based on certain fields
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="ddlSelectValue"></param>
        /// <returns></returns>
        public DataTable GetIndustryData(string searchText, string ddlSelectValue)
        {
            // The search text and dropdown value are passed in that order, and both are plain
            // strings, so swapping them at a call site still compiles.
            return AdminDAL.GetIndustryData(searchText, ddlSelectValue);
        }

        /// <summary>
        /// Delete User Records
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="userID"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public int DeleteUsersRecord(int uid, int userID,string ipAddress)
        {
            // Returns the int from AdminDAL.DeleteUsersRecord unchanged. uid and userID are both
            // ints, so their order must match the DAL signature, and the IP address is passed
            // through as given.
            return AdminDAL.DeleteUsersRecord(uid, userID,ipAddress);
        }

        /// <summary>
        /// Adding Consumer Details
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="email"></param>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <param name="pswdQ1"></param>
        /// <param name="pswdA1"></param>
        /// <param name="pswdQ2"></param>
        /// <param name="pswdA2"></param>
        /// <param name="roleId"></param>
        /// <param name="isActive"></param>
        /// <param name="addr1"></param>
        /// <param name="addr2"></param>
        /// <param name="city"></param>
        /// <param name="state"></param>
        /// <param name="country"></param>
        /// <param name="status"></param>
        /// <param name="zipcode"></param>
        /// <param name="phone"></param>
        /// <param name="userid"></param>
        /// <param name="isFree"></param>
        /// <returns></returns>
        public int AddConsumer(string username, string password, string email, string firstname, string lastname, string pswdQ1, string pswdA1, string pswdQ2, string pswdA2, int roleId, bool isActive, string addr1, string addr2, string city, string state, string country, string status, string zipcode, string phone, int userid, bool isFree)
        {
            // Twenty-one arguments are passed in declaration order. Seventeen of them are strings,
            // so swapping two, such as city and state or the question and answer pairs, compiles
            // silently. Any change must keep the order identical to AdminDAL.AddConsumer.
            return AdminDAL.AddConsumer(username, password, email, firstname, lastname, pswdQ1, pswdA1, pswdQ2, pswdA2, roleId, isActive, addr1, addr2, city, state, country, status, zipcode, phone, userid, isFree);
        }

        /// <summary>
        /// Adding Subscription
        /// </summary>
        /// <param name="subscriptionID"></param>
        /// <param name="subscriptionPeriod"></param>
        /// <param name="subscriptionName"></param>
        /// <param name="subscriptionDesc"></param>
        /// <param name="subscriptionPrice"></param>
        /// <param name="subscriptionType"></param>
        /// <param name="userName"></param>
        /// <param name="activeFlag"></param>
        public void AddSubscription(string subscriptionID, string subscriptionPeriod, string subscriptionName, string subscriptionDesc, string subscriptionPrice, string subscriptionType, string userName, bool activeFlag)
        {
            // Period and price arrive as strings and no parsing happens here. Text such as "9.99"
            // reaches AdminDAL.AddSubscription unchanged, and the method returns nothing to report
            // success.
            AdminDAL.AddSubscription(subscriptionID, subscriptionPeriod, subscriptionName, subscriptionDesc, subscriptionPrice, subscriptionType, userName, activeFlag);
        }

        /// <summary>
        /// Geting Subscription details
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public DataTable GetSubscriptionDetails(int typeID)
        {
            // The int typeID is forwarded and the DAL table is returned as is.
            return AdminDAL.GetSubscriptionDetails(typeID);
        }

        /// <summary>
        /// Add Industry
        /// </summary>
        /// <param name="industryid"></param>
        /// <param name="industryName"></param>
        /// <param name="industryCategory"></param>
        /// <param name="username"></param>
        /// <param name="industryDescription"></param>
        /// <param name="industryKeyWord"></param>
        /// <param name="activeFlag"></param>
        public void AddIndustry(string industryid, string industryName, string industryCategory, string username, string industryDescription, string industryKeyWord, bool activeFlag)
        {
            // All six text fields go through unchanged along with activeFlag. There is no return
            // value, so failures only show up as exceptions from the DAL.
            AdminDAL.AddIndustry(industryid, industryName, industryCategory, username, industryDescription, industryKeyWord, activeFlag);
        }

        /// <summary>
        /// Get Industry Details
        /// </summary>
        /// <param name="industryid"></param>
        /// <returns></returns>
        public DataTable GetIndustryDetails(string industryid)
        {
            // The industry ID is a string here and is forwarded without conversion.
            return AdminDAL.GetIndustryDetails(industryid);
        }

        /// <summary>
        /// Validating Business Link
        /// </summary>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public DataTable BussinessLinkNameSearch(string searchText)
        {
            // The search text is passed straight to the DAL, and its returned table is the search
            // result.
            return AdminDAL.BussinessLinkNameSearch(searchText);
        }

        /// <summary>
        /// Adding Business Link
        /// </summary>
        /// <param name="bLinkID"></param>
        /// <param name="bLinkName"></param>
        /// <param name="bLinkUrl"></param>
        /// <param name="blinkDesc"></param>
        /// <param name="userName"></param>
        /// <param name="activeFlag"></param>
        public void AddBussinessLink(string bLinkID, string bLinkName, string bLinkUrl, string blinkDesc, string userName, bool activeFlag)
        {
            // Six arguments go to AdminDAL.AddBussinessLink in the same order, five of them
            // strings. The DAL method keeps the same double-s spelling, which matters when
            // searching for it.
            AdminDAL.AddBussinessLink(bLinkID, bLinkName, bLinkUrl, blinkDesc, userName, activeFlag);
        }

        /// <summary>
        /// Get Business Links Details
        /// </summary>
        /// <param name="bLinkID"></param>
        /// <returns></returns>
        public DataTable GetBusinessLinksDetails(string bLinkID)
        {
            // Forwards the string link ID and returns the DAL table.
            return AdminDAL.GetBusinessLinksDetails(bLinkID);
        }

        /// <summary>
        /// Filling Business Details
        /// </summary>
        /// <returns></returns>
        public DataTable FillBussinessData()
        {
            // Returns AdminDAL.FillBussinessData's table, using the same spelling as the DAL.
            return AdminDAL.FillBussinessData();
        }

        /// <summary>
        /// Filling Discount Details
        /// </summary>
        /// <returns></returns>
        public DataTable FillDiscountData()
        {
            // Takes no arguments and returns the DAL table directly.
            return AdminDAL.FillDiscountData();
        }

        /// <summary>
        /// Getting Discount Details
        /// </summary>
        /// <param name="discountCodeID"></param>
        /// <returns></returns>
        public DataTable GetDiscountCodeDetails(string discountCodeID)
        {
            // The discount code ID is passed as text and returned data is not filtered further.
            return AdminDAL.GetDiscountCodeDetails(discountCodeID);
        }

        /// <summary>
        /// Getting Discount Data
        /// </summary>
        /// <param name="searchCode"></param>
        /// <returns></returns>
        public DataTable GetDiscountData(string searchCode)
        {
            // The search code string is forwarded unchanged.
            return AdminDAL.GetDiscountData(searchCode);
        }
        /// <summary>
        /// Forwards the profile ID to the matching DAL method and returns its int. No check is made
        /// that the profile exists. It pairs with UpdateActiveflagByprofileID just below, which
        /// calls a separate DAL method.
        /// </summary>
        public int UpdateInActiveflagByprofileID(int profileID)
        {

            return AdminDAL.UpdateInActiveflagByprofileID(profileID);
        
        }
        /// <summary>
        /// The counterpart of UpdateInActiveflagByprofileID. It returns whatever int
        /// AdminDAL.UpdateActiveflagByprofileID reports.
        /// </summary>
        public int UpdateActiveflagByprofileID(int profileID)
        {
            return AdminDAL.UpdateActiveflagByprofileID(profileID);
        }
        /// <summary>
        /// Passes seventeen arguments in declaration order. Fifteen are strings, so a swapped pair
        /// such as phone1 and fax compiles without error, and the order must match
        /// AdminDAL.UpdateBusinessProfileDetails exactly. The two ints, userid and profileid, come
        /// last.
        /// </summary>
        public int UpdateBusinessProfileDetails(string buzname, string websitename, string description, string contactname, string bdays,
            string bhours, string address1, string address2, string city, string state,
            string categories, string zipcode, string phone1, string fax, string templatename, int userid,int profileid)
        {
            return AdminDAL.UpdateBusinessProfileDetails(buzname,websitename,description,contactname,bdays,bhours,address1,address2,city,state,categories,zipcode,phone1,fax,templatename,userid,profileid);
        }
        /// <summary>
        /// The profile ID is forwarded and the DAL table is returned. CreateInvoiceHtml uses
        /// BusinessBLL's method of the same name instead of this one.
        /// </summary>
        public DataTable GetProfileDetailsByProfileID(int profileID)
        {
            return AdminDAL.GetProfileDetailsByProfileID(profileID);
        }
        /// <summary>
        /// isactive is an int, not a bool, and is forwarded as is, so its accepted values are
        /// whatever the DAL recognises.
        /// </summary>
        public DataTable FillProfileActiveData(int isactive)
        {
            return AdminDAL.FillProfileActiveData(isactive);
        }
        /// <summary>
        /// Searches inactive profiles by text and dropdown value. Both strings go through unchanged
        /// in that order.
        /// </summary>
        public DataTable SearchInActiveprofiles(string searchText, string ddlSelectValue)
        {
            return AdminDAL.SearchInActiveprofiles(searchText, ddlSelectValue);
        }
        /// <summary>
        /// Same argument shape as SearchInActiveprofiles but calls the general
        /// AdminDAL.Searchprofiles.
        /// </summary>
        public DataTable Searchprofiles(string searchText, string ddlSelectValue)
        {
            return AdminDAL.Searchprofiles(searchText, ddlSelectValue);
        }
        /// <summary>
        /// Filling ADS Data
        /// </summary>
        /// <returns></returns>
        public DataTable FillAdsData()
        {
            // Takes no arguments and returns AdminDAL.FillAdsData's table.
            return AdminDAL.FillAdsData();
        }
        /// <summary>
        /// Updating Ads Slots
        /// </summary>
        /// <param name="slotID"></param>
        /// <param name="pname"></param>
        /// <param name="maxislots"></param>
        /// <param name="avaliableslots"></param>
        /// <param name="slotcost"></param>
        /// <param name="activeFlag"></param>
        /// <param name="userName"></param>
        public void AddAdsSlots(string slotID, string pname, string maxislots, string avaliableslots, string slotcost, bool activeFlag, string userName)
        {
            // The slot counts and cost arrive as strings and are forwarded without parsing.
            // activeFlag sits between the cost and the user name in both this signature and the
            // DAL call.
            AdminDAL.AddAdsSlots(slotID, pname, maxislots, avaliableslots, slotcost, activeFlag, userName);
        }
        /// <summary>
        /// Getting Ads Details
        /// </summary>
        /// <param name="slotID"></param>
        /// <returns></returns>
        public DataTable GetAdsDetails(string slotID)
        {
            // The string slot ID is forwarded and the DAL table is returned.
            return AdminDAL.GetAdsDetails(slotID);
        }
        /// <summary>
        /// Filling Word Filter Data
        /// </summary>
        /// <returns></returns>
        public DataTable FillWordFilterData()
        {
            // Takes no arguments and returns the DAL table unchanged.
            return AdminDAL.FillWordFilterData();
        }
        /// <summary>
        /// Getting Word Filter Details
        /// </summary>
        /// <param name="wordID"></param>
        /// <returns></returns>
        public DataTable GetWordFilterDetails(string wordID)
        {
            // The word ID is passed as a string without conversion.
            return AdminDAL.GetWordFilterDetails(wordID);
        }
        /// <summary>
        /// Getting Template Details
        /// </summary>
        /// <returns></returns>
        public DataTable GetActiveTemplates()
        {
            // The DAL method being called is spelled GetActiveTemlates, which differs from this
            // method's name.
            return AdminDAL.GetActiveTemlates();
        }

        /// <summary>
        /// Getting Group Details
        /// </summary>
        /// <returns></returns>
        public DataTable Getgroupnames()
        {
            // Returns AdminDAL.Getgroupnames's table directly.
            return AdminDAL.Getgroupnames();
        }

        /// <summary>
        /// Adding Alert Templates
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="alertGroup"></param>
        /// <param name="subject"></param>
        /// <param name="eventname"></param>
        /// <param name="message"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <param name="destType"></param>
        /// <param name="userid"></param>
        /// <param name="eventWinner"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int AddAlertTemplate(int templateId, string alertGroup, string subject, string eventname, string message, DateTime fromdate, DateTime todate, string destType, int userid, bool eventWinner, string filter)
        {
            // Eleven arguments are forwarded in order and the DAL's int is returned. No check is
            // made here that fromdate is on or before todate.
            return AdminDAL.AddAlertTemplate(templateId, alertGroup, subject, eventname, message, fromdate, todate, destType, userid, eventWinner, filter);
        }
        /// <summary>
        /// Template By Template ID
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public DataTable GetActiveTemplateByTemplateID(int templateID)
        {
            // Forwards the int template ID. GetTemplateByTemplateID below calls a different DAL
            // method with the same argument.
            return AdminDAL.GetActiveTemplateByTemplateID(templateID);
        }
        /// <summary>
        /// Getting Users Data
        /// </summary>
        /// <returns></returns>
        public DataTable Velteviousers()
        {
            // Takes no arguments and returns the DAL table as is.
            return AdminDAL.Velteviousers();
        }
        /// <summary>
        /// Getting Sales Details
        /// </summary>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public DataTable Getsalesdetails(string sqlQuery)
        {
            // The query text is handed unchanged to AdminDAL.Getsalesdetails, and its table is the
            // result.
            return AdminDAL.Getsalesdetails(sqlQuery);
        }
        /// <summary>
        /// Getting Events Names
        /// </summary>
        /// <returns></returns>
        public DataTable Geteventnames()
        {
            // Returns AdminDAL.Geteventnames's table with no filtering.
            return AdminDAL.Geteventnames();
        }
        /// <summary>
        /// Getting Template Name
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public DataTable GetTemplateByTemplateID(int templateID)
        {
            // Same argument as GetActiveTemplateByTemplateID above but a separate DAL query.
            return AdminDAL.GetTemplateByTemplateID(templateID);
        }
        /// <summary>
        /// Getting Reseller Details
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public DataTable GetResellerDetailsbyUserProfileId(int profileId)
        {
            // Forwards the profile ID and returns the DAL table.
            return AdminDAL.GetResellerDetailsbyUserProfileId(profileId);
        }
        /// <summary>
        /// Getting Login Details
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>
        public DataTable GetLoginDetailsbyUserID(int userid, string fromdate, string todate)
        {
            // The date range arrives as two strings and is forwarded as text. Parsing and format
            // rules are left to AdminDAL.GetLoginDetailsbyUserID.
            return AdminDAL.GetLoginDetailsbyUserID(userid, fromdate, todate);

        }

        /// <summary>
        /// The query string is forwarded verbatim to the DAL's traffic report method, and its table
        /// is returned.
        /// </summary>
        public DataTable GetPageTrafficReportForAdmin(string queryString)
        {
            return AdminDAL.GetPageTrafficReportForAdmin(queryString);
        }

        /// <summary>
        /// Forwards the profile ID and returns the DAL table unchanged.
        /// </summary>
        public DataTable GetRegorderdetailsbyProfileID(int profileID)
        {
            return AdminDAL.GetRegorderdetailsbyProfileID(profileID);

        }
        /// <summary>
        /// Adding/Updating Business Type
        /// </summary>
        /// <param name="bid"></param>
        /// <param name="businesstype"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int InsertUpdateBusinessType(int bid, string businesstype, bool status)
        {
            // bid, the name and the status flag go through in order, and the int result of
            // AdminDAL.InsertUpdateBusinessType is returned unchanged.
            return AdminDAL.InsertUpdateBusinessType(bid, businesstype, status);
        }
        /// <summary>
        /// Business Type UsabilityCount is getting
        /// </summary>
        /// <param name="bid"></param>
        /// <returns></returns>
        public int GetBusinessTypeUsabilityCount(int bid)
        {
            // Returns the count computed by AdminDAL.GetBusinessTypeUsabilityCount for the given
            // bid.
            return AdminDAL.GetBusinessTypeUsabilityCount(bid);
        }
        /// <summary>
        /// Getting Business Details
        /// </summary>
        /// <param name="bid"></param>
        /// <returns></returns>
        public DataTable GetBusinessTypedetailsByID(int bid)
        {
            // Forwards bid and returns the DAL table.
            return AdminDAL.GetBusinessTypedetailsByID(bid);
        }

        /// <summary>
        /// Getting the business  types
        /// </summary>
        /// <returns></returns>
        public DataTable GetallBusinessTypes()
        {
            // Takes no arguments and returns all business types as the DAL supplies them.
            return AdminDAL.GetallBusinessTypes();
        }

        /// <summary>
        /// This int overload sits beside the bool FillUsersData above, and the argument type
        /// decides which one a call reaches. It forwards regType to the int overload of
        /// AdminDAL.FillUsersData.
        /// </summary>
        public DataTable FillUsersData(int regType)
        {
            return AdminDAL.FillUsersData(regType);
        }
        /// <summary>
        /// The DAL method called is named FillAnalysisUsersData, with the words in a different
        /// order from this method.
        /// </summary>
        public DataTable FillUsersAnalysisData()
        {
            return AdminDAL.FillAnalysisUsersData();
        }
        /// <summary>
        /// Forwards four arguments and returns the DAL's int. The three strings (notes, admin user
        /// name, notesBy) must stay in this order.
        /// </summary>
        public int InsertCustomerDeskNotesDetails(int userID, string notes, string adminUserName, string notesBy)
        {
            return AdminDAL.InsertCustomerDeskNotesDetails(userID, notes, adminUserName, notesBy);
        }
        /// <summary>
        /// Forwards the user ID and returns the notes table.
        /// </summary>
        public DataTable GetCustomerDeskNotesDetailsByUser_ID(int userID)
        {
            return AdminDAL.GetCustomerDeskNotesDetailsByUser_ID(userID);
        }
        /// <summary>
        /// The one-argument overload. The two-argument GetMemberDetails below reaches a different
        /// DAL overload.
        /// </summary>
        public DataTable GetMemberDetails(int queryUserID)
        {
            return AdminDAL.GetMemberDetails(queryUserID);
        }
        /// <summary>
        /// Forwards the user ID to AdminDAL.GetAdminDetails. GetAdminDetailsCheck further down is a
        /// separate query.
        /// </summary>
        public DataTable GetAdminDetails(int userID)
        {
            return AdminDAL.GetAdminDetails(userID);
        }
        /// <summary>
        /// The two-argument overload, taking an ID and a user string, reaches the matching
        /// two-argument DAL overload.
        /// </summary>
        public DataTable GetMemberDetails(int queryID, string queryUser)
        {
            return AdminDAL.GetMemberDetails(queryID, queryUser);
        }
        /// <summary>
        /// Username and vertical are both forwarded unchanged as strings.
        /// </summary>
        public DataTable GetProfileIDByUserEmail(string username, string vertical)
        {
            return AdminDAL.GetProfileIDByUserEmail(username, vertical);
        }
        /// <summary>
        /// The flag comes first and the profile ID second, as in the DAL call. Nothing is returned.
        /// </summary>
        public void UpdateEzsmartSiteByprofileID(bool ezsmartflag, int profileID)
        {
            AdminDAL.UpdateEzsmartSiteByprofileID(ezsmartflag, profileID);
        }

        /// <summary>
        /// Forwards the profile ID and returns the DAL table.
        /// </summary>
        public DataTable GetUserDetailsByProfileID(int profileID)
        {
            return AdminDAL.GetUserDetailsByProfileID(profileID);
        }

        /// <summary>
        /// The profile-keyed notes query. The parameterless overload just below delegates here.
        /// </summary>
        public DataTable GetCustomerDeskNotesDetailsByProfileID(int profileID)
        {
            return AdminDAL.GetCustomerDeskNotesDetailsByProfileID(profileID);
        }

        /// <summary>
        /// This overload exists only to supply a fixed profile ID.
        /// </summary>
        public DataTable GetCustomerDeskNotesDetailsByProfileID()
        {
            // Calls the one-argument overload with 0, so the result is whatever AdminDAL returns
            // for profile ID 0.
            return GetCustomerDeskNotesDetailsByProfileID(0);
        }
        /// <summary>
        /// The date range is passed through unchanged, with no check that the start is before the
        /// end.
        /// </summary>
        public DataTable GetAllSubcriptions(DateTime pStartDate, DateTime pEndDate)
        {
            return AdminDAL.GetAllSubcriptions(pStartDate, pEndDate);
        }

        /// <summary>
        /// The renewal date comes first and the order ID second, matching the DAL call. Nothing is
        /// returned.
        /// </summary>
        public void UpdateSubcriptionRenewalDate(DateTime pRenewalDate, int pOrderID)
        {
            AdminDAL.UpdateSubcriptionRenewalDate(pRenewalDate, pOrderID);
        }
        /// <summary>
        /// Takes eight tool flags, two email counts, the modifying user, and the price and
        /// discount.
        /// </summary>
        public void UpdateUserSelectedTools(int pUserID, bool pIsWebsite, bool pIsFlyers, bool pIsUpdate, bool pIsCoupon, bool pIsEventCalendar, bool pIsAppointmentCalendar, bool pIsSocialmedia, bool pIsCustomDomain, int pTotalEmails, int pSelectedEmailsCount, string pModifyUser, decimal pTotalPrice, decimal pDiscount)
        {
            // The DAL method is named UpdateSelectedUserTools. Eight bools sit next to each other
            // here, so their order must match it exactly, because a swap compiles silently.
            AdminDAL.UpdateSelectedUserTools(pUserID, pIsWebsite, pIsFlyers, pIsUpdate, pIsCoupon, pIsEventCalendar, pIsAppointmentCalendar, pIsSocialmedia, pIsCustomDomain, pTotalEmails, pSelectedEmailsCount, pModifyUser, pTotalPrice, pDiscount);
        }
        /// <summary>
        /// Forwards the user ID and returns the DAL table unchanged.
        /// </summary>
        public DataTable GetUpdateToolsByUserID(int pUserID)
        {
            return AdminDAL.GetUpdateToolsByUserID(pUserID);
        }
        /// <summary>
        /// Returns the DAL's table for the given username as is.
        /// </summary>
        public DataTable GetPasswordByUserName(string username)
        {
            return AdminDAL.GetPasswordByUserName(username);
        }
        /// <summary>
        /// Returns the int reported by AdminDAL.ChangePasswordByAdmin. No change is made to the
        /// password value here.
        /// </summary>
        public int ChangePasswordByAdmin(string username, string password)
        {
            return AdminDAL.ChangePasswordByAdmin(username, password);
        }
        /// <summary>
        /// All six strings are forwarded in order, and the DAL's int is returned.
        /// </summary>
        public int InsertContactUsDetails(string pName, string pEmail, string pPhone, string pType, string pSubject, string pComments)
        {
            return AdminDAL.InsertContactUsDetails(pName, pEmail, pPhone, pType, pSubject, pComments);
        }
        /// <summary>
        /// Forwards the user ID and bool and returns the DAL int.
        /// </summary>
        public int UpdateUserType(int userID, bool type)
        {
            return AdminDAL.UpdateUserType(userID, type);
        }
        /// <summary>
        /// Takes no arguments and returns the DAL table.
        /// </summary>
        public DataTable GetSalesPerson()
        {
            return AdminDAL.GetSalesPerson();
        }

        /// <summary>
        /// managerID and comsRate are nullable and go through as given, so null reaches the DAL
        /// when no manager or rate is supplied. Twelve arguments keep their declared order.
        /// </summary>
        public int CreateSalesPerson(int iD, string name, string firstName, string lastName, string email, string phone, DateTime effectedDate, string comments, int commissionID, int? managerID, int? comsRate, string verticals)
        {
            return AdminDAL.CreateSalesPerson(iD, name, firstName, lastName, email, phone, effectedDate, comments, commissionID, managerID, comsRate, verticals);
        }

        /// <summary>
        /// Forwards the ID and returns the DAL table.
        /// </summary>
        public DataTable GetSalesPersonByID(int salesPersonID)
        {
            return AdminDAL.GetSalesPersonByID(salesPersonID);
        }

        /// <summary>
        /// Calls AdminDAL.DeleteSalesPerson, whose name has an extra s compared with this method's.
        /// </summary>
        public void DeleteSalePerson(int id)
        {
            // Returns nothing, so the caller cannot tell whether a row was removed.
            AdminDAL.DeleteSalesPerson(id);
        }

        public void UpdateReferBy(int pUserID, int pReferBy)
        {
            // Both ints are forwarded in order: the user first, then the referrer.
            AdminDAL.UpdateReferBy(pUserID, pReferBy);
        }

        public DataTable GetUserProfileSubcription(int pUserID)
        {
            // Forwards the user ID and returns the subscription table.
            return AdminDAL.GetUserProfileSubcription(pUserID);
        }

        public void UpdateProfileSubcriptionRecurring(bool pIsRecurring, int pOrderID)
        {
            // The flag comes first and the order ID second, as in the DAL call.
            AdminDAL.UpdateProfileSubcriptionRecurring(pIsRecurring, pOrderID);
        }

        public DataTable GetCreditCardDetailsByUserID(int pUserID)
        {
            // Forwards the user ID and returns the DAL table unchanged.
            return AdminDAL.GetCreditCardDetailsByUserID(pUserID);
        }

        public void UpdateCreditCardDetailsByUserID(int pOrderID, string pCCNumber, string pFirstName, string pLastName, int pExMonth, int pExYear, string pCvvNumber, string pCardType, string pAddress1, string pAddress2, string pCity, string pState,string pZipcode)
        {
            // Thirteen card and address values go to the DAL in declaration order. The expiry
            // month and year are ints, and everything else except the order ID is a string.
            AdminDAL.UpdateCreditCardDetailsByUserID(pOrderID, pCCNumber, pFirstName, pLastName, pExMonth, pExYear, pCvvNumber, pCardType, pAddress1,pAddress2, pCity, pState, pZipcode);
        }

        public DataTable GetActiveCommissions()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.GetActiveCommissions();
        }

        public DataTable GetCommissionReports(int pSalesPersonID, DateTime pStartDate, DateTime pToDate)
        {
            // The sales person ID and date range are forwarded, and the report table is returned
            // unchanged.
            return AdminDAL.GetCommissionReports(pSalesPersonID, pStartDate, pToDate);
        }

        public void InsertSalesCommissionExportDetails(int pSalesPersonID, DateTime pStartDate, DateTime pToDate, string pUserName, string pComments)
        {
            // The same three values as GetCommissionReports, plus user name and comments, are
            // passed to the export-record DAL call.
            AdminDAL.InsertSalesCommissionExportDetails(pSalesPersonID, pStartDate, pToDate, pUserName, pComments);
        }

        public DataTable GetAccountsReports(DateTime pStartDate, DateTime pEndDate)
        {
            // The DAL method called is GetAccountsDetailsReport, which differs from this method's
            // name.
            return AdminDAL.GetAccountsDetailsReport(pStartDate, pEndDate);
        }

        public void InsertAccountExportDetails(DateTime pStartDate, DateTime pEndDate, string pUsername, string pComments)
        {
            // Forwards the date range, user name and comments. Nothing is returned.
            AdminDAL.InsertAccountExportDetails(pStartDate, pEndDate, pUsername, pComments);
        }

        public int AddInquiryTransactions(int inquiryID, int subPeriod, decimal totalAmt, decimal discount, decimal billableAmt, string address1, string address2, string city, string state, string zipcode, string ccnumber, string ccfirstname, string cclastname, int ccmonth, int ccyear, string ccvv, string cType, string country, int userID, bool isCard, string checkNumber, bool status, string discountCode, string purchageOrderNo, bool isRecurring, decimal? oneTimeSetupFee)
        {
            // Twenty-six arguments are forwarded in declaration order. oneTimeSetupFee is nullable
            // and passes through as null when absent. Many neighbouring values share a type, such
            // as the card name strings or the three decimals, so the order must stay identical to
            // AdminDAL.AddInquiryTransactions.
            return AdminDAL.AddInquiryTransactions(inquiryID, subPeriod, totalAmt, discount, billableAmt, address1, address2, city, state, zipcode, ccnumber, ccfirstname, cclastname, ccmonth, ccyear, ccvv, cType, country, userID, isCard, checkNumber, status, discountCode, purchageOrderNo, isRecurring, oneTimeSetupFee);
        }
        public void UpdateInquiryTransaction(int orderID, int inquiryID, int userID)
        {
            // Takes three ints in the order orderID, inquiryID, userID, and swapping any two still
            // compiles.
            AdminDAL.UpdateInquiryTransaction(orderID, inquiryID, userID);
        }

        public int AddCheckInvoice(int inquiryID, string purchaseOrderNo, string invoiceEmail, decimal invoiceAmount, string package, decimal? oneTimeSetFee, decimal invoiceDiscount, string customNotes, bool isUpgrade)
        {
            // Nine arguments are forwarded. The nullable setup fee goes through as null when
            // absent, and isUpgrade is passed last.
            return AdminDAL.AddCheckInvoice(inquiryID, purchaseOrderNo, invoiceEmail, invoiceAmount, package, oneTimeSetFee, invoiceDiscount, customNotes,isUpgrade);
        }

        public void AddSubscriptionPackage(int inquiryID, string package)
        {
            // Forwards the inquiry ID and package string. Nothing is returned.
            AdminDAL.AddSubscriptionPackage(inquiryID, package);
        }

        public DataTable GetInquiryInvoice(int inquiryID, bool isUpgrade)
        {
            // Forwards inquiryID and isUpgrade and returns the invoice table.
            return AdminDAL.GetInquiryInvoice(inquiryID, isUpgrade);
        }

        public void UpdateVerifyStatus(int inquiryID, string verifyStatus, bool isUpgrade)
        {
            // Forwards three values. Nothing is returned.
            AdminDAL.UpdateVerifyStatus(inquiryID, verifyStatus, isUpgrade);
        }

        public DataTable FillTrainingUsersData()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.FillTrainingUsersData();
        }

        public Int32 GetNotesCountById(int inquiryId)
        {

            // Returns the DAL's note count for the inquiry as an Int32.
            return AdminDAL.GetNotesCountById(inquiryId);
        }

        public DataTable GetSalesPersonMaangers()
        {
            // The DAL method is spelled GetSalesPersonManagers, unlike this method's name.
            return AdminDAL.GetSalesPersonManagers();
        }

        public Int32 CheckAdminUser(string userName, string password)
        {
            // Returns the int from AdminDAL.CheckAdminUser. Callers interpret that value, and
            // nothing is checked here.
            return AdminDAL.CheckAdminUser(userName, password);
        }


        public string InsertPromocode(string pDoaminName, bool isSingle, int pAllowedCount, bool isAutoGenerated, string pPromocodeName, int productId, decimal productPrice, decimal productAmtCharged, decimal? setupFee, decimal? setupFeeCharged, bool isLifeTime, string initialFirst, string initialLast, DateTime pPromocodeExDate, string pDescription, int pValidFor, int pCreatedUser, int? pDuration, bool pIsProduct, bool isDollarAmount)
        {
            // The DAL method is spelled InsertPromoCode. Twenty arguments keep their declared
            // order, and the three nullable values (setupFee, setupFeeCharged, pDuration) pass
            // through as null when absent. The string result comes straight from the DAL.
            return AdminDAL.InsertPromoCode(pDoaminName, isSingle, pAllowedCount, isAutoGenerated, pPromocodeName, productId, productPrice, productAmtCharged, setupFee, setupFeeCharged, isLifeTime, initialFirst, initialLast, pPromocodeExDate, pDescription, pValidFor, pCreatedUser,pDuration, pIsProduct, isDollarAmount);
        }

        public DataTable GetAllPromocodes(int pUserID, string type)
        {
            // Forwards the user ID and type string and returns the promo code table.
            return AdminDAL.GetAllPromocodes(pUserID, type);
        }

        public string GenerateNewPromocode()
        {
            // The new code string comes entirely from AdminDAL.GenerateNewPromocode.
            return AdminDAL.GenerateNewPromocode();
        }

        public DataTable ValidatePromoCode(string promoCode, int inquiryID, bool isUpgrade)
        {
            // Code, inquiry ID and upgrade flag are forwarded, and the DAL table is the validation
            // result.
            return AdminDAL.ValidatePromoCode(promoCode, inquiryID, isUpgrade);
        }
        public DataTable GetBusinessAccessCodes()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.GetBusinessAccessCodes();
        }

        public int DeleteAccessCodes(int ProfileID, string type, string AccessCode)
        {

            // Forwards profile ID, type and code in that order and returns the DAL int.
            return AdminDAL.DeleteAccessCodes(ProfileID,type,AccessCode);
        }

        public int CreateUpdateAccessCodes(int ProfileID, string AccessCode, bool isDelete)
        {

            // The isDelete flag is forwarded with the profile ID and code, and the DAL acts on it.
            return AdminDAL.CreateUpdateAccessCodes(ProfileID, AccessCode, isDelete);
        }

        public DataTable GetCSUsers()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.GetCSUsers();
        }

        public int ExtendSubscriptionPeriod(int profileID, int memberID, DateTime updateRenewDate)
        {
            // Forwards the two IDs and the new renew date and returns the DAL int.
            return AdminDAL.ExtendSubscriptionPeriod(profileID, memberID, updateRenewDate);
        }

        public void PreserveSubscriptionRenewDates(string textSubscription, DateTime renewDate)
        {
            // Forwards the subscription text and date. Nothing is returned.
            AdminDAL.PreserveSubscriptionRenewDates(textSubscription, renewDate);
        }

        public DataTable GetAdminUserDetailsCheck(string username)
        {
            // The username lookup is forwarded to a DAL method separate from GetAdminUserDetails.
            return AdminDAL.GetAdminUserDetailsCheck(username);
        }
        public DataTable GetAdminDetailsCheck(int AdminUserID)
        {
            // Forwards the admin user ID to its own DAL method.
            return AdminDAL.GetAdminDetailsCheck(AdminUserID);
        }

        public DataTable GetAssociateLatestLogin(int parentID, DateTime parentLastLogin)
        {
            // Forwards the parent ID and last-login time and returns the DAL table.
            return AdminDAL.GetAssociateLatestLogin(parentID, parentLastLogin);
        }

        public int ArchiveUser(int userID, bool type)
        {
            // Forwards the user ID and flag and returns the DAL int.
            return AdminDAL.ArchiveUser(userID, type);
        }

       public string CheckSubApp(int userId)
        {
            // The string returned by AdminDAL.CheckSubApp is passed back unchanged.
            return AdminDAL.CheckSubApp(userId);
        }

        public DataTable  GetAllActiveSubApps()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.GetAllActiveSubApps();
        }
        
        //get details for the CS Notes report
        public DataTable GetCSNotesReportData(string pSearchType, string pSearchStr, DateTime pStartDate, DateTime pEndDate)
        {
            // The search type, search text and date range are forwarded in order, and the report
            // table is returned.
            return AdminDAL.GetCSNotesReportData(pSearchType,pSearchStr,pStartDate,pEndDate);
        }
        //get Webnair TIPs
        public DataTable GetAllWebnairs()
        {
            // Takes no arguments and returns the DAL table unchanged.
            return AdminDAL.GetAllWebnairs();
        }
        //get all registrantss
        public DataTable GetAllRegistrationsByTipId(int systemTipId, out string webnairtitle)
        {
            // webnairtitle is an out parameter assigned inside AdminDAL, so its value is available
            // to the caller once this returns.
            return AdminDAL.GetAllRegistrationsByTipId(systemTipId, out webnairtitle);

        }
        //get all emails
        public DataTable GetAllEmailsByTipId(int systemTipId, out string webnairtitle)
        {
            // Same out-parameter pattern as GetAllRegistrationsByTipId, but a different DAL query.
            return AdminDAL.GetAllEmailsByTipId(systemTipId, out webnairtitle);

        }

        public DataTable GetExipirationMembers(DateTime fromDate, DateTime toDate)
        {
            // Forwards the date range and returns the DAL table.
            return AdminDAL.GetExipirationMembers(fromDate, toDate);

        }

        public DataTable GetBrandedAppUsers(string vertical, int? userId, string profileName)
        {
            // userId is nullable and passes through as null when no user filter is given. The
            // vertical and profile name strings are forwarded as is.
            return AdminDAL.GetBrandedAppUsers(vertical, userId, profileName);
        }

        public void UpdateMemberAppVersion(int brandedOrderId, string version)
         {
            // Forwards the order ID and version string. Nothing is returned.
            AdminDAL.UpdateMemberAppVersion(brandedOrderId,version);
        }

        public DataTable GetBrandedAppAdditionalRequest(int BrandedApp_OrderId)
        {
            // Forwards the order ID and returns the DAL table.
            return AdminDAL.GetBrandedAppAdditionalRequest(BrandedApp_OrderId);
        }

        public DataTable GetBrandedAppRequestByRequestID(int brandedAppRequestID)
        {
            // Forwards the request ID and returns the DAL table.
            return AdminDAL.GetBrandedAppRequestByRequestID(brandedAppRequestID);
        }

        public int InsertActivityLog(int activityId,String Title,String editHTML,string previewHtml, string DomainName, int? ProfileID, DateTime? expiryDate)
        {

            // ProfileID and expiryDate are nullable and reach the DAL as null when not supplied.
            // The int result is passed back unchanged.
            return AdminDAL.InsertActivityLog(activityId, Title, editHTML, previewHtml, DomainName, ProfileID, expiryDate);
        }

        public void DeleteActivityLog(int activityID)
        {
            // Forwards the activity ID. Nothing is returned.
            AdminDAL.DeleteActivityLog(activityID);
        }

        public DataTable GetManageSalesCode()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.GetManageSalesCode();
        }

        public void DeleteSalesCode(int ConfigId)
        {
            // Forwards the config ID. Nothing is returned.
            AdminDAL.DeleteSalesCode(ConfigId);
        }

        public DataTable GetNamesByRoleID(int RoleId)
        {
            // Forwards the role ID and returns the DAL table.
            return AdminDAL.GetNamesByRoleID(RoleId);
        }

        public void InsertChannelPartnerDetails(string FirstName, string LastName, string CompanyName, string Address, string City, string State, int ZipCode, string EmailId, string WebSite, int RoleID, string PhoneNumber, string Extension)
        {
            // Twelve values are forwarded in order. ZipCode is an int while the other address
            // parts are strings.
            AdminDAL.InsertChannelPartnerDetails(FirstName,LastName,CompanyName,Address,City,State,ZipCode,EmailId,WebSite,RoleID,PhoneNumber,Extension);
        }

        public int InsertSalesPersonDetails(string SalesCode, int LTManagerId, int LTManagerCommission, int ChannelPartnerId, int ChannelPartnerCommission, int ChannelManagerId, int ChannelManagerCommission, int ChannelAffiliateId, int ChannelAffiliateCommission, DateTime AgreementDate, DateTime AgreementExpiryDate, int UserID, string Notes, string CreatedByName, string ApprovedBy)
       {

           // Fifteen values are forwarded in order. The manager, partner, and affiliate IDs each
           // sit next to an int commission, so a swapped pair compiles silently.
           return AdminDAL.InsertSalesPersonDetails(SalesCode, LTManagerId, LTManagerCommission, ChannelPartnerId, ChannelPartnerCommission, ChannelManagerId, ChannelManagerCommission, ChannelAffiliateId, ChannelAffiliateCommission, AgreementDate, AgreementExpiryDate, UserID, Notes, CreatedByName, ApprovedBy);
        }

        public DataTable GetRecurringTransactionDetails()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.GetRecurringTransactionDetails();
        }

        public DataTable getBillMeProfileDetails()
        {
            // Takes no arguments and returns the DAL table.
            return AdminDAL.getBillMeProfileDetails();
        }

        public DataTable getBillMedetailsbySubID(int ProfileID)
        {
            // The parameter is named ProfileID but goes to a DAL method named for a subscription
            // ID. It is forwarded unchanged.
            return AdminDAL.getBillMedetailsbySubID(ProfileID);

        }

        /// <summary>
        /// Renders the given HTML to an A4 PDF named from the vertical's domain and the order ID,
        /// saves it under Upload\Invoices, and returns the saved file path. Any failure is logged
        /// and the path built so far is returned.
        /// </summary>
        public string CreateInvoiceReport(int OrderID, string Vertical, string DomainName, string strHTML)
        {

            // Stays empty when strHTML is "" or when an exception is thrown before the path is
            // assigned, so an empty result means no file was attempted.
            string filePath = string.Empty;
            try
            {
                // Only an exact empty string skips the work. A null strHTML passes this test and
                // fails later at strHTML.ToString(), which the catch logs.
                if (strHTML != "")
                {
                    // siteName becomes the prefix of the generated file names.
                    string siteName = WELMEVEXDAL.CommonDAL.GetVerticalDomain(Vertical);
                    string rootURL = "";

                    // Reads the vertical's Paths configuration rows, where column 0 is the config
                    // name and column 1 its value.
                    DataTable dtConfig = CommonDAL.GetVerticalConfigsByType(DomainName, ConfigTypes.Paths.ToString());

                    if (dtConfig.Rows.Count > 0)
                    {
                        // If several rows are named RootPath, the last one wins. If none are,
                        // rootURL stays "".
                        foreach (DataRow dr in dtConfig.Rows)
                        {
                            if (dr[0].ToString() == ConfigNames.RootPath.ToString())
                                rootURL = dr[1].ToString();
                        }
                    }

                    // MapPath("~") needs HttpContext.Current. Outside a web request this throws,
                    // and the catch below logs it.
                    string buildPath = System.Web.HttpContext.Current.Server.MapPath("~");
                    string htmlFileServerPath = buildPath + "/temp/" + siteName + "_invoice_" + OrderID.ToString() + ".html";
                    string htmlURL = rootURL + "/temp/" + siteName + "_invoice_" + OrderID.ToString() + ".html";
                    string pdfFileServerPath = buildPath + "/temp/" + siteName + "_invoice_" + OrderID.ToString() + ".pdf";
                    // Example: siteName "example" and OrderID 42 give "example_invoice_42.pdf".
                    // The same order always maps to the same name, so a second run replaces the
                    // earlier PDF.
                    string pdfFileName = siteName + "_invoice_" + OrderID.ToString() + ".pdf";

                    string serverIP = System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverIP");
                    // Convert.ToUInt32 turns a missing setting (null) into port 0. Non-numeric
                    // text throws FormatException, which the catch logs.
                    uint serverPort = Convert.ToUInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverPort"));
                    //Create a HTML to PDF converter object with default settings
                    Winnovative.HtmlToPdfClient.HtmlToPdfConverter htmlToPdfConverter = new Winnovative.HtmlToPdfClient.HtmlToPdfConverter(serverIP, serverPort);

                    htmlToPdfConverter.LicenseKey = System.Configuration.ConfigurationManager.AppSettings.Get("WinnovativePDFKey");
                    // The HTML is laid out at a viewer width of 650 before being paged onto A4
                    // portrait with left and top margins of 10.
                    htmlToPdfConverter.HtmlViewerWidth = 650;
                    htmlToPdfConverter.PdfDocumentOptions.PdfPageSize = Winnovative.HtmlToPdfClient.PdfPageSize.A4;
                    htmlToPdfConverter.PdfDocumentOptions.PdfPageOrientation = Winnovative.HtmlToPdfClient.PdfPageOrientation.Portrait;
                    htmlToPdfConverter.PdfDocumentOptions.LeftMargin = 10;
                    htmlToPdfConverter.PdfDocumentOptions.TopMargin = 10;
                    // A missing setting gives a timeout of 0, because Convert.ToInt32 of a null
                    // string returns 0. The same applies to ConversionDelay on the next line.
                    htmlToPdfConverter.NavigationTimeout = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_NavigationTimeout"));
                    htmlToPdfConverter.ConversionDelay = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_ConversionDelay"));

                    Byte[] outPdfBuffer1 = null;
                    string htmlToConvert = "";

                    // The path is assigned before conversion. If conversion or writing then fails,
                    // the catch still returns this path, so a non-empty result does not prove the
                    // file exists.
                    filePath = System.Web.HttpContext.Current.Server.MapPath("~").ToString() + "\\Upload\\Invoices\\" + pdfFileName;

                    // The second argument to ConvertHtml is an empty string, so the HTML is
                    // converted without a base URL.
                    outPdfBuffer1 = htmlToPdfConverter.ConvertHtml(strHTML.ToString(), htmlToConvert);
                    // File.WriteAllBytes overwrites an existing file but does not create missing
                    // folders. A missing Upload\Invoices folder throws, and the catch logs it.
                    File.WriteAllBytes(filePath, outPdfBuffer1);

                }
            }
            catch (Exception ex)
            {
                InBuiltDataBLL objInBuiltDataBLL = new InBuiltDataBLL();
                // The log entry includes whatever filePath held when the failure happened, which
                // is empty if it came before the path was assigned.
                objInBuiltDataBLL.ErrorHandling("ERROR", "CommonBLL.cs", "CreateInvoiceReport(" + filePath + ")", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));

            }
            // The caller gets the full server path, not a URL.
            return filePath;
        }

        /// <summary>
        /// Builds invoice HTML for OrderID by loading the order, its detail rows, the user and the
        /// profile. It fills placeholders in a template file and totals the top-level detail rows.
        /// It returns "" when anything fails.
        /// </summary>
        public string CreateInvoiceHtml(int OrderID, string Vertical, string DomainName, string PurchaseOrderNo, decimal discount, int PackageID)
        {
            string grandReturnString = "";
            // Only set once every replacement has run, so any exception along the way leaves the
            // result "".
            string resultString = string.Empty;
            try
            {
                BusinessBLL businessBLL = new BusinessBLL();
                DataTable dtOP = new DataTable();
                dtOP = businessBLL.GetOrderIDInvoice(OrderID);
                // Reads the first order row before the row count is tested. An OrderID with no
                // invoice row throws here, and the method returns "".
                decimal totalBillPaid = Convert.ToDecimal(dtOP.Rows[0]["PaidAmount"].ToString());
                DataTable dtOd = new DataTable();
                // Later code reads dtOd.Rows[0] for the period and discount, so an order with no
                // detail rows also ends in the catch.
                dtOd = businessBLL.GetOrderDetailsByOrderID(OrderID);
                if (dtOP.Rows.Count > 0)
                {
                    #region Variables

                    DataTable dtProfile = new DataTable();
                    // The user row supplies the first and last names placed in ProfileInfo.
                    dtProfile = businessBLL.GetUserDetailsByUserID(Convert.ToInt32(dtOP.Rows[0]["User_ID"].ToString()));

                    // These accumulate sums over the detail rows. totalBill and totalBillable feed
                    // the placeholders below.
                    decimal totalDiscount = 0.00M;
                    decimal totalBill = 0.00M;
                    decimal totalBillable = 0.00M;

                    string DueDate = string.Empty;
                    string siteName = WELMEVEXDAL.CommonDAL.GetVerticalDomain(Vertical);
                    string supportMail = "";
                    DataTable dataTable = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(DomainName, "EmailAccounts");
                    if (dataTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataTable.Rows)
                        {

                            if (dr[0].ToString() == ConfigNames.EmailSupport.ToString())
                                supportMail = dr[1].ToString();
                        }
                    }
                    #endregion
                    #region Logo
                    string rootURL = "";

                    // The same RootPath lookup as CreateInvoiceReport. Here the value prefixes the
                    // logo image URL.
                    DataTable dtConfig = CommonDAL.GetVerticalConfigsByType(DomainName, ConfigTypes.Paths.ToString());
                    if (dtConfig.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtConfig.Rows)
                        {
                            if (dr[0].ToString() == ConfigNames.RootPath.ToString())
                                rootURL = dr[1].ToString();
                        }
                    }

                    #endregion

                    #region Profile INFO
                    string ProfileInfo = "";
                    DataTable dtProfileInfo = new DataTable();
                    // The profile row supplies the name and address for both the profile and
                    // billing blocks.
                    dtProfileInfo = businessBLL.GetProfileDetailsByProfileID(Convert.ToInt32(dtOP.Rows[0]["Profile_ID"].ToString()));
                    string PrOFILESTATE = string.Empty;
                    // Example: name "Acme", user "Jo Lee", street "1 Main", no second line, city
                    // "Town", state "ST", zip "11111", county "X" give "Acme<br/> Jo Lee<br/>1
                    // Main<br/>Town, ST 11111 X".
                    if (dtProfileInfo.Rows.Count > 0)
                    {
                        ProfileInfo = dtProfileInfo.Rows[0]["Profile_Name"].ToString();
                        ProfileInfo = ProfileInfo + "<br/> " + dtProfile.Rows[0]["Firstname"].ToString() + " " + dtProfile.Rows[0]["Lastname"].ToString();
                        ProfileInfo = ProfileInfo + "<br/>" + dtProfileInfo.Rows[0]["Profile_StreetAddress1"].ToString();
                        // The second street line is added after a comma only when it is non-empty.
                        if (!String.IsNullOrEmpty(dtProfileInfo.Rows[0]["Profile_StreetAddress2"].ToString()))
                            ProfileInfo = ProfileInfo + ", " + dtProfileInfo.Rows[0]["Profile_StreetAddress2"].ToString();
                        ProfileInfo = ProfileInfo + "<br/>" + dtProfileInfo.Rows[0]["Profile_City"].ToString();
                        ProfileInfo = ProfileInfo + ", " + dtProfileInfo.Rows[0]["Profile_State"].ToString();
                        ProfileInfo = ProfileInfo + " " + dtProfileInfo.Rows[0]["Profile_Zipcode"].ToString();
                        ProfileInfo = ProfileInfo + " " + dtProfileInfo.Rows[0]["Profile_County"].ToString();

                    }
                    #endregion

                    #region Billing Address
                    string BillingAddr = "";

                    // The billing block is filled only when the order has a billing first name.
                    // Otherwise BillingAddr stays "" and the placeholder is removed.
                    if (!String.IsNullOrEmpty(dtOP.Rows[0]["Billing_FirstName"].ToString()))
                    {
                        // Reads dtProfileInfo.Rows[0] without a row check. An empty profile table
                        // throws here, and the method returns "".
                        BillingAddr = dtProfileInfo.Rows[0]["Profile_Name"].ToString();
                        BillingAddr = BillingAddr + "<br/>" + dtOP.Rows[0]["Billing_FirstName"].ToString();
                        BillingAddr = BillingAddr + " " + dtOP.Rows[0]["Billing_LastName"].ToString();
                        BillingAddr = BillingAddr + "<br/>" + dtOP.Rows[0]["Billing_Address1"].ToString();
                        if (!String.IsNullOrEmpty(dtOP.Rows[0]["Billing_Address2"].ToString()))
                            BillingAddr = BillingAddr + ", " + dtOP.Rows[0]["Billing_Address2"].ToString();
                        BillingAddr = BillingAddr + "<br/>" + dtOP.Rows[0]["Billing_City"].ToString();
                        BillingAddr = BillingAddr + ", " + dtOP.Rows[0]["Billing_State"].ToString();
                        BillingAddr = BillingAddr + " " + dtOP.Rows[0]["Billing_Zipcode"].ToString();

                        // An empty billing country falls back to the profile's Profile_County
                        // value.
                        if (dtOP.Rows[0]["Billing_Country"].ToString() == String.Empty)
                            BillingAddr = BillingAddr + " " + dtProfileInfo.Rows[0]["Profile_County"].ToString();
                        else
                            BillingAddr = BillingAddr + " " + dtOP.Rows[0]["Billing_Country"].ToString();
                    }
                    #endregion

                    #region TEMPLATE FILE
                    string buildPath = System.Web.HttpContext.Current.Server.MapPath("~");
                    // The template is a fixed text file in the Preview folder under the
                    // application root. A missing file throws and the result is "".
                    string templatePath = buildPath + "\\Preview\\";

                    StreamReader strdr = System.IO.File.OpenText(templatePath + "InoviceFormat__New.txt");
                    string readHTML = string.Empty;
                    string htmlRows = string.Empty;
                    // ReadLine strips line endings, so the template lines are joined with no
                    // separator between them.
                    while ((htmlRows = strdr.ReadLine()) != null)
                    {
                        readHTML = readHTML + htmlRows;
                    }
                    #endregion

                    #region

                    // When rootURL is "", the logo URL becomes a path relative to the page.
                    readHTML = readHTML.Replace("#Logo#", rootURL + "/Images/Dashboard/norvidor_logo.png");
                    readHTML = readHTML.Replace("#BillingAddress#", BillingAddr);
                    readHTML = readHTML.Replace("#ProfileInfo#", ProfileInfo);
                    // The search text includes two trailing spaces, so the placeholder is only
                    // replaced where the template has them.
                    readHTML = readHTML.Replace("#ProfileID#  ", dtOP.Rows[0]["Profile_ID"].ToString());

                    string dueDate = String.Empty;
                    // A null or DBNull creation date converts to "", which leaves a non-breaking
                    // space as the invoice date and dueDate empty.
                    if (Convert.ToString(dtOP.Rows[0]["Created_Date"]) == String.Empty)
                        readHTML = readHTML.Replace("#InvoiceDate#", "&nbsp;");
                    else
                    {
                        readHTML = readHTML.Replace("#InvoiceDate#", Convert.ToDateTime(dtOP.Rows[0]["Created_Date"]).ToString("MMMM dd, yyyy"));
                        // Example: an order created on any given day gets "Net 30 " followed by
                        // the date 30 days later, in the current culture's short date format.
                        dueDate = "Net 30 " + Convert.ToDateTime(dtOP.Rows[0]["Created_Date"]).AddDays(30).ToShortDateString();
                    }
                    string ccLastDigits = "";
                    // An empty Card_Number leaves ccLastDigits "".
                    if (!String.IsNullOrEmpty(Convert.ToString(dtOP.Rows[0]["Card_Number"])))
                    {

                        ccLastDigits = EncryptDecrypt.DESDecrypt(Convert.ToString(dtOP.Rows[0]["Card_Number"]));
                        // When decryption returns blank text, the stored value is used and cut to
                        // its last four characters if longer. Example: a 16-character stored value
                        // keeps characters 13 to 16.
                        if (string.IsNullOrEmpty(ccLastDigits.Trim()))
                        {
                            ccLastDigits = Convert.ToString(dtOP.Rows[0]["Card_Number"]);
                            if (ccLastDigits.Length > 4)
                                ccLastDigits = ccLastDigits.Substring(ccLastDigits.Length - 4);
                        }
                    }
                    string ccmonthyear = "";
                    // The two named card types and an empty type are not shown as a card. The
                    // first named type prints its lower-case name, and the other two print "P.O.".
                    if (Convert.ToString(dtOP.Rows[0]["Card_Type"]) == "PayPal" || Convert.ToString(dtOP.Rows[0]["Card_Type"]) == "BillMe" || Convert.ToString(dtOP.Rows[0]["Card_Type"]) == String.Empty)
                    {
                        ccmonthyear = Convert.ToString(dtOP.Rows[0]["Card_Type"]) == "PayPal" ? "paypal" : "P.O.";
                    }
                    else
                    {
                        ccmonthyear = "credit card ending XXXX" + ccLastDigits;
                    }
                    readHTML = readHTML.Replace("#CCDetails#", ccmonthyear);
                    // The invoice number placeholder is filled from the order's
                    // SubscriptionType_ID column.
                    readHTML = readHTML.Replace("#InvoiceNumber#", dtOP.Rows[0]["SubscriptionType_ID"].ToString());
                    // A null PurchaseOrderNo makes String.Replace remove the placeholder.
                    readHTML = readHTML.Replace("#PONumber#", PurchaseOrderNo);

                    #region Putting details rows
                    int RowCount = 0;
                    string SubscriptionName = "";
                    string stext = "";
                    string OrderDetailsRows = "";
                    // The PackageID groups map to Custom, Premium, and Basic labels. A
                    // Subscription_Period of 1 gives Monthly and any other value gives Yearly.
                    // Example: a Premium-group package with period 12 gives "Premium Yearly". A
                    // PackageID outside all three groups leaves SubscriptionName "".
                    if (PackageID == Convert.ToInt32(ProfileSubscriptionTypes.SponsoredLite) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Custom_Twovie) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Custom_InSchoolHub) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Custom_MyYouthHub))
                    {
                        SubscriptionName = Convert.ToInt32(dtOd.Rows[0]["Subscription_Period"]) == 1 ? "Custom Monthly" : "Custom Yearly";
                    }
                    else if (PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Premium) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Premium_Twovie) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Premium_InSchoolHub) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Premium_MyYouthHub))
                    {
                        SubscriptionName = Convert.ToInt32(dtOd.Rows[0]["Subscription_Period"]) == 1 ? "Premium Monthly" : "Premium Yearly";

                    }
                    else if (PackageID == Convert.ToInt32(ProfileSubscriptionTypes.PaidLite) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Basic_Twovie) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Basic_InSchoolHub) || PackageID == Convert.ToInt32(ProfileSubscriptionTypes.Basic_MyYouthHub))
                    {
                        SubscriptionName = Convert.ToInt32(dtOd.Rows[0]["Subscription_Period"]) == 1 ? "Basic Monthly" : "Basic Yearly";
                    }
                    // Matching is a case-insensitive substring test in a fixed order, so the first
                    // branch whose text appears wins. An unmatched vertical gets the same label
                    // and prefix as the first branch.
                    if (Vertical.ToLower().Contains("uspd"))
                    {
                        readHTML = readHTML.Replace("#Agency#", "Agency");
                        SubscriptionName = "USPDhub " + SubscriptionName;

                    }
                    else if (Vertical.ToLower().Contains("twovie"))
                    {
                        readHTML = readHTML.Replace("#Agency#", "Organization");
                        SubscriptionName = "TwoVieHub " + SubscriptionName;

                    }
                    else if (Vertical.ToLower().Contains("inschool"))
                    {
                        readHTML = readHTML.Replace("#Agency#", "School");
                        SubscriptionName = "InSchoolHub " + SubscriptionName;
                    }
                    else if (Vertical.ToLower().Contains("myyouth"))
                    {
                        readHTML = readHTML.Replace("#Agency#", "Organization");
                        SubscriptionName = "MyYouthHub " + SubscriptionName;
                    }
                    else
                    {
                        readHTML = readHTML.Replace("#Agency#", "Agency");
                        SubscriptionName = "USPDhub " + SubscriptionName;
                    }

                    // Walks every detail row. Only rows without a parent produce a table row and
                    // add to the totals.
                    for (int rowIndex = 0; rowIndex < dtOd.Rows.Count; rowIndex++)
                    {
                        // The amount is shown as the database text after " $", with no rounding or
                        // formatting of its own.
                        string TotalAmount = " $" + dtOd.Rows[rowIndex]["Total_Amount"].ToString();
                        // Rows with a ParentOrderDetailsID are skipped before the sums, so child
                        // amounts never reach the totals.
                        if (Convert.ToString(dtOd.Rows[rowIndex]["ParentOrderDetailsID"]) != String.Empty)
                        {
                            continue;
                        }

                        // New-registration rows show the computed subscription label, and every
                        // other row shows its own Email_Description.
                        if (Convert.ToInt32(dtOd.Rows[rowIndex]["Request_Type"]) == Convert.ToInt32(RequestCustomFormTypes.NewRegistration))
                        {
                            OrderDetailsRows = OrderDetailsRows + "<tr><td>" + SubscriptionName + "</td>";
                            OrderDetailsRows = OrderDetailsRows + "<td align='center' style='border-left: 1px solid #D9D9D9;' > " + TotalAmount + "</td></tr>";
                        }
                        else
                        {
                            OrderDetailsRows = OrderDetailsRows + "<tr><td >" + dtOd.Rows[rowIndex]["Email_Description"].ToString() + "</td>";
                            OrderDetailsRows = OrderDetailsRows + "<td align='center' style='border-left: 1px solid #D9D9D9;' > " + TotalAmount + "</td></tr>";
                        }
                        RowCount++;
                        // A null amount converts to "" and makes Convert.ToDecimal throw, which
                        // sends the whole method to the catch.
                        totalDiscount = totalDiscount + Convert.ToDecimal(dtOd.Rows[rowIndex]["Discount_Amount"].ToString());
                        totalBill = totalBill + Convert.ToDecimal(dtOd.Rows[rowIndex]["Total_Amount"].ToString());
                        totalBillable = totalBillable + Convert.ToDecimal(dtOd.Rows[rowIndex]["Billable_Amount"].ToString());
                    }

                    // Example: billable 120 and paid 150 give -30, which is clamped to 0. The
                    // due-date title and due date are then blanked.
                    decimal amountDue = totalBillable - totalBillPaid;
                    if (amountDue < 0)
                        amountDue = 0;
                    if (amountDue > 0)
                    {
                        // The due-date title text comes from the order row's DueDateTitle column.
                        readHTML = readHTML.Replace("#DueDateTitle#", Convert.ToString(dtOP.Rows[0]["DueDateTitle"]));
                        readHTML = readHTML.Replace("#DueDate#", dueDate);
                    }
                    else
                    {
                        readHTML = readHTML.Replace("#DueDateTitle#", "");
                        readHTML = readHTML.Replace("#DueDate#", "");
                    }
                    // The test is on the text of the first detail row only, so the row is hidden
                    // only when that value prints exactly as "0.00".
                    if (Convert.ToString(dtOd.Rows[0]["Discount_Amount"]).Trim() == "0.00")
                        readHTML = readHTML.Replace("#DiscountRow#", "");
                    else
                        readHTML = readHTML.Replace("#DiscountRow#", "<tr><td style=\"border: 1px solid #D9D9D9;\">Discount</td><td style=\"border: 1px solid #D9D9D9; padding-right: 10px;\" align=\"right\">$" + dtOd.Rows[0]["Discount_Amount"].ToString() + "</td></tr>");
                    readHTML = readHTML.Replace("#OrderDetailsRows#", OrderDetailsRows);
                    // Decimal ToString uses the current culture, so separators follow the server's
                    // settings.
                    readHTML = readHTML.Replace("#TotalBill#", totalBill.ToString());
                    readHTML = readHTML.Replace("#PaidBill#", totalBillPaid.ToString());
                    readHTML = readHTML.Replace("#BalanceBill#", amountDue.ToString());
                    // Uses the summed totalBill minus the first detail row's discount. Example:
                    // total 100 and first-row discount 10 give 90.
                    readHTML = readHTML.Replace("#AmountDue#", (totalBill - Convert.ToDecimal(dtOd.Rows[0]["Discount_Amount"])).ToString());
                    // Custom notes are always blanked in this template.
                    readHTML = readHTML.Replace("#CustomNotes#", "");
                    #endregion
                    strdr.Close();
                    #endregion

                    // Reached only when the order query returned rows. Otherwise resultString
                    // stays "".
                    resultString = readHTML;
                }
            }
            catch (Exception ex)
            {
                InBuiltDataBLL objInBuiltDataBLL = new InBuiltDataBLL();
                // The error is logged and "" is returned, so callers cannot tell a missing order
                // from a failure partway through.
                objInBuiltDataBLL.ErrorHandling("ERROR", "CommonBLL.cs", "CreateInvoiceHtml", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
            }
            return resultString;
        }

        public void insertInvoiceSendHistory(int ProfileID, int UserId, decimal RenewalAmount, string InitialName, string Remarks)
        {
            // Forwards five values, the renewal amount as a decimal. Nothing is returned.
            AdminDAL.insertInvoiceSendHistory(ProfileID, UserId, RenewalAmount, InitialName, Remarks);
        }

        /// <summary>
        /// TO ARCHIVE THE PROMO CODE
        /// </summary>
        /// <param name="IsArchive"></param>
        /// <param name="PromocodeID"></param>
        public void ArchivePromocodes(Boolean IsArchive, int PromocodeID)
        {
            // The flag comes first and the promo code ID second, as in the DAL call.
            AdminDAL.ArchivePromocodes(IsArchive, PromocodeID);
        }

        /// <summary>
        /// Getting promo codes based on search text and tabs
        /// </summary>
        /// <param name="vertical"></param>
        /// <param name="SearchText"></param>
        /// <param name="TabValue"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public DataTable GetPromocodesBySearch(string vertical, string SearchText, string TabValue, string fromDate, string toDate)
        {


            // All five filters, including the two date strings, are forwarded as text in this
            // order.
            return AdminDAL.GetPromocodesBySearch(vertical, SearchText, TabValue, fromDate, toDate);

        }

        public DataTable GetStoreItems_Renewal(int pProfileID)
        {
            // Forwards the profile ID and returns the store items table.
            return AdminDAL.GetStoreItems_Renewal(pProfileID);
        }
        public int UpdatePackageItems(int pUserModuleID, DateTime pRenewalDate, int pProfileID, int pUserID,int orderDetailsID)
        {
            // Five values are forwarded. Four are ints, so pUserModuleID, pProfileID, pUserID and
            // orderDetailsID must keep their positions, and the DAL's int is returned.
            return AdminDAL.UpdatePackageItems(pUserModuleID, pRenewalDate, pProfileID, pUserID, orderDetailsID);
        }

        public DataTable GetResellerDetailsByConfigID(int ConfigID)
        {
            // Forwards the config ID and returns the reseller table.
            return AdminDAL.GetResellerDetailsByConfigID(ConfigID);
        }
    }
}
