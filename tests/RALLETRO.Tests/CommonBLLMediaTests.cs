/*
 * Tests CommonBLL's image records, image rotation, bulletin headers, invoice and print PDFs,
 * survey previews, logo copying and app thumbnails. The constructor begins a request and keeps the
 * mapped application root so that files the code writes can be found on disk. NewSite makes a
 * profile with a full address and, unless a vertical is named, a vertical of its own with a root
 * path and a support mail. Templates and source files are written under the root before the code
 * reads them, and PDFs are read back as Latin-1 text so their text operators can be matched.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Web;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class CommonBLLMediaTests
    {
        private readonly CommonBLL common = new CommonBLL();
        private readonly string root;

        public CommonBLLMediaTests()
        {
            AspNetHost.BeginRequest();
            // AspNetHost's worker request maps "~" onto the test base directory, so this is where
            // site files are written.
            root = HttpContext.Current.Server.MapPath("~");
        }

        /// <summary>
        /// A profile of its own vertical, whose site root is http://localhost/{domain}
        /// </summary>
        private static (int UserID, int ProfileID, string Vertical, string Domain) NewSite(string vertical = null)
        {
            // A domain of eight hex characters plus ".test" is made only when no vertical is
            // named, and the vertical then becomes "V" plus those eight characters. With a named
            // vertical, the domain stays null and no vertical rows are inserted.
            var (userID, profileID) = DatabaseFixture.NewProfile("Springfield PD");
            string domain = vertical == null ? Guid.NewGuid().ToString("N").Substring(0, 8) + ".test" : null;
            vertical = vertical ?? "V" + domain.Substring(0, 8);
            if (domain != null)
                DataAccess.ExecuteNonQuery("INSERT INTO T_Verticals (Vertical_Name, Domain_Name) VALUES (@vertical, @domain);"
                    + " INSERT INTO T_VerticalConfigs (Vertical_ID, Config_Type, Name, Value) VALUES (LAST_INSERT_ID(), 'Paths', 'RootPath', CONCAT('http://localhost/', @domain)),"
                    + " (LAST_INSERT_ID(), 'EmailAccounts', 'EmailSupport', CONCAT('support@', @domain))", new { vertical, domain });
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Vertical=@vertical, Profile_County='United States', Profile_StreetAddress1='100 Main St', Profile_City='Springfield',"
                + " Profile_State='IL', Profile_Zipcode='62701' WHERE Profile_ID=@profileID", new { vertical, profileID });
            return (userID, profileID, vertical, domain);
        }

        [Fact]
        public void DashboardAndCallModuleImagesAreAddedFoundAndListed()
        {
            // The USPDhub vertical is used because the system images below are requested for that
            // domain.
            var (userID, profileID, _, _) = NewSite("USPDhub");
            common.AddProfileAccessTypes("Upgraded to Premium", "Upgrade", userID, profileID, userID);
            Assert.Equal("Upgraded to Premium", common.GetProfileAccessTypes(profileID, "Upgrade").Rows[0]["Message"]);
            Assert.Empty(common.GetProfileAccessTypes(profileID, "Downgrade").Rows);

            common.InsertUserProfileImage(profileID, userID, userID, "Upload/station.jpg", "station.jpg", "800x600");
            common.InsertUserProfileImage(profileID, userID, userID, "Upload/chief.jpg", "chief.jpg", "300x400");
            Assert.True(common.CheckUserProfileImage(profileID, "chief.jpg"));
            Assert.False(common.CheckUserProfileImage(profileID, "mayor.jpg"));
            // The second argument filters by the image name's start, so "stat" matches only the
            // station image. An empty string lists both.
            Assert.Equal("800x600", common.GetUserProfileImages(profileID, "stat").Rows.Cast<DataRow>().Single()["Image_Dimension"]);
            Assert.Equal(2, common.GetUserProfileImages(profileID, "").Rows.Count);

            Assert.Equal("ambulance.png", common.GetSystemImages("PublicCallAddOns", "uspdhub.com").Rows.Cast<DataRow>().Single()["Image_Name"]);
            // The module ID is offset from the profile ID so each test's call module is distinct.
            // The default images bring in the ambulance, and the uploaded hydrant is expected
            // first.
            common.AddCallModuleDefaultImages(900 + profileID, profileID, userID, userID, "PublicCallAddOns");
            common.InsertCallModuleProfileImage(900 + profileID, profileID, userID, userID, "Upload/hydrant.png", "hydrant.png", "64x64");
            Assert.Equal(new[] { "hydrant.png", "ambulance.png" }, common.GetCallModuleProfileImages(900 + profileID, "").Rows.Cast<DataRow>().Select(r => (string)r["Image_Name"]));
            Assert.True(common.CheckCallModuleProfileImage(900 + profileID, "ambulance.png"));
            // Call module images are not among the profile's own images.
            Assert.False(common.CheckUserProfileImage(profileID, "ambulance.png"));
        }

        [Fact]
        public void DeletedImagesAreNoLongerListed()
        {
            var (userID, profileID, _, _) = NewSite();
            common.InsertUserProfileImage(profileID, userID, userID, "Upload/station.jpg", "station.jpg", "800x600");
            common.InsertCallModuleProfileImage(700 + profileID, profileID, userID, userID, "Upload/hydrant.png", "hydrant.png", "64x64");
            // The delete is done through the Image_ID read back from the listing, since the insert
            // returns no ID.
            common.DeleteUserProfileImage(Convert.ToInt32(common.GetUserProfileImages(profileID, "").Rows[0]["Image_ID"]), userID);
            common.DeleteCallModuleProfileImage(Convert.ToInt32(common.GetCallModuleProfileImages(700 + profileID, "").Rows[0]["Image_ID"]), userID);
            Assert.Empty(common.GetUserProfileImages(profileID, "").Rows);
            Assert.Empty(common.GetCallModuleProfileImages(700 + profileID, "").Rows);
            Assert.False(common.CheckUserProfileImage(profileID, "station.jpg"));
            Assert.False(common.CheckCallModuleProfileImage(700 + profileID, "hydrant.png"));
        }

        [Fact]
        public void ImageTurnedByItsOrientationIsSaved()
        {
            string saved = Path.Combine(root, "flip-" + Guid.NewGuid().ToString("N") + ".jpg");
            var stream = new MemoryStream();
            // A 40×20 bitmap is saved as JPEG and reloaded, so it has a property list that can
            // take the EXIF item.
            new Bitmap(40, 20).Save(stream, ImageFormat.Jpeg);
            var bitmap = Image.FromStream(stream);
            // PropertyItem has no public constructor, so an uninitialised instance is made and
            // filled in. Tag 274 is EXIF Orientation and type 3 is SHORT; value 6 means the image
            // must be turned 90 degrees clockwise, which turns 40×20 into 20×40.
            var orientation = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
            (orientation.Id, orientation.Type, orientation.Len, orientation.Value) = (274, 3, 2, new byte[] { 6, 0 });
            bitmap.SetPropertyItem(orientation);
            common.SaveFlipImage(bitmap, saved, false);
            using (var image = Image.FromFile(saved))
                Assert.Equal(new Size(20, 40), image.Size);

            string copy = saved.Replace(".jpg", "-copy.jpg");
            // Running the by-path rotation over the already turned file is expected to keep it
            // 20×40.
            common.GetImageRotateFlipByPath(saved, copy, true);
            using (var image = Image.FromFile(copy))
                Assert.Equal(new Size(20, 40), image.Size);
        }

        [Fact]
        public void BulletinHeadersCarryTheProfilesLogoNameAndAddressAsItsAppSettingsSay()
        {
            var (userID, profileID, _, domain) = NewSite();
            var business = new BusinessBLL();
            // The logo is named after the profile ID.
            business.UpdateBusinessProfileLogo(profileID + ".png", profileID, userID, userID);
            // The app settings turn on the business name, logo, every address part and the
            // emergency number, which the headers then show.
            DataAccess.ExecuteNonQuery("INSERT INTO T_MobileAppSettings (User_ID, M_SettingValue) VALUES (@userID, @xml)", new { userID,
                xml = "<SubTools><Tools BName='True' Logo='True' Address='True' City='True' State='True' ZipCode='True' IsEmergencyNumber='True' EmergencyNumber='Dial 911' /></SubTools>" });
            // The three header templates share one text containing a newline. The expected headers
            // have no newline, so it is removed.
            foreach (string name in new[] { "CommonHeader", "BulletinFlyerHeader", "CommonHeaderPDFPrint" })
                AspNetHost.WriteSiteFile("BulletinPreview/" + name + ".txt", "<div>#HeaderLogo#</div>\n<h1>#BusinessProfileName#</h1><p>#AgencyAddress#</p><b>#EmergencyNumber#</b>#AdditionalLogo#");
            AspNetHost.WriteSiteFile("BulletinPreview/LogoHeaderText.txt", "<td>#Logo#</td><td>#ProfileName#</td><td>#ProfileAddress#</td>");
            // The thumbnail is written at the path the logo link points to.
            AspNetHost.WriteSiteFile("Upload/Logos/" + profileID + "/" + profileID + "_thumb.png", "logo");
            HttpContext.Current.Session["profilename"] = "Springfield PD";

            // The logo link runs from the vertical's root path to the thumbnail, followed by a
            // Guid query value that the pattern matches with [^'].
            string logo = "<img src='http://localhost/" + domain + "/Upload/Logos/" + profileID + "/" + profileID + "_thumb.png?Guid=";
            const string address = "100 Main St<br/>Springfield, IL 62701";
            foreach (string header in new[] { common.GetHeaderForBulletins(userID, profileID), common.GetHeaderForBulletinFlyer(userID, profileID), common.GetHeaderForBulletinPDFPrint(userID, profileID, false) })
                Assert.Matches("^<div>" + Regex.Escape(logo) + "[^']+' border='0' /></div><h1>Springfield PD</h1><p>" + address + "</p><b>Dial 911</b>", header);
            Assert.Contains("<span style=\"text-align: center;\">" + address + "</span>", common.GetBulletinFormHeader(userID, profileID));
            string logoHeader = common.GetLogoHeaderText(userID, profileID, "http://localhost/" + domain);
            Assert.StartsWith("<td><img src='http://localhost/" + domain + "/Upload/Logos/", logoHeader);
            Assert.Contains("</td><td>Springfield PD</td><td><span", logoHeader);

            // After this setting change, the header with the last flag true is expected to show
            // the logo at 50% width, with the name, address and emergency number left empty.
            business.UpdateShortorLongLogo(userID, false);
            Assert.Matches("^<div>" + Regex.Escape(logo) + "[^']+' border='0' width='50%' /></div><h1></h1><p></p><b></b>$", common.GetHeaderForBulletins(userID, profileID, true));
            Assert.StartsWith("<span style=\"text-align: center;\"></span>", common.GetBulletinFormHeader(userID, profileID));
        }

        [Fact]
        public void InvoicesOfAProfileAndOfAnOrderAreWrittenAsPdf()
        {
            var (userID, profileID, vertical, domain) = NewSite();
            // One order is inserted with two detail rows: the subscription with a 100 discount
            // under a code, and a 50 add-on.
            int orderID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Orders (User_ID, Profile_ID, PurchaseOrder_No, SubscriptionType_ID, Subscription_Package, Subscription_EndDate, Total_Amount,"
                + " Discount_Amount, OneTimeSetup_Fee, Billable_Amount, PaidAmount, Billing_FirstName, Billing_LastName, Billing_Address1, Billing_City, Billing_State, Billing_Zipcode, Billing_Country)"
                + " VALUES (@userID, @profileID, 'PO-77', 101, 'Premium Yearly', '2027-01-01', 1200, 100, 50, 1100, 0, 'Pat', 'Lee', '9 Elm St', 'Springfield', 'IL', '62701', 'USA');"
                + " INSERT INTO T_OrderDetails (Order_ID, Email_Description, Total_Amount, Discount_Code, Discount_Amount, OrderBillable_Amt)"
                + " VALUES (LAST_INSERT_ID(), 'Premium Yearly', 1200, 'SPRING10', 100, 1100), (LAST_INSERT_ID(), 'SMS bundle', 50, NULL, 0, 50); SELECT MAX(Order_ID) FROM T_Orders;", new { userID, profileID }));

            // The expected file name is the domain plus "_Invoice_101.pdf", and 101 is the
            // inserted SubscriptionType_ID. The file is deleted first so that reading it proves a
            // new write.
            string pdf = Path.Combine(root, "Upload", "Invoices", domain + "_Invoice_101.pdf");
            File.Delete(pdf);
            common.GenerateInvoice(profileID, vertical, domain);
            string text = PdfText(pdf);
            // The subscription line is expected to read today's date twice, followed by the
            // period's start and end.
            Assert.Contains("(Subscription for Premium Yearly " + DateTime.Today.ToShortDateString() + " " + DateTime.Today.ToShortDateString() + " - " + new DateTime(2026, 12, 31).ToShortDateString(), text);
            Assert.Contains("(Purchase Order No: PO-77) Tj", text);
            Assert.Contains("support@" + domain, text);

            AspNetHost.WriteSiteFile("BulletinPreview/InoviceFormat.txt", "<p>#BillingAddress#</p><p>Invoice #InvoiceNumber# PO #PONumber#</p>\n<table>#OrderDetailsRows#</table><p>Total #TotalBill# Balance #BalanceBill# #DueDateTitle#</p>");
            File.Delete(pdf);
            common.CreateInvoiceReport(orderID, vertical, domain);
            text = PdfText(pdf);
            // Each text line is a "(text) Tj" operator separated by T*. Parentheses inside the
            // text are escaped with a backslash, as in the discount amount.
            Assert.Contains("(Pat Lee) Tj T*\n(9 Elm St) Tj T*\n(Springfield, IL 62701 USA) Tj", text);
            Assert.Contains("(SPRING10 discount \\(100.00\\)) Tj T*\n(SMS bundle 50.00) Tj", text);
            // The total is 1100 + 50 = 1150, the sum of the two billable amounts. The balance
            // equals the total because PaidAmount is 0.
            Assert.Contains("(Total 1150.00 Balance 1150.00 Due Date) Tj", text);
        }

        [Fact]
        public void PrintedPageIsWrittenAsPdfToThePathGiven()
        {
            // The path has no extension. An empty return means success, and the PDF is written at
            // the path plus ".pdf".
            string path = Path.Combine(root, "print-" + Guid.NewGuid().ToString("N"));
            Assert.Equal("", common.HtmlToPDF_Print("<h1>Invoice 42</h1><p>Total due: $99.00</p>", "Invoice42", path, false));
            string text = PdfText(path + ".pdf");
            // The file must begin with the PDF 1.4 header and end with the %%EOF trailer and a
            // newline.
            Assert.Matches("^%PDF-1.4\n(.|\n)*%%EOF\n$", text);
            Assert.Contains("(Invoice 42) Tj T*\n(Total due: $99.00) Tj", text);
        }

        private static string PdfText(string path)
        {
            // Code page 28591 is ISO-8859-1, which maps every byte to one character, so binary PDF
            // content survives as text for matching.
            return System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(path));
        }

        [Fact]
        public void SurveyPreviewListsQuestionsWithTheirOptionsInOrder()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // The order-2 question is inserted first and its ID kept in @q. LAST_INSERT_ID() in
            // the options insert refers to the later, order-1 question. The preview is expected to
            // number questions and options by Order_No, so the later question becomes Q1.
            int surveyID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Surveys (Profile_ID, User_ID, Survey_Name) VALUES (@profileID, @userID, 'Safety'); SET @s=LAST_INSERT_ID();"
                + " INSERT INTO T_SurveyQuestions (Survey_ID, Text, Order_No) VALUES (@s, 'Was the officer helpful?', 2); SET @q=LAST_INSERT_ID();"
                + " INSERT INTO T_SurveyQuestions (Survey_ID, Text, Order_No) VALUES (@s, 'How safe do you feel?', 1);"
                + " INSERT INTO T_SurveyQuestionOptions (Question_ID, Answer_Option, Order_No) VALUES (LAST_INSERT_ID(), 'Safe', 1), (LAST_INSERT_ID(), 'Unsafe', 2), (@q, 'Yes', 1); SELECT @s;", new { userID, profileID }));
            Assert.Contains("<tr><td><b>Q1:</b> How safe do you feel?</td></tr><tr><td style='padding-left:30px;'><b>1:</b> Safe</td></tr><tr><td style='padding-left:30px;'><b>2:</b> Unsafe</td></tr></table>"
                + "<table><tr><td><b>Q2:</b> Was the officer helpful?</td></tr><tr><td style='padding-left:30px;'><b>1:</b> Yes</td></tr></table>", common.BuildSurveyPreview(surveyID));
        }

        [Fact]
        public void LogosAreCopiedAndAppThumbnailsMade()
        {
            var (userID, profileID, _, _) = NewSite();
            AspNetHost.WriteSiteFile("Upload/Inquires/31/31_thumb.png", "inquiry logo");
            // The source is the inquiry thumbnail written above. The copied logo takes the
            // profile's own name.
            string logo = common.CopyLogo(profileID, "31.png", 31);
            Assert.Equal(profileID + ".png", logo);

            var business = new BusinessBLL();
            business.UpdateBusinessProfileLogo(logo, profileID, userID, userID);
            business.UpdateShortorLongLogo(userID, false);
            var (subUserID, subProfileID) = DatabaseFixture.NewProfile("Springfield PD East");
            string subLogo = Path.Combine(root, "Upload", "Logos", subProfileID.ToString(), subProfileID + "_thumb.png");
            // The sub-profile's thumbnail is deleted first, so the assertions prove that the
            // parent's logo was copied.
            File.Delete(subLogo);
            common.ParentLogoCopyToSubApp(profileID, subProfileID, subUserID);
            DataRow sub = business.GetProfileDetailsByProfileID(subProfileID).Rows[0];
            // The sub-profile gets a logo named after its own ID, keeps the parent's long-logo
            // setting, and its thumbnail holds the inquiry file's text.
            Assert.Equal((subProfileID + ".png", false), ((string)sub["Profile_logo_path"], (bool)sub["IsShortLogo"]));
            Assert.Equal("inquiry logo", File.ReadAllText(subLogo));

            string upload = HttpContext.Current.Server.MapPath("~/upload");
            Directory.CreateDirectory(upload + "/items/" + profileID);
            new Bitmap(400, 300).Save(upload + "/items/" + profileID + "/photo.jpg", ImageFormat.Jpeg);
            // The relative image is skipped. The absolute one is matched to the saved photo even
            // though "Items" and "Photo.jpg" differ in case from the path on disk.
            common.GenarateThumbnailForApp(55, profileID, "AddOns", "<p><img src='images/located.png' /><img src='http://localhost/x/Upload/Items/" + profileID + "/Photo.jpg' /></p>");
            using (var thumb = Image.FromFile(upload + "/AppThumbs/AddOns/" + profileID + "/55.jpg"))
                Assert.Equal(new Size(120, 90), thumb.Size);

            AspNetHost.WriteSiteFile("BulletinPreview/CallIndexPreview.txt", "<div class='call'>\n#Items#</div>");
            // The newline of the call preview template is removed. With no QR preview template
            // written, the QR preview is expected to come back empty.
            Assert.Equal("<div class='call'>#Items#</div>", common.GetCallPreviewText());
            Assert.Equal("", common.GetQRCodePreviewText());
        }
    }
}
