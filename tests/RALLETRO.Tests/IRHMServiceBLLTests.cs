/*
 * Exercises IRHMServiceBLL, which answers with XML strings or DataTables. Each fact seeds rows
 * through raw SQL, DataAccess or other BLL classes, then parses the XML with LINQ to XML to
 * compare attributes. Attr pulls one attribute from every child of the root in document order, and
 * Insert returns the new row's ID. As in the other classes of the Database collection, facts
 * create their own users and profiles, so rows from other facts don't disturb the results.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class IRHMServiceBLLTests
    {
        private readonly IRHMServiceBLL bll = new IRHMServiceBLL();

        /// <summary>
        /// The explicit string cast yields null for a child without that attribute, so a missing
        /// attribute shows up as a null entry instead of an exception.
        /// </summary>
        private static string[] Attr(string xml, string name) => XElement.Parse(xml).Elements().Select(e => (string)e.Attribute(name)).ToArray();

        /// <summary>
        /// The SELECT is appended after a semicolon, so the returned ID is that of the last INSERT
        /// in sql.
        /// </summary>
        private static int Insert(string sql, object values) => Convert.ToInt32(DataAccess.ExecuteScalar(sql + "; SELECT LAST_INSERT_ID();", values));

        [Fact]
        public void DirectorySearchFiltersByKeywordCategoryAndDistance()
        {
            var agency = new AgencyBLL();
            // Each place is a new training user with its own coordinates. The lambda returns the
            // user ID as a string, the form in which the UID attributes are compared.
            Func<string, double, double, string> place = (name, lat, lng) => $"{agency.InsertTrainingUserDetails(name, "Sam", Guid.NewGuid().ToString("N") + "@example.test", "secret", "1 Main St", "Fairbanks", "AK", "99701", "5550100", lat, lng, "Directory")}";
            // The first two sit beside the search point. The third is several degrees of latitude
            // south, outside a radius of 25 but inside 500.
            string near = place("Metro Pizza", 64.84, -147.72), bank = place("Metro Bank", 64.85, -147.70), far = place("Lakeside Pizza", 61.22, -149.90);
            int food = Insert("INSERT INTO T_Industries (Industry_name) VALUES ('Food & Drink')", null);
            // Only the two pizza places get the food category and the PIZZA code, so the bank has
            // no category.
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Industry_ID=@food, BCode='PIZZA' WHERE User_ID IN (@near, @far)", new { food, near, far });

            Assert.Contains(XElement.Parse(bll.GetAllCategories()).Elements("Cat"), c => (string)c.Attribute("ID") == $"{food}" && (string)c.Attribute("Name") == "Food & Drink");
            // Keyword Pizza within 25 leaves out the bank by name and the far place by distance.
            // Category "0" applies no category filter.
            Assert.Equal(new[] { near }, Attr(bll.GetSearchResult("Pizza", "0", "64.84", "-147.72", "25"), "UID"));
            Assert.Equal(new[] { near, bank }, Attr(bll.GetSearchResult("", "0", "64.84", "-147.72", "25"), "UID"));
            // An empty category string applies none either. With radius 500, the keyword alone
            // leaves out the far place.
            Assert.Equal(new[] { near, bank }, Attr(bll.GetSearchResult("Metro", "", "64.84", "-147.72", "500"), "UID"));
            // Filtering by category keeps both pizza places, near and far, and drops the bank.
            Assert.Equal(new[] { near, far }, Attr(bll.GetSearchResult("", $"{food}", "64.84", "-147.72", "500"), "UID"));
            Assert.Equal(new[] { near, bank }, Attr(bll.MapViewDirection("64.84", "-147.72", "25"), "UID"));
            // The business-code lookup is bounded by the same radius: 25 keeps only the near
            // place, and 500 adds the far one.
            Assert.Equal(new[] { near }, Attr(bll.GetProfileDetailsByBCode("PIZZA", 0, "1", "64.84", "-147.72", "25"), "UID"));
            Assert.Equal(new[] { near, far }, Attr(bll.GetProfileDetailsByBCode("PIZZA", 0, "1", "64.84", "-147.72", "500"), "UID"));
        }

        [Fact]
        public void ProfileTabsPhotosAndLinksComeFromTheProfile()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile("Metro PD");
            // The "12" argument appears as NoOfEmps in the tools XML below.
            new ezSmartSiteWizard().InsertBusinessDescription(profileID, "<p>Welcome</p>", "12", "1999", "", "", "<p>About us</p>", "");
            new CommonBLL().InsertUserCustomModules(profileID, userID, userID, 0, "AppIcons/about.png", "Who We Are", true, DateTime.Now, DateTime.Now, DateTime.Now.AddYears(1), "", false, "AboutUs", "Free");
            // Year_Established=1 and PrimaryImage_Flag=1 switch on IsYearEst and IsHomeImage.
            // Among the tab switches in the settings XML, only AboutUs, Photos, IsWebLinks and
            // Social are True, which matches the tabs expected below besides HomeTab. The doubled
            // apostrophes put quotes into the address fields, and the photo with Photo_Prime_Flag
            // 1 is the one expected as the home image.
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Package_Number=5, Year_Established=1, PrimaryImage_Flag=1, Facebook_Link='https://fb.test/metro', Profile_StreetAddress1='1 O''Hare Way', Profile_City='Coeur d''Alene' WHERE Profile_ID=@profileID;"
                + " INSERT INTO T_MobileAppSettings (User_ID, M_SettingValue) VALUES (@userID, \"<SubTools><Tools BName='True' Logo='True' Address='True' City='True' State='True' Country='True' ZipCode='True'"
                + " PhoneNumber='True' AboutUs='True' Updates='False' Social='True' Coupons='False' Photos='True' Events='False' IsBulletins='False' IsContatUs='False' IsPhotoCapture='False' IsWebLinks='True' IsGeoLocation='False' /></SubTools>\");"
                + " INSERT INTO T_ProfilePhotos (Profile_ID, Photo_Num, Image_OrderNo, Photo_image_path, Photo_Desc, Photo_Prime_Flag) VALUES (@profileID, 1, 1, 'front.jpg', 'Front desk', 0), (@profileID, 2, 2, 'team.jpg', 'Our team', 1);"
                + " INSERT INTO T_WebLinks (Profile_ID, Link_Title, Link_Url) VALUES (@profileID, 'City Hall', 'https://city.test/?a=1&b=2')", new { userID, profileID });

            Assert.Equal("<p>Welcome</p>", bll.HomeTabDetails($"{profileID}"));
            Assert.Equal("<p>About us</p>", bll.GetAboutUsDetails($"{profileID}"));
            // The "32" shows up in the icon path below, both as the folder and as the file name
            // suffix.
            XElement tools = XElement.Parse(bll.GetSelectedTools($"{profileID}", "32"));
            Assert.Equal(new[] { "True", "True", "12", $"http://localhost/ralletro/Upload/Photos/{profileID}/team.jpg" },
                new[] { "IsHomeImage", "IsYearEst", "NoOfEmps", "HomeImage" }.Select(a => (string)tools.Element("Tools").Attribute(a)));
            // Apostrophes in the street and city come back as spaces.
            Assert.Equal(("1 O Hare Way", "Coeur d Alene"), ((string)tools.Element("Tools").Attribute("P_Address"), (string)tools.Element("Tools").Attribute("P_City")));
            Assert.Equal(new[] { "HomeTab", "AboutUsTab", "MediaTab", "WebLinksTab", "SocialTab" }, tools.Elements("Tab").Select(t => (string)t.Attribute("ID")));
            XElement about = tools.Elements("Tab").Single(t => (string)t.Attribute("ID") == "AboutUsTab");
            // The tab name comes from the custom module title. Its icon path is derived from
            // AppIcons/about.png by adding _n_32 to the base name under the 32 folder.
            Assert.Equal(("Who We Are", "http://localhost/ralletro/Upload/ProfileTabIcons/32/about_n_32.png"), ((string)about.Attribute("Name"), (string)about.Attribute("Icon")));

            // Captions come back with the prime photo first, although its Image_OrderNo is higher.
            Assert.Equal(new[] { "Our team", "Front desk" }, Attr(bll.GetAllPhotosByProfileID($"{profileID}"), "Caption"));
            Assert.Equal("https://fb.test/metro", (string)XElement.Parse(bll.GetSocilMedialinks($"{profileID}")).Element("Links").Attribute("FBProfileURL"));
            // The ampersand in the stored URL survives the round trip: the XML must carry it
            // escaped for XElement.Parse to accept it, and parsing restores it.
            Assert.Equal(new[] { "https://city.test/?a=1&b=2" }, Attr(bll.GetWebLinks($"{profileID}"), "URL"));
        }

        [Fact]
        public void FeedsListOnlyLiveUpdatesEventsOfTheMonthAndActiveBulletins()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var ids = new { userID, profileID };
            // Of the three updates, only the first is published and unexpired: the Draft is
            // unpublished and Old has long expired. Among the events, Parade falls in the
            // reference month, Drive starts before it and ends inside it, Fair lies in the
            // following month and Hidden is unpublished. Of the bulletins, only Safety tips is
            // published and not archived.
            DataAccess.ExecuteNonQuery("INSERT INTO T_BusinessUpdates (Profile_ID, User_ID, UpdateTitle, UpdatedText, IsPublished, Expiry_Date) VALUES"
                + " (@profileID, @userID, 'Road works', '<p>Main St closed</p>', 1, NULL), (@profileID, @userID, 'Draft', 'x', 0, NULL), (@profileID, @userID, 'Old', 'y', 1, '2000-01-01');"
                + " INSERT INTO T_Events (Profile_ID, User_ID, EventTitle, EventDesc, EventStartDate, EventEndDate, IsPublished) VALUES (@profileID, @userID, 'Parade', '<p>Floats</p>', '2024-05-10 10:00', '2024-05-10 12:00', 1),"
                + " (@profileID, @userID, 'Fair', 'f', '2024-06-02', NULL, 1), (@profileID, @userID, 'Drive', 'd', '2024-04-28', '2024-05-02', 1), (@profileID, @userID, 'Hidden', 'h', '2024-05-11', NULL, 0);"
                + " INSERT INTO T_Bulletins (Profile_ID, User_ID, Bulletin_Title, IsPublished, IsCall, IsArchive) VALUES (@profileID, @userID, 'Safety tips', 1, 1, 0), (@profileID, @userID, 'Archived', 1, 0, 1), (@profileID, @userID, 'Draft', 0, 0, 0)", ids);

            string updates = bll.GetAllUpdates($"{profileID}");
            // The list strips the HTML tags from the description, while the detail call below
            // returns the stored HTML.
            Assert.Equal(new[] { "Road works|Main St closed" }, Attr(updates, "Title").Zip(Attr(updates, "Description"), (t, d) => t + "|" + d));
            Assert.Equal("<p>Main St closed</p>", bll.GetUpdateDetaisByID(Attr(updates, "ID")[0]));
            // The second argument is a reference day. Drive, which started before its month and
            // ends inside it, is listed ahead of Parade, and the events outside the month or
            // unpublished are left out.
            string events = bll.GetAllEvents($"{profileID}", "2024-05-15");
            Assert.Equal(new[] { "Drive", "Parade" }, Attr(events, "Title"));
            // Index 1 is Parade in that order.
            Assert.Equal("<p>Floats</p>", bll.GetEventDetailsByID(Attr(events, "ID")[1]));
            string bulletins = bll.GetActiveBulletinsByProfileID(profileID);
            // IsCall=1 on the bulletin comes out as IsAlternatePhone True.
            Assert.Equal(new[] { "Safety tips|True" }, Attr(bulletins, "Title").Zip(Attr(bulletins, "IsAlternatePhone"), (t, c) => t + "|" + c));
        }

        [Fact]
        public void BulletinHtmlIsWrappedInTheMobileHeader()
        {
            // A request context is started first so the template write and the BLL can resolve
            // paths relative to the site.
            AspNetHost.BeginRequest();
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int bulletinID = Insert("INSERT INTO T_Bulletins (Profile_ID, User_ID, Bulletin_Title, Bulletin_HTML, IsPublished) VALUES (@profileID, @userID, 'Tips', '<p style=\"margin-left:20px;\">Lock up</p>', 1)", new { userID, profileID });
            // The #BuildHtmlForForm# placeholder in the header template is replaced by the
            // bulletin HTML, and its 20px left margin comes back as 0px.
            AspNetHost.WriteSiteFile("BulletinPreview/CommonHeaderM.txt", "<html><body>#BuildHtmlForForm#</body></html>");
            Assert.Equal("<html><body><p style=\"margin-left:0px;\">Lock up</p></body></html>", bll.GetBulletinHtmlStringByID(bulletinID));
        }

        [Fact]
        public void ContactMessagesAreStoredAndADeletedDeviceIsNoLongerNotified()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            // As the expected row shows, the alert is stored with the sender's name, phone, e-mail
            // and text joined by | into Message.
            bll.SendEmail("office@example.test", "Noise", "Loud party", "Sam", "5550101", "sam@example.test", $"{profileID}", $"{userID}", "iOS", "party.jpg", 64.84, -147.72, "1 Main St");
            var message = new BusinessBLL().GetMobileAppAlerts(false, userID, null, 0).Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(new object[] { "Noise", "Sam|5550101|sam@example.test|Loud party", "iOS", "party.jpg", 64.84, profileID },
                new[] { "Subject", "Message", "Source_Type", "Photo_Name", "Latitude", "Profile_ID" }.Select(c => message[c]));

            string first = bll.InsertAppDeviceDetails("dev-a", profileID, "iOS", "Metro", "1 Main St");
            bll.InsertAppDeviceDetails("dev-b", profileID, "Android", "Metro", "1 Main St");
            // Registering the same device ID again returns the first ID and changes its type
            // rather than adding a row, so only two devices are listed.
            Assert.Equal(first, bll.InsertAppDeviceDetails("dev-a", profileID, "iPad", "Metro", "1 Main St"));
            var devices = bll.GetDevicesforNotifications(profileID);
            Assert.Equal(new[] { "dev-a:iPad", "dev-b:Android" }, devices.Rows.Cast<System.Data.DataRow>().Select(r => r["Device_ID"] + ":" + r["Device_Type"]));

            // Deletion returns "1" when a row was removed and "0" on a repeat. After that, only
            // the other device is listed for notifications.
            Assert.Equal("1", bll.DeleteAppDeviceDetails("dev-a", profileID));
            Assert.Equal("0", bll.DeleteAppDeviceDetails("dev-a", profileID));
            Assert.Equal(new object[] { "dev-b" }, bll.GetDevicesforNotifications(profileID).Rows.Cast<System.Data.DataRow>().Select(r => r["Device_ID"]));

            // The stored message equals the text given to PushNotifications. The row is read back
            // with Message, Sent_Devices and Device_IDs joined by colons.
            bll.AddPushNotifications(bll.PushNotifications("Road closed"), profileID, userID, 1, 1, "dev-b", 1);
            Assert.Equal("Road closed:1:dev-b", DataAccess.ExecuteScalar("SELECT CONCAT_WS(':', Message, Sent_Devices, Device_IDs) FROM T_PushNotifications WHERE Profile_ID=@profileID", new { profileID }));
        }
    }
}
