/*
 * Exercises the admin billing calls against a shared database. The areas covered are sign-ups that
 * become subscriptions, renewal and card changes, invoices rendered to HTML and PDF, check
 * invoices, store-item renewals, promo codes, access codes, sub-apps, webinars, branded apps and
 * the activity log. Each test builds its own rows through AgencyBLL and AdminBLL calls, with
 * random-suffixed names so repeated runs on the same database don't collide. Small helpers read
 * one column or one row from a returned DataTable and compare several columns of a row in one
 * assertion.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other, so tests that
    /// share the database don't interleave.
    /// </summary>
    [Collection("Database")]
    public class AdminBLLBillingTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each [Fact], so these two objects are made
        /// afresh for every test.
        /// </summary>
        private readonly AdminBLL admin = new AdminBLL();
        private readonly AgencyBLL agency = new AgencyBLL();

        /// <summary>
        /// Appends the first 8 hex digits of a new GUID in upper case, e.g. "chief" gives something
        /// like "chiefA1B2C3D4"; with an empty prefix it is just those 8 characters, which the
        /// invoice test lower-cases into a domain.
        /// </summary>
        private static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();

        /// <summary>
        /// Turns every value of the column into a string, so ID columns can be compared with
        /// interpolated ints and DBNull becomes an empty string.
        /// </summary>
        private static string[] Col(DataTable dt, string name) => dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[name])).ToArray();

        /// <summary>
        /// DataTable.Select with an empty filter returns every row; Assert.Single fails unless
        /// exactly one row matches, and returns that row.
        /// </summary>
        private static DataRow Row(DataTable dt, string filter = "") => Assert.Single(dt.Select(filter));

        /// <summary>
        /// Compares the row's values for the comma-separated columns, in order, with the expected
        /// values by default equality, so types must match exactly: 1100m does not equal 1100.
        /// Column names must not have spaces around the commas, since Split does not trim.
        /// </summary>
        private static void Has(DataRow row, string columns, params object[] expected) => Assert.Equal(expected, columns.Split(',').Select(c => row[c]));

        private int NewInquiry(string vertical)
        {
            // Creates an inquiry in the given vertical with a unique contact e-mail and returns
            // the inquiry ID that AddAgencyUser gives back.
            return agency.AddAgencyUser("", "Metro PD", NewName("chief") + "@example.test", "Pat", "555", "12/10/2025", "", 0, "Chief", "Web", vertical, "", null, null, "Lee");
        }

        private string NewPromocode(string code, DateTime expiry, int userID = 1)
        {
            // InsertPromocode is expected to return the code when it is inserted and an empty
            // string when the code already exists. The 1100 charged amount and 50 setup fee
            // reappear when the code is validated or searched, and the "Spring " description is
            // what the search test matches on.
            return admin.InsertPromocode("uspdhub.com", true, 1, true, code, 0, 1200m, 1100m, 50m, 0m, false, "P", "L", expiry, "Spring " + code, 12, userID, 3, false, true);
        }

        // A sign-up paid by card (or billed) on the verify page, then its account made and given the order
        private (int OrderID, int InquiryID, int UserID, int ProfileID) NewSubscription(string cardType = "Visa", string discountCode = "")
        {
            int inquiryID = NewInquiry("USPDhub");
            admin.AddSubscriptionPackage(inquiryID, "Premium Yearly");
            // Any card type other than the BillMe mode counts as a card payment; a BillMe sign-up
            // later shows in getBillMeProfileDetails with a paid amount of 0.
            bool isCard = cardType != PaymentModes.BillMe;
            // Records the order on the inquiry: 12 months, a 1200 list price less a 100 discount
            // giving 1100 billable, the card number passed through DESEncrypt, and an expiry of
            // 12/2030. The "1111" card digits show up masked on the invoice.
            int orderID = admin.AddInquiryTransactions(inquiryID, 12, 1200m, 100m, 1100m, "9 Elm St", "", "Springfield", "IL", "62701", EncryptDecrypt.DESEncrypt("1111"), "Pat", "Lee", 12, 2030, "123",
                cardType, "USA", 0, isCard, "", isCard, discountCode, "PO-9", true, 50m);
            // Makes the account for the inquiry with the Premium type; its Profile_ID is then read
            // back from the inquiry's verify row.
            int userID = agency.InsertNewSubcriptionUserDetails(0, 0, "secret", inquiryID, (int)ProfileSubscriptionTypes.Premium);
            // Ties the order to the user just made, which is what lets
            // GetUserProfileSubcription(userID) return this order.
            admin.UpdateInquiryTransaction(orderID, inquiryID, userID);
            return (orderID, inquiryID, userID, (int)agency.GetVerifyDetailsById(inquiryID).Rows[0]["Profile_ID"]);
        }

        [Fact]
        public void InquiryOrderBecomesTheNewAccountsSubscription()
        {
            string code = admin.GenerateNewPromocode();
            NewPromocode(code, DateTime.Today.AddDays(30));
            var (orderID, inquiryID, userID, profileID) = NewSubscription("Visa", code);
            Assert.Equal(orderID, agency.GetVerifyDetailsById(inquiryID).Rows[0]["Order_ID"]);
            // The code is created with one allowed use, so once this inquiry's order has used it,
            // validation for the same inquiry returns no rows.
            Assert.Empty(admin.ValidatePromoCode(code, inquiryID, false).Rows);
            // Renewal is expected 12 months from today, matching the 12-month period of the order;
            // billable and paid are both 1100, the 1200 price less the 100 discount.
            Has(Row(admin.GetUserProfileSubcription(userID)), "Order_ID,Profile_ID,Subscription_Package,Billable_Amount,PaidAmount,IsRecurring,Renewal_Date",
                orderID, profileID, "Premium Yearly", 1100m, 1100m, true, DateTime.Today.AddMonths(12));

            // Overrides the renewal date and turns recurring off; the order is then found in
            // GetAllSubcriptions for today by filtering on its Order_ID.
            admin.UpdateSubcriptionRenewalDate(new DateTime(2030, 6, 30), orderID);
            admin.UpdateProfileSubcriptionRecurring(false, orderID);
            Has(Row(admin.GetAllSubcriptions(DateTime.Today, DateTime.Today), "Order_ID=" + orderID), "Renewal_Date,IsRecurring", new DateTime(2030, 6, 30), false);

            // Card details are read by user ID but updated by order ID; both refer to the same
            // subscription made above.
            Has(Row(admin.GetCreditCardDetailsByUserID(userID)), "Order_ID,Card_Type,Card_ExpYear", orderID, "Visa", 2030);
            admin.UpdateCreditCardDetailsByUserID(orderID, "5500", "Pat", "Lee", 1, 2031, "456", "MasterCard", "10 Oak St", "", "Springfield", "IL", "62702");
            Has(Row(admin.GetCreditCardDetailsByUserID(userID)), "Card_Number,Card_Type,Billing_Address1", "5500", "MasterCard", "10 Oak St");

            // A second sign-up billed rather than charged appears in the bill-me list with
            // PaidAmount 0, while the card-paid profile does not appear there at all.
            var billed = NewSubscription(PaymentModes.BillMe);
            Has(Row(admin.getBillMeProfileDetails(), "Profile_ID=" + billed.ProfileID), "Order_ID,PaidAmount", billed.OrderID, 0m);
            Assert.Empty(admin.getBillMeProfileDetails().Select("Profile_ID=" + profileID));
        }

        [Fact]
        public void SubscriptionIsExtendedToTheDateGiven()
        {
            var (orderID, _, userID, profileID) = NewSubscription();
            var renewDate = new DateTime(2031, 3, 15);
            // Expected to change nothing (0) when the user ID does not match the profile, and
            // exactly one subscription (1) when it does.
            Assert.Equal(0, admin.ExtendSubscriptionPeriod(profileID, userID + 1, renewDate));
            Assert.Equal(1, admin.ExtendSubscriptionPeriod(profileID, userID, renewDate));
            Assert.Equal(renewDate, Row(admin.GetUserProfileSubcription(userID))["Renewal_Date"]);

            string text = "Premium Yearly, order " + orderID;
            // Keeps the renew date keyed by free text, read back by matching that same text.
            admin.PreserveSubscriptionRenewDates(text, renewDate);
            Assert.Equal(renewDate, DataAccess.ExecuteScalar("SELECT Renew_Date FROM T_SubscriptionRenewDates WHERE Subscription_Text=@text", new { text }));
        }

        [Fact]
        public void InvoiceOfAnOrderIsWrittenAsPdf()
        {
            // The invoice code needs HttpContext.Current and Server.MapPath, which the test relies
            // on after this call; files are written under the mapped site root.
            AspNetHost.BeginRequest();
            string root = HttpContext.Current.Server.MapPath("~");
            string domain = NewName("").ToLower() + ".test", vertical = "USPDhub-" + domain;
            // Adds a vertical for a random domain plus its RootPath and EmailSupport settings,
            // both config rows taking the vertical's ID from LAST_INSERT_ID(). The RootPath value
            // is the prefix the logo address in the HTML is expected to start with.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Verticals (Vertical_Name, Domain_Name) VALUES (@vertical, @domain); INSERT INTO T_VerticalConfigs (Vertical_ID, Config_Type, Name, Value)"
                + " VALUES (LAST_INSERT_ID(), 'Paths', 'RootPath', 'http://localhost/site'), (LAST_INSERT_ID(), 'EmailAccounts', 'EmailSupport', 'support@site.test')", new { vertical, domain });
            // The template the invoice code reads: each #Token# is replaced, covering the logo,
            // billing address, invoice number, PO number, card details and order rows.
            AspNetHost.WriteSiteFile("Preview/InoviceFormat__New.txt", "#Logo#<p>#BillingAddress#</p><p>Invoice #InvoiceNumber# PO #PONumber# by #CCDetails#</p>\n<table>#OrderDetailsRows#</table>");
            var order = NewSubscription();

            // The billing address is expected as agency name, contact name, street, then "city,
            // state zip country", joined with <br/>.
            string html = admin.CreateInvoiceHtml(order.OrderID, vertical, domain, "PO-9", 100m, (int)ProfileSubscriptionTypes.Premium);
            Assert.Contains("http://localhost/site/Images/Dashboard/norvidor_logo.png<p>Metro PD<br/>Pat Lee<br/>9 Elm St<br/>Springfield, IL 62701 USA</p>", html);

            string pdf = Path.Combine(root, "Upload", "Invoices", domain + "_invoice_" + order.OrderID + ".pdf");
            // File.Delete does nothing when the file is missing; removing any earlier PDF ensures
            // the read below sees only the file written now.
            File.Delete(pdf);
            admin.CreateInvoiceReport(order.OrderID, vertical, domain, html);
            // Reads the PDF with a single-byte code page so each byte becomes one character and
            // the text operators can be matched. It expects invoice 101, the PO, the card masked
            // to its last four digits and the order line at the 1200 list price.
            Assert.Contains("(Invoice 101 PO PO-9 by credit card ending XXXX1111) Tj T*\n(USPDhub Premium Yearly $1200.00) Tj", Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(pdf)));

            new CommonBLL().GenerateInvoice(order.ProfileID, vertical, domain);
            Assert.Contains(domain + " Invoice ID: 101", File.ReadAllText(Path.Combine(root, "Upload", "Invoices", domain + "_Invoice_101.pdf")));
        }

        [Fact]
        public void CheckInvoicesAreKeptAndTheInquiryMarked()
        {
            int inquiryID = NewInquiry("USPDhub");
            // Each call returns a new invoice ID; the last argument marks the second one as an
            // upgrade, and its null setup fee is expected back as DBNull.
            int invoiceID = admin.AddCheckInvoice(inquiryID, "PO-1", "ap@metro.test", 1200m, "Premium Yearly", 99m, 100m, "Net 30", false);
            int upgradeID = admin.AddCheckInvoice(inquiryID, "PO-2", "ap@metro.test", 300m, "Branded App", null, 0m, "", true);
            // GetInquiryInvoice splits by that flag: false yields only the regular invoice, true
            // only the upgrade, one row each.
            Has(Row(admin.GetInquiryInvoice(inquiryID, false)), "Invoice_ID,Invoice_Amount,OneTimeSetup_Fee,Agency_Name", invoiceID, 1200m, 99m, "Metro PD");
            Has(Row(admin.GetInquiryInvoice(inquiryID, true)), "Invoice_ID,Package,OneTimeSetup_Fee", upgradeID, "Branded App", DBNull.Value);

            admin.UpdateVerifyStatus(inquiryID, "Invoiced", false);
            Assert.Equal("Invoiced", agency.GetVerifyDetailsById(inquiryID).Rows[0]["Status"]);

            int traineeID = agency.InsertTrainingUserDetails("Training PD", "Sam", NewName("sam"), "pw", "", "", "", "", "", 0, 0, "USPDhub");
            // The first row of the training users list is expected to be the user just added.
            Has(admin.FillTrainingUsersData().Rows[0], "User_ID,Firstname,Profile_name", traineeID, "Sam", "Training PD");
        }

        [Fact]
        public void StoreItemsAreRenewedAndInvoiceRemindersKept()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // One script inserts an order, its 'Most Wanted' detail and two modules, one tied to
            // that detail with an expiry date and a Home tab with neither. It returns the lower
            // module ID, the Most Wanted one inserted first. Only the module with an order detail
            // is expected in the renewal list.
            int moduleID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Orders (User_ID, Profile_ID) VALUES (@userID, @profileID);"
                + " INSERT INTO T_OrderDetails (Order_ID, Item_Name, Total_Amount) VALUES (LAST_INSERT_ID(), 'Most Wanted', 49);"
                + " INSERT INTO T_UserCustomModules (Profile_ID, User_ID, TabName, OrderDetails_ID, Expired_Date) VALUES (@profileID, @userID, 'Most Wanted', LAST_INSERT_ID(), '2026-01-01'), (@profileID, @userID, 'Home', NULL, NULL);"
                + " SELECT MIN(UserModule_ID) FROM T_UserCustomModules WHERE Profile_ID=@profileID", new { userID, profileID }));
            Has(Row(admin.GetStoreItems_Renewal(profileID)), "UserModule_ID,Item_Name,Renewal_Date", moduleID, "Most Wanted", new DateTime(2026, 1, 1));

            int renewalID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Orders (User_ID, Profile_ID) VALUES (@userID, @profileID);"
                + " INSERT INTO T_OrderDetails (Order_ID, Item_Name, Total_Amount) VALUES (LAST_INSERT_ID(), 'Most Wanted renewal', 39); SELECT LAST_INSERT_ID();", new { userID, profileID }));
            // Expected to update one module, pointing it at the renewal detail with the new date,
            // so the list then shows the renewal item's name, its 39 amount and 2027-01-01.
            Assert.Equal(1, admin.UpdatePackageItems(moduleID, new DateTime(2027, 1, 1), profileID, userID, renewalID));
            Has(Row(admin.GetStoreItems_Renewal(profileID)), "Item_Name,Total_Amount,Renewal_Date", "Most Wanted renewal", 39m, new DateTime(2027, 1, 1));

            admin.insertInvoiceSendHistory(profileID, userID, 1100m, "PL", "First reminder");
            admin.insertInvoiceSendHistory(profileID, userID, 1100m, "PL", "Second reminder");
            // Reminders come back newest first.
            Assert.Equal(new[] { "Second reminder", "First reminder" }, Col(admin.getBillMedetailsbySubID(profileID), "Remarks"));
        }

        [Fact]
        public void PromoCodesAreListedSearchedAndArchived()
        {
            var (userID, _) = DatabaseFixture.NewProfile();
            string current = NewName("NOW"), expired = NewName("OLD");
            Assert.Equal(current, NewPromocode(current, DateTime.Today, userID));
            // A repeat code returns an empty string even with a different expiry, so the first
            // insert, expiring today, stands.
            Assert.Equal("", NewPromocode(current, DateTime.Today.AddDays(9), userID));
            NewPromocode(expired, DateTime.Today.AddDays(-1), userID);

            // A code expiring today still counts as Active; one that expired yesterday is listed
            // under Expired.
            Assert.Equal(new[] { current }, Col(admin.GetAllPromocodes(userID, "Active"), "Promocode_Name"));
            Assert.Equal(new[] { expired }, Col(admin.GetAllPromocodes(userID, "Expired"), "Promocode_Name"));
            // Dates go in as short date strings of the current culture; the lower-case description
            // still finds the code.
            string today = DateTime.Today.ToShortDateString();
            DataRow found = Row(admin.GetPromocodesBySearch("USPDhub", "spring " + current.ToLower(), "Active", today, today));
            Has(found, "Promocode_Name,Allowed_Count,Setup_Fee,Initial_First,Valid_For,Duration,IsDollarAmount", current, 1, 50m, "P", 12, 3, true);
            // A code is only found within its own vertical.
            Assert.Empty(admin.GetPromocodesBySearch("Twovie", current, "", "", "").Rows);

            // Archiving moves the code out of the Active list and into Archived.
            admin.ArchivePromocodes(true, (int)found["Promocode_ID"]);
            Assert.Equal(new[] { current }, Col(admin.GetAllPromocodes(userID, "Archived"), "Promocode_Name"));
            Assert.Empty(admin.GetAllPromocodes(userID, "Active").Rows);
        }

        [Fact]
        public void GeneratedPromoCodeIsValidatedForTheInquiryOfItsVertical()
        {
            string code = admin.GenerateNewPromocode();
            // Generated codes are exactly eight upper-case letters or digits.
            Assert.Matches("^[A-Z0-9]{8}$", code);
            Assert.Equal(code, NewPromocode(code, DateTime.Today));
            int inquiryID = NewInquiry("USPDhub");
            // Validation returns the code's row for an inquiry of the same vertical, with the 1100
            // charge it was created with.
            Has(Row(admin.ValidatePromoCode(code, inquiryID, false)), "Promocode_Name,IsAutoGenerated,Product_Amt_Charged", code, true, 1100m);

            // No rows are returned for an inquiry in another vertical, for an unknown code, or for
            // a code that expired yesterday.
            Assert.Empty(admin.ValidatePromoCode(code, NewInquiry("Twovie"), false).Rows);
            Assert.Empty(admin.ValidatePromoCode("NO" + code, inquiryID, false).Rows);
            string expired = admin.GenerateNewPromocode();
            NewPromocode(expired, DateTime.Today.AddDays(-1));
            Assert.Empty(admin.ValidatePromoCode(expired, inquiryID, false).Rows);
        }

        [Fact]
        public void AccessCodesAreGivenReplacedAndDeleted()
        {
            var (_, first) = DatabaseFixture.NewProfile("Access One");
            var (_, second) = DatabaseFixture.NewProfile("Access Two");
            string a = NewName("A"), b = NewName("B"), c = NewName("C");
            // Picks one profile's codes out of the full list, in the list's row order.
            string[] Codes(int profileID) => admin.GetBusinessAccessCodes().Select("Profile_ID=" + profileID).Select(r => (string)r["Access_Code"]).ToArray();

            int codeID = admin.CreateUpdateAccessCodes(first, a, false);
            Assert.NotEqual(0, admin.CreateUpdateAccessCodes(first, b, false));
            // Giving a profile a code it already holds returns the existing ID; a code held by
            // another profile returns 0 and is not given.
            Assert.Equal(codeID, admin.CreateUpdateAccessCodes(first, a, false));
            Assert.Equal(0, admin.CreateUpdateAccessCodes(second, a, false));
            Assert.Equal(new[] { a, b }, Codes(first));

            // With the replace flag set, the profile's earlier codes are dropped and only the new
            // one remains.
            Assert.NotEqual(0, admin.CreateUpdateAccessCodes(first, c, true));
            Assert.Equal(new[] { c }, Codes(first));
            // Once the first profile no longer holds code a, the second profile may take it.
            Assert.NotEqual(0, admin.CreateUpdateAccessCodes(second, a, false));
            // An empty mode deletes the one named code, returning 1; "All" deletes every code of
            // the profile, here 2.
            Assert.Equal(1, admin.DeleteAccessCodes(second, "", a));
            admin.CreateUpdateAccessCodes(first, a, false);
            Assert.Equal(2, admin.DeleteAccessCodes(first, "All", ""));
            Assert.Empty(Codes(first).Concat(Codes(second)));
        }

        [Fact]
        public void SubAppsWebinarsBrandedAppsAndActivityLogAreKept()
        {
            var (parentUser, parentID) = DatabaseFixture.NewProfile("Metro PD");
            var (subUser, subID) = DatabaseFixture.NewProfile("Metro PD North");
            // Makes the second profile a sub-app of the first in the USPDhub vertical and sets the
            // parent's user to role 4, which GetCSUsers is then expected to list.
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Parent_ProfileID=@parentID, Vertical='USPDhub' WHERE Profile_ID=@subID;"
                + " UPDATE T_Users SET Role_ID=4 WHERE User_ID=@parentUser", new { parentID, subID, parentUser });
            // CheckSubApp gives the parent profile's name for a sub-app's user and an empty string
            // for a top-level user.
            Assert.Equal(("Metro PD", ""), (admin.CheckSubApp(subUser), admin.CheckSubApp(parentUser)));
            Has(Row(admin.GetAllActiveSubApps(), "Profile_ID=" + subID), "Parent_ProfileID,Parent_ProfileName", parentID, "Metro PD");
            Assert.Single(admin.GetCSUsers().Select("User_ID=" + parentUser));

            // Three registrations, two with the same name and e-mail.
            int tipID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Webinars (Webinar_Title, Webinar_Date) VALUES ('Getting started', NOW()); SET @tip=LAST_INSERT_ID();"
                + " INSERT INTO T_WebinarRegistrations (SystemTip_ID, FirstName, Email) VALUES (@tip, 'Ann', 'ann@x.test'), (@tip, 'Bo', 'bo@x.test'), (@tip, 'Ann', 'ann@x.test'); SELECT @tip;"));
            // The count comes back as a 64-bit integer, hence 3L, and includes the duplicate
            // registration.
            Assert.Equal(3L, Row(admin.GetAllWebnairs(), "SystemTip_ID=" + tipID)["Registrations_Count"]);
            // Registrations are listed in full, but e-mails are distinct; both calls return the
            // webinar title through their out parameter.
            Assert.Equal(new[] { "Ann", "Bo", "Ann" }, Col(admin.GetAllRegistrationsByTipId(tipID, out string title), "FirstName"));
            Assert.Equal(new[] { "ann@x.test", "bo@x.test" }, Col(admin.GetAllEmailsByTipId(tipID, out string sameTitle), "Email"));
            Assert.Equal(("Getting started", "Getting started"), (title, sameTitle));

            int orderID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_BrandedAppOrders (Profile_ID, User_ID, App_Name, App_Version) VALUES (@subID, @subUser, 'Metro North', '1.0'); SET @order=LAST_INSERT_ID();"
                + " INSERT INTO T_BrandedAppRequests (BrandedApp_OrderId, Request_Details) VALUES (@order, 'Splash'); SELECT @order;", new { subID, subUser }));
            admin.UpdateMemberAppVersion(orderID, "1.1");
            // The name search matches "north" in lower case.
            Has(Row(admin.GetBrandedAppUsers("USPDhub", subUser, "north")), "BrandedApp_OrderId,App_Version", orderID, "1.1");
            int requestID = (int)Row(admin.GetBrandedAppAdditionalRequest(orderID))["BrandedAppRequest_ID"];
            Has(Row(admin.GetBrandedAppRequestByRequestID(requestID)), "Request_Details,App_Name,Profile_name", "Splash", "Metro North", "Metro PD North");

            // ID 0 inserts and returns the new ID; passing that ID updates the same row and
            // returns it again.
            int activityID = admin.InsertActivityLog(0, "Release 2.0", "<p>e</p>", "<p>p</p>", "uspdhub.com", null, null);
            Assert.Equal(activityID, admin.InsertActivityLog(activityID, "Release 2.1", "<p>e</p>", "<p>p</p>", "uspdhub.com", parentID, new DateTime(2030, 1, 1)));
            // Once the row is deleted no value comes back, and Convert.ToString turns that into an
            // empty string.
            string Activity() => Convert.ToString(DataAccess.ExecuteScalar("SELECT CONCAT(Title, ' ', Profile_ID) FROM T_ActivityLogs WHERE Activity_ID=@activityID", new { activityID }));
            Assert.Equal("Release 2.1 " + parentID, Activity());
            admin.DeleteActivityLog(activityID);
            Assert.Equal("", Activity());
        }
    }
}
