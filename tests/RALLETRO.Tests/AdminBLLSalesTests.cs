/*
 * Exercises the admin sales and reporting calls against a shared database. The areas covered are
 * alert templates, raw report queries, registration, expiring and recurring orders, desk notes,
 * sales people, sales codes with channel partners, and commission and accounts reports. Orders are
 * written straight into T_Orders and T_OrderDetails by the Order helper, while agencies signing up
 * with a sales code go through AgencyBLL in SignedUp. The tests do not assume an empty database,
 * so most checks filter returned tables by the IDs they created.
 */
using System;
using System.Data;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class AdminBLLSalesTests
    {
        private readonly AdminBLL admin = new AdminBLL();
        private readonly AgencyBLL agency = new AgencyBLL();

        private static string[] Col(DataTable dt, string name) => dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[name])).ToArray();

        /// <summary>
        /// Enumerable.Single throws unless the table has exactly one row.
        /// </summary>
        private static DataRow Single(DataTable dt) => dt.Rows.Cast<DataRow>().Single();

        private static void Has(DataRow row, string columns, params object[] expected) => Assert.Equal(expected, columns.Split(',').Select(c => row[c]));

        private static int Order(int userID, int profileID, DateTime created, int months, bool recurring = false, int? salesPersonID = null)
        {
            // Inserts an order with a billable amount of 100 and a single 'Premium' detail
            // totalling 120 with 100 billable, returning the new order ID. The caller sets the
            // creation date, the period in months, the recurring flag and any sales person.
            int orderID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Orders (User_ID, Profile_ID, SalesPersonID, Subscription_Period, Billable_Amount, IsRecurring, Created_Date)"
                + " VALUES (@userID, @profileID, @salesPersonID, @months, 100, @recurring, @created); SELECT LAST_INSERT_ID();", new { userID, profileID, salesPersonID, months, recurring, created }));
            DataAccess.ExecuteNonQuery("INSERT INTO T_OrderDetails (Order_ID, Item_Name, Total_Amount, OrderBillable_Amt) VALUES (@orderID, 'Premium', 120, 100)", new { orderID });
            return orderID;
        }

        /// <summary>
        /// An agency that signed up with a sales code and was verified, as the sign-up pages make it
        /// </summary>
        private (int UserID, int ProfileID, int InquiryID) SignedUp(string salesCode)
        {
            // Signs up with the given sales code and a unique e-mail; the profile ID is read from
            // the inquiry's verify row once the user has been made.
            int inquiryID = agency.AddAgencyUser(salesCode, "Code PD", Guid.NewGuid().ToString("N") + "@example.test", "Pat", "555", "12/10/2025", "", 0, "Chief", "Web", "Sales", "", null, null);
            int userID = agency.InsertUserDetails(0, 0, "secret", inquiryID);
            return (userID, (int)agency.GetVerifyDetailsById(inquiryID).Rows[0]["Profile_ID"], inquiryID);
        }

        [Fact]
        public void AlertTemplatesAreEditedAndActiveOnlyWithinTheirDates()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile("Alerted PD");
            // Active from yesterday to tomorrow, so today lies inside the window and the template
            // is listed as active.
            int id = admin.AddAlertTemplate(0, "School", "Closing", "Fun Run", "<p>Closed</p>", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), "Email", userID, true, "Active");
            Assert.Contains($"{id}", Col(admin.GetActiveTemplates(), "Template_ID"));
            Has(Single(admin.GetActiveTemplateByTemplateID(id)), "Alert_Group,Event_Name,Event_Winner,Modified_By", "School", "Fun Run", true, userID);

            // Passing the template's ID edits it and returns the same ID; its dates now end two
            // days ago, so both active lists drop it while GetTemplateByTemplateID still returns
            // it.
            Assert.Equal(id, admin.AddAlertTemplate(id, "School", "Closed", "Fun Run", "<p>Closed</p>", DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-2), "Email", userID, false, "Active"));
            Assert.Empty(admin.GetActiveTemplateByTemplateID(id).Rows);
            Assert.DoesNotContain($"{id}", Col(admin.GetActiveTemplates(), "Template_ID"));
            Has(Single(admin.GetTemplateByTemplateID(id)), "Subject,Event_Winner", "Closed", false);

            Assert.Contains("School", Col(admin.Getgroupnames(), "GroupType_Name"));
            Assert.Contains("Alerted PD", Col(admin.Velteviousers(), "Profile_name"));
            // Only the published event is expected among the event names.
            DataAccess.ExecuteNonQuery("INSERT INTO T_Events (Profile_ID, User_ID, EventTitle, IsPublished) VALUES (@profileID, @userID, 'Fun Run', 1), (@profileID, @userID, 'Draft Gala', 0)", new { profileID, userID });
            string[] events = Col(admin.Geteventnames(), "EventTitle");
            Assert.Contains("Fun Run", events);
            Assert.DoesNotContain("Draft Gala", events);
        }

        [Fact]
        public void ReportsRunThePageQueryAndListRegistrationExpiringAndRecurringOrders()
        {
            var (userID, profileID, inquiryID) = SignedUp("SC-REG");
            string query = "SELECT Profile_name FROM T_Profiles WHERE Profile_ID=" + profileID;
            // Both calls run the SQL text they are given and return its rows.
            Assert.Equal("Code PD", Single(admin.Getsalesdetails(query))["Profile_name"]);
            Assert.Equal("Code PD", Single(admin.GetPageTrafficReportForAdmin(query))["Profile_name"]);

            // Created a year ago plus three days with a 12-month period, so it expires three days
            // from today, inside the 7-day window checked below.
            int registration = Order(userID, profileID, DateTime.Today.AddDays(3).AddMonths(-12), 12);
            agency.UpdateAgencySubscription(inquiryID, registration, 12, "Branded", false);
            Has(Single(admin.GetRegorderdetailsbyProfileID(profileID)), "Order_ID,Item_Name,Branded", registration, "Premium", "Branded");
            Assert.Equal(DateTime.Today.AddDays(3), admin.GetExipirationMembers(DateTime.Today, DateTime.Today.AddDays(7)).Select("User_ID=" + userID).Single()["Expiry_Date"]);

            // A newer one-month recurring order made today moves the member's expiry to a month
            // from now, out of the 7-day window and into a window on that date.
            int renewal = Order(userID, profileID, DateTime.Today, 1, recurring: true);
            Assert.Empty(admin.GetExipirationMembers(DateTime.Today, DateTime.Today.AddDays(7)).Select("User_ID=" + userID));
            Assert.Single(admin.GetExipirationMembers(DateTime.Today.AddMonths(1), DateTime.Today.AddMonths(1)).Select("User_ID=" + userID));
            DataRow recurring = admin.GetRecurringTransactionDetails().Select("User_ID=" + userID).Single();
            Has(recurring, "Order_ID,Profile_name,Expiry_Date", renewal, "Code PD", DateTime.Today.AddMonths(1));
        }

        [Fact]
        public void DeskNotesAreListedByUserProfileAndInTheNotesReport()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile("Desk PD");
            int first = admin.InsertCustomerDeskNotesDetails(userID, "Asked for a demo", "admin1", "Phone");
            int second = admin.InsertCustomerDeskNotesDetails(userID, "Sent the invoice", "admin2", "Email");
            // Notes by user come newest first, so by profile Rows[1] is the first note.
            Assert.Equal(new[] { $"{second}", $"{first}" }, Col(admin.GetCustomerDeskNotesDetailsByUser_ID(userID), "DeskNote_ID"));
            Has(admin.GetCustomerDeskNotesDetailsByProfileID(profileID).Rows[1], "Notes,Admin_UserName,Notes_By,Profile_name", "Asked for a demo", "admin1", "Phone", "Desk PD");
            // Without a profile ID the list covers notes of all profiles.
            Assert.Contains($"{first}", Col(admin.GetCustomerDeskNotesDetailsByProfileID(), "DeskNote_ID"));

            // Filters where the named column equals the value and the note falls on a date in the
            // inclusive range; a range ending yesterday finds nothing.
            DataTable report = admin.GetCSNotesReportData("Profile_name", "Desk PD", DateTime.Today, DateTime.Today);
            Assert.Equal(new[] { $"{second}", $"{first}" }, Col(report, "DeskNote_ID"));
            Assert.Equal(second, Single(admin.GetCSNotesReportData("Admin_UserName", "admin2", DateTime.Today, DateTime.Today))["DeskNote_ID"]);
            Assert.Empty(admin.GetCSNotesReportData("Profile_name", "Desk PD", DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-1)).Rows);

            int contactID = admin.InsertContactUsDetails("Sam Roe", "sam@example.test", "555", "Sales", "Pricing", "Call me");
            Assert.Equal("Pricing", DataAccess.ExecuteScalar("SELECT Subject FROM T_ContactUs WHERE ContactUs_ID=@contactID", new { contactID }));

            int inquiryID = SignedUp("").InquiryID;
            agency.InsertEnquiryNotes(0, "Called", "admin1", inquiryID, false);
            agency.InsertEnquiryNotes(0, "Called again", "admin1", inquiryID, false);
            // Two enquiry notes added with ID 0 make two rows for the inquiry.
            Assert.Equal(2, admin.GetNotesCountById(inquiryID));
        }

        [Fact]
        public void SalesPeopleAreEditedAndADeletedOneIsNoLongerListed()
        {
            // Relies on seeded commissions: 'Standard' active and 'Retired plan' not.
            string[] commissions = Col(admin.GetActiveCommissions(), "Commission_Name");
            Assert.Contains("Standard", commissions);
            Assert.DoesNotContain("Retired plan", commissions);
            // ID 0 creates a sales person; the manager has a 15 percentage and no manager, while
            // the rep reports to the manager.
            int managerID = admin.CreateSalesPerson(0, "Mia Boss", "Mia", "Boss", "mia@example.test", "555", DateTime.Today, "", 1, null, 15, "USPDhub");
            int repID = admin.CreateSalesPerson(0, "Rex Rep", "Rex", "Rep", "rex@example.test", "555", DateTime.Today, "", 1, managerID, null, "USPDhub");
            // Passing the rep's ID updates it and returns the same ID; commission 1 reads back as
            // 'Standard'.
            Assert.Equal(repID, admin.CreateSalesPerson(repID, "Rex Rep", "Rex", "Rep", "rex@sales.test", "555", DateTime.Today, "Moved", 1, managerID, 12, "Twovie"));
            Has(Single(admin.GetSalesPersonByID(repID)), "Email,Percentage,Commission_Name,Manager_Name,Verticals", "rex@sales.test", 12, "Standard", "Mia Boss", "Twovie");
            Assert.Contains($"{repID}", Col(admin.GetSalesPerson(), "SalePerson_ID"));
            // Only sales people others report to appear in the managers list.
            Assert.Contains($"{managerID}", Col(admin.GetSalesPersonMaangers(), "SalePerson_ID"));
            Assert.DoesNotContain($"{repID}", Col(admin.GetSalesPersonMaangers(), "SalePerson_ID"));

            admin.DeleteSalePerson(repID);
            Assert.DoesNotContain($"{repID}", Col(admin.GetSalesPerson(), "SalePerson_ID"));
            // With the rep deleted, nobody reports to the manager, so it leaves the managers list
            // too.
            Assert.DoesNotContain($"{managerID}", Col(admin.GetSalesPersonMaangers(), "SalePerson_ID"));
        }

        [Fact]
        public void SalesCodeNamesItsChannelPartnersAndADeletedOneIsNoLongerListed()
        {
            // Role 71 and role 72 keep the two partners apart in GetNamesByRoleID, which lists
            // them as "First Last".
            admin.InsertChannelPartnerDetails("Carl", "Partner", "Partner Co", "1 Main St", "Springfield", "IL", 62701, "carl@example.test", "partner.test", 71, "555", "12");
            admin.InsertChannelPartnerDetails("Ann", "Affiliate", "Aff Co", "2 Main St", "Springfield", "IL", 62701, "ann@example.test", "aff.test", 72, "555", "");
            int partnerID = (int)admin.GetNamesByRoleID(71).Select("Name='Carl Partner'").Single()["ChannelPartner_ID"];
            int affiliateID = (int)admin.GetNamesByRoleID(72).Select("Name='Ann Affiliate'").Single()["ChannelPartner_ID"];
            Assert.DoesNotContain("Ann Affiliate", Col(admin.GetNamesByRoleID(71), "Name"));

            string code = "SC-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A sales code with the partner at 20 and the affiliate at 5 commission, valid for a
            // year from today; validateSalesCode then accepts it.
            int configID = admin.InsertSalesPersonDetails(code, 0, 0, partnerID, 20, 0, 0, affiliateID, 5, DateTime.Today, DateTime.Today.AddYears(1), 1, "Signed", "admin1", "boss");
            Assert.True(new SalesCodeBLL().validateSalesCode(code));
            Has(Single(admin.GetResellerDetailsByConfigID(configID)), "Sales_Code,ChannelPartner_Name,ChannelPartner_Commission,ChannelAffiliate_Name,Approved_By", code, "Carl Partner", 20, "Ann Affiliate", "boss");
            Assert.Contains(code, Col(admin.GetManageSalesCode(), "Sales_Code"));
            // An agency signing up with the code is tied back to this config.
            Assert.Equal(configID, Single(admin.GetResellerDetailsbyUserProfileId(SignedUp(code).ProfileID))["Config_ID"]);

            admin.DeleteSalesCode(configID);
            Assert.DoesNotContain(code, Col(admin.GetManageSalesCode(), "Sales_Code"));
            Assert.False(new SalesCodeBLL().validateSalesCode(code));
        }

        [Fact]
        public void CommissionReportIsFilteredBySalesPersonAndDatesAndExportsAreRecorded()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile("Buyer PD");
            int repID = admin.CreateSalesPerson(0, "Ola Seller", "Ola", "Seller", "ola@example.test", "555", DateTime.Today, "", 1, null, 10, "USPDhub");
            int otherID = admin.CreateSalesPerson(0, "Eve Seller", "Eve", "Seller", "eve@example.test", "555", DateTime.Today, "", 1, null, 10, "USPDhub");
            var march = new DateTime(2025, 3, 10);
            // Two orders for the rep, in March and May, and one in March for the other seller;
            // each gets a commission row.
            int inMarch = Order(userID, profileID, march, 12, salesPersonID: repID);
            int inMay = Order(userID, profileID, march.AddMonths(2), 12, salesPersonID: repID);
            int others = Order(userID, profileID, march, 12, salesPersonID: otherID);
            foreach (int orderID in new[] { inMarch, inMay, others })
                new UtilitiesBLL().CreateCommissionReportForUser(userID, orderID);

            // The range ends on the March date and includes it; the commission of 10 is the rep's
            // 10 percent of the order's 100 billable.
            DataRow row = Single(admin.GetCommissionReports(repID, march.AddDays(-1), march));
            Has(row, "Order_ID,Commission_Amount,Profile_name,SalesPerson_Name", inMarch, 10m, "Buyer PD", "Ola Seller");
            // Both of the rep's orders fall between March 10 and June 10, and the other seller's
            // order is left out.
            Assert.Equal(new[] { $"{inMarch}", $"{inMay}" }, Col(admin.GetCommissionReports(repID, march, march.AddMonths(3)), "Order_ID"));
            admin.InsertSalesCommissionExportDetails(repID, march, march.AddMonths(3), "admin1", "Q1");

            admin.UpdateReferBy(userID, otherID);
            DataTable accounts = admin.GetAccountsReports(march, march);
            // The accounts report for that March day lists both March orders whatever their sales
            // person.
            Assert.Equal(new[] { $"{inMarch}", $"{others}" }, accounts.Select("User_ID=" + userID).Select(r => $"{r["Order_ID"]}"));
            // The order's sales person and the user's referrer set by UpdateReferBy are reported
            // separately.
            Has(accounts.Select("Order_ID=" + inMarch).Single(), "SalesPerson_Name,ReferBy_Name", "Ola Seller", "Eve Seller");
            admin.InsertAccountExportDetails(march, march, "admin1", "March");
            // Each export is recorded with its report type in the order made.
            Assert.Equal(new[] { "Commission", "Accounts" }, Col(DataAccess.GetDataTable("SELECT Report_Type FROM T_ReportExports WHERE Exported_By='admin1' AND Start_Date=@march ORDER BY Export_ID", new { march }), "Report_Type"));

            // A sales person with commission 0 and no percentage; building its commission report
            // is expected to log an ERROR naming the method rather than throw.
            int noRateID = admin.CreateSalesPerson(0, "Nia Seller", "Nia", "Seller", "nia@example.test", "555", DateTime.Today, "", 0, null, null, "USPDhub");
            new UtilitiesBLL().CreateCommissionReportForUser(userID, Order(userID, profileID, march, 12, salesPersonID: noRateID));
            Assert.Equal("CreateCommissionReportForUser", DataAccess.ExecuteScalar("SELECT Method_Name FROM T_ErrorLog WHERE Error_Type='ERROR' ORDER BY ErrorLog_ID DESC LIMIT 1"));
        }
    }
}
