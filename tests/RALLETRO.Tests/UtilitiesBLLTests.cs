/*
 * Exercises UtilitiesBLL end to end against the shared test database and a local SMTP listener,
 * checking what each call sends or stores. The mail tests send through the BLL, then find the
 * captured message by a subject made unique with a Guid, and read its envelope, login and raw
 * data. The lookup, settings and commission tests seed rows with DataAccess, call the BLL, and
 * read the results back from DataTables or with direct SQL. Commission tests build a full sale
 * with the OrderSoldBy and Commission helpers.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    /// <summary>
    /// xUnit runs classes in one collection one after another, so tests that share database rows
    /// and the SMTP listener never overlap.
    /// </summary>
    [Collection("Database")]
    public class UtilitiesBLLTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own UtilitiesBLL.
        /// </summary>
        private readonly UtilitiesBLL utilities = new UtilitiesBLL();

        /// <summary>
        /// The message that reached the local SMTP server with this subject
        /// </summary>
        private static SmtpListener.Mail SentMail(string subject)
        {
            // Single throws unless exactly one captured message has the subject, which is why
            // every test appends a Guid to its subjects.
            lock (SmtpListener.Received)
                return SmtpListener.Received.Single(m => m.Data.Contains("Subject: " + subject));
        }

        /// <summary>
        /// Runs before every test, because xUnit constructs the class anew for each one.
        /// </summary>
        public UtilitiesBLLTests()
        {
            SmtpListener.Start();
        }

        [Fact]
        public void MailsGoOutWithTheirAddresseesAndAttachment()
        {
            string subject = "Welcome " + Guid.NewGuid().ToString("N");
            Assert.Equal("SUCCESS", utilities.SendTorderoEmail("support@uspdhub.test", "chief@springfield.test, clerk@springfield.test", subject, "<p>Hello</p>", "sales@uspdhub.test", "USPDhub Support", "twovie.com"));
            var mail = SentMail(subject);
            // The comma-separated To list is expected split into two envelope recipients, with the
            // fifth argument appended as the last recipient.
            Assert.Equal(new[] { "chief@springfield.test", "clerk@springfield.test", "sales@uspdhub.test" }, mail.Recipients);
            Assert.Equal("support@uspdhub.test", mail.From);
            // These are the credentials from the SmtpServer app setting, as the DES test at the
            // end also checks.
            Assert.Equal(("ralletro", "smtp-secret"), (mail.Login, mail.Password));

            // Adds SMTP settings for vertical 1, so the campaign send below is expected to use
            // these rows instead of the app-setting credential.
            DataAccess.ExecuteNonQuery("INSERT INTO T_VerticalConfigs (Vertical_ID, Config_Type, Name, Value) VALUES (1, 'SMTPServer', 'SmtpServerName', '127.0.0.1'), (1, 'SMTPServer', 'SmtpServerCr', '52ebc4jrSo7u2NkOH11fNw==')");
            subject = "Campaign " + Guid.NewGuid().ToString("N");
            // An empty fifth argument adds no extra recipient, so the envelope holds only the To
            // address.
            Assert.True(utilities.SendCompaignMail("news@uspdhub.test", "parent@springfield.test", subject, "<p>News</p>", "", "USPDhub", "uspdhub.com"));
            mail = SentMail(subject);
            Assert.Equal(new[] { "parent@springfield.test" }, mail.Recipients);
            Assert.Equal("vertical-secret", mail.Password);

            string attachment = Path.Combine(Path.GetTempPath(), "Invoice_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(attachment, "Invoice 1001");
            subject = "Invoice " + Guid.NewGuid().ToString("N");
            Assert.True(utilities.SendTorderoEmailWithAttachments("billing@uspdhub.test", "chief@springfield.test", subject, "<p>Invoice</p>", "", attachment, "uspdhub.com"));
            mail = SentMail(subject);
            Assert.Contains(Path.GetFileName(attachment), mail.Data);
            // The sender address does not appear among the recipients; the message goes to the
            // addressee plus this second fixed address.
            Assert.Equal(new[] { "chief@springfield.test", "billing@localhost.test" }, mail.Recipients);
        }

        [Fact]
        public void MailToAMalformedAddressIsReportedThroughTheErrorLog()
        {
            string subject = "Broken " + Guid.NewGuid().ToString("N");
            // On failure this method returns the error text instead of "SUCCESS", and the same
            // text is written to T_ErrorLog.
            string result = utilities.SendTorderoEmail("support@uspdhub.test", "not an address", subject, "<p>Hello</p>", "", "USPDhub Support", "uspdhub.com");
            Assert.NotEqual("SUCCESS", result);
            Assert.Equal(result, DataAccess.ExecuteScalar("SELECT Message FROM T_ErrorLog WHERE Method_Name='SendTorderoEmail' ORDER BY ErrorLog_ID DESC LIMIT 1"));
            // The bool-returning senders report failure as false rather than throwing.
            Assert.False(utilities.SendCompaignMail("news@uspdhub.test", "not an address", subject, "", "", "USPDhub", "uspdhub.com"));
            Assert.False(utilities.SendTorderoEmailWithAttachments("billing@uspdhub.test", "chief@springfield.test", subject, "", "", "/no/such/file.pdf", "uspdhub.com"));
            // The failed attachment send leaves the newest T_ErrorLog row under this method name.
            Assert.Equal("SmartConnectRequestEmail()", DataAccess.ExecuteScalar("SELECT Method_Name FROM T_ErrorLog ORDER BY ErrorLog_ID DESC LIMIT 1"));
        }

        [Fact]
        public void PlacesAreLookedUpByStateCityAndZipCode()
        {
            Assert.Equal("California", utilities.GetAllStatesByCountry("United States").Rows[0]["State_Name"]);
            // The seeded states come back ordered by code, and cities by name on the next line.
            Assert.Equal(new[] { "CA", "IL" }, utilities.GetAllShortStatesByCountry("United States").Rows.Cast<DataRow>().Select(r => (string)r["state_code"]));
            Assert.Equal(new[] { "Chicago", "Springfield" }, utilities.GetAllCitiesByState("Illinois", "United States").Rows.Cast<DataRow>().Select(r => (string)r["City"]));
            Assert.Equal(2, utilities.GetAllZipcodesByCities("Springfield").Rows.Count);
            // A known zip gives exactly one row, and an unknown zip gives an empty table, not
            // null.
            Assert.Single(utilities.VaildateUserZipCode("62701").Rows);
            Assert.Empty(utilities.VaildateUserZipCode("00000").Rows);
            Assert.Equal("Illinois", utilities.GetCitySttateForZipCode("60601").Rows[0]["State_Name"]);
            // Rounding to six places makes the comparison independent of the stored column's
            // precision.
            Assert.Equal(39.812148m, Math.Round(Convert.ToDecimal(utilities.Getlatitudeandlongitudebycity("Springfield", "IL").Rows[0]["Latitude"]), 6));
        }

        [Fact]
        public void StateNameMapsTwoLetterCodesAndKeepsFullNames()
        {
            // The lookup ignores case ("il" gives Illinois), an unknown two-letter code gives an
            // empty string, and a longer name is returned unchanged.
            Assert.Equal("Illinois", utilities.StateName("il"));
            Assert.Equal("", utilities.StateName("ZZ"));
            Assert.Equal("New South Wales", utilities.StateName("New South Wales"));
        }

        [Fact]
        public void OptOutsReferralsAndSiteSettingsAreStored()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            utilities.UpdateOptoutstatusbyUserId(userID, true);
            Assert.Equal(true, DataAccess.ExecuteScalar("SELECT Optout_Flag FROM T_Users WHERE User_ID=@userID", new { userID }));

            // Two calls for the same address leave the later flag, so Y then N reads back as N.
            utilities.UnsubscribeGeneralMail("parent@springfield.test", "Y");
            utilities.UnsubscribeGeneralMail("parent@springfield.test", "N");
            Assert.Equal("N", utilities.GetUnsubscribeuserstatus("parent@springfield.test").Rows[0]["OptOut_Flag"]);

            // The return value is the new Refer_ID, which the next line uses to find the row.
            int referID = utilities.AddReferAFriendDetails(userID, "Pat", "Lee", "Sam", "Roe", "sam@springfield.test", "Try it", true, profileID, userID);
            Assert.Equal("sam@springfield.test", DataAccess.ExecuteScalar("SELECT Friend_Email FROM T_ReferAFriend WHERE Refer_ID=@referID", new { referID }));

            DataAccess.ExecuteNonQuery("INSERT INTO T_SiteConfig (Config_Name, Config_Value) VALUES ('SupportPhone', '555-0100')");
            Assert.Equal("555-0100", utilities.GetConfigDetailsbyName("SupportPhone").Rows[0]["Config_Value"]);
        }

        /// <summary>
        /// Builds a sale where the rep is on a 20% plan and reports to a 10% manager whose start
        /// date is the argument. The two order lines are billable at 100 and 50, so 150 in total,
        /// against 180 in Total_Amount.
        /// </summary>
        private static (int UserID, int OrderID, int RepID, int ManagerID) OrderSoldBy(DateTime managerEffective)
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int managerID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesPersons (Name, Percentage, Effected_Date) VALUES ('Manager', 10, @managerEffective); SELECT LAST_INSERT_ID();", new { managerEffective }));
            int commissionID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Commissions (Commission_Name, Percentage) VALUES ('Standard', 20); SELECT LAST_INSERT_ID();"));
            int repID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SalesPersons (Name, Commission_ID, Manager_ID) VALUES ('Rep', @commissionID, @managerID); SELECT LAST_INSERT_ID();", new { commissionID, managerID }));
            int orderID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Orders (User_ID, Profile_ID, SalesPersonID) VALUES (@userID, @profileID, @repID); SELECT LAST_INSERT_ID();", new { userID, profileID, repID }));
            DataAccess.ExecuteNonQuery("INSERT INTO T_OrderDetails (Order_ID, Item_Name, Total_Amount, OrderBillable_Amt) VALUES (@orderID, 'Premium', 120, 100), (@orderID, 'SMS', 60, 50)", new { orderID });
            return (userID, orderID, repID, managerID);
        }

        private static decimal Commission(int orderID, int salesPersonID)
        {
            // IFNULL makes a salesperson with no report rows read as 0 instead of DBNull.
            return Convert.ToDecimal(DataAccess.ExecuteScalar("SELECT IFNULL(SUM(Commission_Amount), 0) FROM T_SalesReports WHERE Order_ID=@orderID AND SalePerson_ID=@salesPersonID", new { orderID, salesPersonID }));
        }

        [Fact]
        public void CommissionIsSplitWithAnActiveManagerOnlyOnceHisDateHasPassed()
        {
            // The manager's date is yesterday. 20% of the 150 billable amount is 30; the manager
            // takes 10% of that, which is 3, and the rep keeps 27.
            var sale = OrderSoldBy(DateTime.Today.AddDays(-1));
            utilities.CreateCommissionReportForUser(sale.UserID, sale.OrderID);
            Assert.Equal(27m, Commission(sale.OrderID, sale.RepID));
            Assert.Equal(3m, Commission(sale.OrderID, sale.ManagerID));

            // A manager whose date is ten days ahead gets nothing, so the rep keeps the whole 30
            // and the manager's sum reads 0.
            var early = OrderSoldBy(DateTime.Today.AddDays(10));
            utilities.CreateCommissionReportForUser(early.UserID, early.OrderID);
            Assert.Equal(30m, Commission(early.OrderID, early.RepID));
            Assert.Equal(0m, Commission(early.OrderID, early.ManagerID));
        }

        [Fact]
        public void TextHelpersAndDesRoundTrip()
        {
            Assert.Equal("555-123-4567", utilities.FormatPhonenumber("5551234567"));
            // A ten-digit number is split 3-3-4 with dashes, while this five-digit input comes
            // back unchanged.
            Assert.Equal("12345", utilities.FormatPhonenumber("12345"));
            // A leading zero still counts as numeric, while any letter makes the check fail.
            Assert.True(utilities.CheckIfNumberic("0123"));
            Assert.False(utilities.CheckIfNumberic("12a"));

            string secret = EncryptDecrypt.DESEncrypt("UserID=42&Type=Bulletin");
            Assert.NotEqual("UserID=42&Type=Bulletin", secret);
            Assert.Equal("UserID=42&Type=Bulletin", EncryptDecrypt.DESDecrypt(secret));
            // The app setting holds the SMTP password in DES form, and it decrypts to the same
            // value the listener saw as the login password.
            Assert.Equal("smtp-secret", EncryptDecrypt.DESDecrypt(System.Configuration.ConfigurationManager.AppSettings["SmtpServer"]));
        }
    }
}
