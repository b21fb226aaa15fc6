/*
 * Business-layer helpers for a multi-vertical web app. Many methods forward straight to static DAL
 * classes. The rest build HTML from text templates under BulletinPreview and
 * EmailContent{vertical}, turn invoices and other HTML into PDFs through a Winnovative conversion
 * server, send mail over SMTP and SMS through Twilio, shorten links with Google's URL shortener,
 * and make thumbnails. Template methods read a file line by line, join the lines, then replace
 * #Token# placeholders with profile rows, mobile-app settings XML and session values. Session
 * state is shared: CreateDomainUrl stores VerticalDomain and RootPath, the header builders fill
 * RootPath lazily through GetConfigSettings, and the notification builders read RootPath and
 * C_USER_ID, so those keys must be set first. Vertical settings come from GetVerticalConfigsByType
 * as name/value rows, and most failures are caught and written by ErrorHandling to a dated text
 * log.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Text.RegularExpressions;
using WELMEVEXDAL;
using System.Xml.Linq;
using System.Web;
using System.Net;
using System.Net.Mail;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Configuration;
using Image = System.Drawing.Image;

namespace RALLETRO
{
    /// <summary>
    /// Holds no state apart from ErrorMessage, so instances are cheap and callers create them
    /// freely, as InsertDefaultCallItems does. Methods that map paths, read the session or write
    /// the response use HttpContext.Current, so they must run inside a web request.
    /// </summary>
    public class CommonBLL
    {
        /// <summary>
        /// Public mutable field per instance, starting as the literal "ERROR"; nothing in this
        /// class changes it.
        /// </summary>
        public string ErrorMessage = "ERROR";

        #region NewsLetters

        /// <summary>
        /// Passes the id, the archive flag, the module name and the acting user unchanged to
        /// CommonDAL; this layer does no validation.
        /// </summary>
        public void ArchiveSelectedNewsletter(int id, bool archiveFlag, string module,int userID)
        {
            CommonDAL.ArchiveSelectedNewsletter(id, archiveFlag, module,userID);
        }
        #endregion

        /// <summary>
        /// Returns the DAL's string unchanged; how detailID and flag are interpreted is left
        /// entirely to CommonDAL.
        /// </summary>
        public string GetScheduledCount(int detailID,int flag)
        {
            return CommonDAL.GetScheduledCount(detailID,flag);
        }

        /// <summary>
        /// The out value is filled only by CommonDAL.RemainingScheduledEmailsCount; this wrapper
        /// neither sets nor adjusts remainingEmailCount.
        /// </summary>
        public void RemainingScheduledEmailsCount(int userID, int profileID, int totalEmails, out int remainingEmailCount)
        {
            CommonDAL.RemainingScheduledEmailsCount(userID, profileID, totalEmails,out remainingEmailCount);
        }
        #region AddressBook
        /// <summary>
        /// Looks up contact groups for one email address within one user's address book and returns
        /// the DAL table as is.
        /// </summary>
        public DataTable GetcontactgroupnameforEmailID(string emailID,int userID)
        {
            return CommonDAL.GetcontactgroupnameforEmailID(emailID, userID);
        }

        /// <summary>
        /// contactID and schID are forwarded unchanged, so whether a contact is inserted or updated
        /// is decided in CommonDAL rather than here.
        /// </summary>
        public void AddandUpdateEmaiContacts(string firstname, string lastname, string email, string address, string phone,
            string description, int userid,int schID,string emailType,int contactID)
        {
            WELMEVEXDAL.CommonDAL.AddandUpdateEmaiContacts(firstname, lastname, email, address, phone, description, userid, schID, emailType, contactID);
        }

        /// <summary>
        /// Returns the DAL table unchanged; callers index its rows themselves.
        /// </summary>
        public DataTable SelectEmailContact(int userID,int contactID)
        {
            return WELMEVEXDAL.CommonDAL.SelectEmailContact(userID,contactID);
        }

        /// <summary>
        /// The int result comes straight from CommonDAL; this layer attaches no meaning to
        /// particular values.
        /// </summary>
        public int DeleteEmailContact(int contactID)
        {
            return WELMEVEXDAL.CommonDAL.DeleteEmailContact(contactID);
        }

        /// <summary>
        /// The flag is forwarded unchanged together with the user id; filtering is done in
        /// CommonDAL.
        /// </summary>
        public DataTable GetEmailContacts(bool flag,int userID)
        {
            return WELMEVEXDAL.CommonDAL.GetEmailContacts(flag,userID);
        }

        #endregion
        /// <summary>
        /// Public and private call alerts use separate DAL queries keyed by profile id.
        /// </summary>
        public DataTable GetPublicCallAlerts(int profileID)
        {
            return CommonDAL.GetPublicCallAlerts(profileID);
        }
        public DataTable GetPrivateCallAlerts(int profileID)
        {
            return CommonDAL.GetPrivateCallAlerts(profileID);
        }
        #region TempPreview

        /// <summary>
        /// All geolocation fields, latitude and longitude included, stay strings and are stored
        /// without parsing or validation.
        /// </summary>
        public void UpdateUserTracking(int schHisID, string emailType, string countryCode, string countryName,
            string cityName,
            string regionCode, string regionName, string zipCode, string latitude, string longitude, string ipAddress,
            string browser)
        {
            WELMEVEXDAL.CommonDAL.UpdateUserTracking(schHisID, emailType, countryCode, countryName, cityName,
                regionCode,
                regionName, zipCode, latitude, longitude, ipAddress, browser);
        }
        #endregion

        #region Zip Codes
        /// <summary>
        /// contentModule is nullable and defaults to false, so a caller can pass null explicitly
        /// and CommonDAL receives it unchanged.
        /// </summary>
        public DataTable GetBulletinCategoriesByVertical(int profileID, bool? contentModule = false)
        {
            return CommonDAL.GetBulletinCategoriesByVertical(profileID, contentModule);
        }
        #endregion


        /// <summary>
        /// Returns the domain row set for a vertical domain straight from CommonDAL.
        /// </summary>
        public DataTable GetDomainDetails(string verticalDomain)
        {
            return CommonDAL.GetDomainDetails(verticalDomain);
        }

        /// <summary>
        /// Config rows for one vertical and type, such as Paths, EmailAccounts, SMTPServer or
        /// VerticalNames. Some callers here read them by position (column 0 name, column 1 value);
        /// GetConfigSettings and the SMTP sender read the Name and Value columns.
        /// </summary>
        public DataTable GetVerticalConfigsByType(string vertical, string type)
        {
            return CommonDAL.GetVerticalConfigsByType(vertical, type);
        }

        #region Custom form
        /// <summary>
        /// Returns the custom form header string for the user as CommonDAL produces it.
        /// </summary>
        public string GetCustomFormHeader(int userID)
        {
            return CommonDAL.GetCustomFormHeader(userID);
        }
        #endregion

        /// <summary>
        /// Maps a vertical value to its domain string; GenerateInvoice and CreateInvoiceReport call
        /// CommonDAL directly for the same value and use it in invoice titles and file names.
        /// </summary>
        public string GetVerticalDomain(string vertical)
        {
            return CommonDAL.GetVerticalDomain(vertical);
        }

        /// <summary>
        /// Resolves a domain name from the user's country through CommonDAL.
        /// </summary>
        public string GetDomainNameByCountry(int userID)
        {
            return CommonDAL.GetDomainNameByCountry(userID);
        }

        /// <summary>
        /// Used by GetConfigSettings after the vertical and country have been read from the
        /// profile, which makes config lookups depend on both.
        /// </summary>
        public string GetDomainNameByCountryVertical(string vertical, string country)
        {
            return CommonDAL.GetDomainNameByCountryVertical(vertical, country);
        }

        #region Shorten Url Dashboard
        /// <summary>
        /// Returns the content items table unchanged for the shorten-URL dashboard.
        /// </summary>
        public DataTable GetContentItems()
        {
            return CommonDAL.GetContentItems();
        }


        /// <summary>
        /// Stores a shortened URL for a record id and type; InsertUpdatePublicCallIndexData calls
        /// the DAL method of the same name directly with type PublicCallAddOns.
        /// </summary>
        public void UpdateShortenURl(int insertedID, string shortenUrl,string type)
        {
            CommonDAL.UpdateShortenURl(insertedID, shortenUrl, type);
        }

        /// <summary>
        /// The conversion to Pacific time is done in CommonDAL using the profile id; nothing is
        /// computed here.
        /// </summary>
        public DateTime GetScheduleDateInPST(int profileID,DateTime dateScheduled)
        {
            return CommonDAL.GetScheduleDateInPST(profileID, dateScheduled);
        }
        #endregion


        #region Sharing Media App
        /// <summary>
        /// Writes through EventCalendarDAL, while the existence check below goes through CommonDAL,
        /// so the two halves of the auto-share flow sit in different DAL classes.
        /// </summary>
        public void InsertUpdateAutoShareDetails(string contentType, int contentID, int send_Status, DateTime send_Date, 
            string media_Type, int userID, int createdUserId,string contentTitle)
        {
            EventCalendarDAL.InsertUpdateAutoShareDetails(contentType, contentID, send_Status, send_Date,
                media_Type, userID, createdUserId, contentTitle);
        }
        /// <summary>
        /// Forwards both the new and the existing sent flag, so CommonDAL can act on the transition
        /// between them.
        /// </summary>
        public void UpdateSentFlag(int contentId, int flag, int existingFlag, string contentType)
        {
            EventCalendarDAL.UpdateSentFlag(contentId, flag, existingFlag, contentType);
        }
        /// <summary>
        /// Checks by content type, id and title; callers can use the returned rows to choose
        /// between insert and update.
        /// </summary>
        public DataTable CheckAutoShareRecordExists(string contentType, int contentId, string contentTitle)
        {
            return CommonDAL.CheckAutoShareRecordExists(contentType, contentId, contentTitle);
        }
        #endregion

        #region Player Video From Home Page
        /// <summary>
        /// Returns the video value for an id as a string straight from CommonDAL.
        /// </summary>
        public string GetPlayerVideoById(int videoId)
        {
            return CommonDAL.GetPlayerVideoById(videoId);
        }
        #endregion

        /// <summary>
        /// Saves the display-order choice for one button of one user module.
        /// </summary>
        public void UpdateDisplayOrderType(int pProfileID,int pUserModuleID,int pDispalyOrderType,string pButtonType)
        {
            CommonDAL.UpdateDisplayOrderType(pProfileID, pUserModuleID, pDispalyOrderType, pButtonType);
        }

        /// <summary>
        /// isLiteVersion is forwarded so the DAL can limit results to the lite help set.
        /// </summary>
        public List<string> GetHelpSearchDetails(string helpName, bool isLiteVersion)
        {
            return CommonDAL.GetHelpSearchDetails(helpName, isLiteVersion);
        }

        /// <summary>
        /// Looks up a help entry's name by id.
        /// </summary>
        public string GetHelpNameByID(int helpId)
        {
            return CommonDAL.GetHelpNameByID(helpId);
        }

        #region Downloads
        /// <summary>
        /// searchTypes is passed as one string; how it is split or matched is up to CommonDAL.
        /// </summary>
        public DataTable GetAppDefaultDataForWeb(int profileId,bool isAll,string searchTypes)
        {
            return CommonDAL.GetAppDefaultDataForWeb(profileId, isAll, searchTypes);
        }
        #endregion

        #region Dashboard Images
        /// <summary>
        /// Records a profile access message of the given type, created by createdUser.
        /// </summary>
        public void AddProfileAccessTypes(string message, string messageType, int userId, int profileId, int createdUser)
        {
            CommonDAL.AddProfileAccessTypes(message, messageType, userId, profileId, createdUser);
        }
        /// <summary>
        /// Reads back the access messages for one profile and message type.
        /// </summary>
        public DataTable GetProfileAccessTypes(int profileId, string messagetype)
        {
            return CommonDAL.GetProfileAccessTypes(profileId, messagetype);
        }

        /// <summary>
        /// Returns whether an image name is already registered for the profile, letting callers
        /// avoid duplicate uploads.
        /// </summary>
        public bool CheckUserProfileImage(int profileId, string imgName)
        {
            return CommonDAL.CheckUserProfileImage(profileId, imgName);
        }

        /// <summary>
        /// Profile images and call-module images below are stored by separate DAL calls keyed by
        /// profile id and user module id respectively.
        /// </summary>
        public void InsertUserProfileImage(int profileId, int userId, int createdUser, string imgPath, string imgName, string imgDimension)
        {
            CommonDAL.InsertUserProfileImage(profileId, userId, createdUser, imgPath, imgName, imgDimension);
        }
        public DataTable GetUserProfileImages(int profileId,string searchImage)
        {
            return CommonDAL.GetUserProfileImages(profileId, searchImage);
        }
        /// <summary>
        /// The modifying user is passed so the DAL can record who removed the image.
        /// </summary>
        public void DeleteUserProfileImage(int imageId, int modifiedUser)
        {
            CommonDAL.DeleteUserProfileImage(imageId, modifiedUser);
        }
        /// <summary>
        /// Lists images for one call module, optionally filtered by searchImage.
        /// </summary>
        public DataTable GetCallModuleProfileImages(int userModuleId, string searchImage)
        {
            return CommonDAL.GetCallModuleProfileImages(userModuleId, searchImage);
        }
        /// <summary>
        /// Duplicate check for call-module images, scoped to the user module rather than the
        /// profile.
        /// </summary>
        public bool CheckCallModuleProfileImage(int usermoduleId, string imgName)
        {
            return CommonDAL.CheckCallModuleProfileImage(usermoduleId, imgName);
        }

        /// <summary>
        /// Call-module images carry both the module id and the profile id, unlike profile images.
        /// </summary>
        public void InsertCallModuleProfileImage(int usermoduleId, int profileId,int userId, int createdUser, 
            string imgPath, string imgName, string imgDimension)
        {
            CommonDAL.InsertCallModuleProfileImage(usermoduleId,profileId,userId, createdUser, imgPath, imgName, imgDimension);
        }
        public void DeleteCallModuleProfileImage(int imageId, int modifiedUser)
        {
            CommonDAL.DeleteCallModuleProfileImage(imageId, modifiedUser);
        }
        #endregion

        /// <summary>
        /// Called by InsertDefaultCallItems after the default image files have been copied, with
        /// module type PublicCallAddOns.
        /// </summary>
        public void AddCallModuleDefaultImages(int userModuleID,int profileId, int userID, int cUserID,string pModuleType)
        {
            CommonDAL.AddCallModuleDefaultImages(userModuleID,profileId, userID, cUserID,pModuleType);
        }
        
        /// <summary>
        /// Returns the tab name for a given tab type of a user.
        /// </summary>
        public string GetTabNameByType(int userId, string tabType)
        {
            return CommonDAL.GetTabNameByType(userId, tabType);
        }

        #region Bulletin Templates

        /// <summary>
        /// Builds the flyer header HTML. It fills the template's root path, then, when the profile
        /// and mobile settings exist, replaces the business name, logo, emergency number and
        /// address tokens according to flags in the settings XML. The last replace removes any
        /// tokens still left.
        /// </summary>
        public string GetHeaderForBulletinFlyer(int userID, int profileID)
        {
            string add = string.Empty;
            string mobileXml = string.Empty;
            string strTemplate = "";
            // The template path is resolved from the application root, so the BulletinPreview
            // folder must be deployed there.
            string path = HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\BulletinFlyerHeader.txt";
            StreamReader sr = File.OpenText(path);

            string str = string.Empty;
            // Lines are joined with no separator, so line breaks in the template file are dropped
            // and the HTML must not rely on them.
            while ((str = sr.ReadLine()) != null)
            {
                strTemplate += str;
            }
            sr.Close();
            string rootpath = "";
            // RootPath is cached in session on first use; later calls in the same session reuse it
            // even for a different profileID.
            if (HttpContext.Current.Session["RootPath"] == null)
            {
                HttpContext.Current.Session["RootPath"] = GetConfigSettings(profileID.ToString(), "Paths", "RootPath");
            }
            rootpath = HttpContext.Current.Session["RootPath"].ToString();
            // Both root placeholders receive the same value.
            strTemplate = strTemplate.Replace("#RootPath#", rootpath).Replace("#OuterRootUrl#", rootpath);

            // With no profile row, or no mobile settings row, every profile-driven token is
            // cleared below and the address is empty.
            DataTable pdtprofile = BusinessDAL.GetProfileDetailsByProfileID(profileID);
            if (pdtprofile.Rows.Count > 0)
            {
                DataTable dt = MobileAppSettings.GetMobileAppSetting(userID);
                if (dt.Rows.Count > 0)
                {
                    InBuiltDataBLL clsInBuiltDataBLL = new InBuiltDataBLL();
                    // Only the first settings row is used; its M_SettingValue must be XML with a
                    // Tools element.
                    mobileXml = Convert.ToString(dt.Rows[0]["M_SettingValue"]);
                    // Except IsEmergencyNumber, each Tools attribute read below is dereferenced
                    // directly, so BName, Logo, Address, City, State and ZipCode must be present
                    // and hold boolean text.
                    var xmlMobile = XElement.Parse(mobileXml, LoadOptions.PreserveWhitespace);
                    //Right side includes for Header

                    if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_name"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("BName").Value))
                        strTemplate = strTemplate.Replace("#BusinessProfileName#", pdtprofile.Rows[0]["Profile_name"].ToString());
                    // The logo token is filled only when the profile has a logo path and the Logo
                    // flag is true; GetLogoPath receives true as its fourth argument in this
                    // header.
                    if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_logo_path"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Logo").Value))
                        strTemplate = strTemplate.Replace("#HeaderLogo#", clsInBuiltDataBLL.GetLogoPath(pdtprofile.Rows[0]["Profile_logo_path"].ToString(), rootpath, profileID, true));

                    //emergency number
                    if (xmlMobile.Element("Tools").Attribute("IsEmergencyNumber") != null)
                    {
                        // The emergency number is optional: a missing IsEmergencyNumber attribute
                        // skips it, and a false flag leaves the token for the final blanking.
                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("IsEmergencyNumber").Value))
                        {
                            strTemplate = strTemplate.Replace("#EmergencyNumber#", Convert.ToString(xmlMobile.Element("Tools").Attribute("EmergencyNumber").Value));
                        }
                    }

                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Address").Value))
                    {
                        add = pdtprofile.Rows[0]["Profile_StreetAddress1"].ToString();
                        if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_StreetAddress2"].ToString()))
                            add += "," + pdtprofile.Rows[0]["Profile_StreetAddress2"].ToString();
                    }
                    // address records only whether the city was appended; it decides the separator
                    // used before the state.
                    string address = "";
                    // Worked example with every flag true: "1 Elm,Unit 2" becomes "1 Elm,Unit
                    // 2<br/>Town", then ", ST" and " 12345" are added. When the Address flag is
                    // off, the city line starts with "<br/>".
                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("City").Value))
                        address = add = add + "<br/>" + pdtprofile.Rows[0]["Profile_City"].ToString();

                    // If the city was not added, the state starts a new line: "1 Elm<br/>ST".
                    // Otherwise it follows the city after ", ".
                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("State").Value))
                    {
                        if (address == "")
                            add = add + "<br/>" + pdtprofile.Rows[0]["Profile_State"].ToString();
                        else
                            add = add + ", " + pdtprofile.Rows[0]["Profile_State"].ToString();
                    }

                    // The zip code is appended after a single space whatever came before, so with
                    // every other flag off the address is " 12345".
                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("ZipCode").Value))
                        add = add + " " + pdtprofile.Rows[0]["Profile_Zipcode"].ToString();
                }
            }
            // Order matters: the earlier conditional replaces have already used their tokens, so
            // this pass only blanks whatever was not filled and inserts the built address, which
            // is empty when no settings row exists.
            strTemplate = strTemplate.Replace("#HeaderLogo#", "").Replace("#BusinessProfileName#", "").Replace("#EmergencyNumber#", "").Replace("#AgencyAddress#", add);
            sr.Dispose();
            return strTemplate;
        }

        /// <summary>
        /// Same token filling as the flyer header, but from CommonHeaderPDFPrint.txt and with an
        /// extra #AdditionalLogo# slot that is shown only for weekly reports.
        /// </summary>
        public string GetHeaderForBulletinPDFPrint(int userID, int profileID,bool IsWeeklyReport)
        {
            string add = string.Empty;
            string mobileXml = string.Empty;
            string strTemplate = "";
            string path = HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\CommonHeaderPDFPrint.txt";
            StreamReader sr = File.OpenText(path);

            string str = string.Empty;
            while ((str = sr.ReadLine()) != null)
            {
                strTemplate += str;
            }
            sr.Close();
            string rootpath = "";
            if (HttpContext.Current.Session["RootPath"] == null)
            {
                HttpContext.Current.Session["RootPath"] = GetConfigSettings(profileID.ToString(), "Paths", "RootPath");
            }
            rootpath = HttpContext.Current.Session["RootPath"].ToString();
            strTemplate = strTemplate.Replace("#RootPath#", rootpath).Replace("#OuterRootUrl#", rootpath);
            
            DataTable pdtprofile = BusinessDAL.GetProfileDetailsByProfileID(profileID);
            if (pdtprofile.Rows.Count > 0)
            {
                DataTable dt = MobileAppSettings.GetMobileAppSetting(userID);
                if (dt.Rows.Count > 0)
                {
                    InBuiltDataBLL clsInBuiltDataBLL = new InBuiltDataBLL();
                    mobileXml = Convert.ToString(dt.Rows[0]["M_SettingValue"]);
                    var xmlMobile = XElement.Parse(mobileXml, LoadOptions.PreserveWhitespace);
                    //Right side includes for Header

                    if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_name"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("BName").Value))
                        strTemplate = strTemplate.Replace("#BusinessProfileName#", pdtprofile.Rows[0]["Profile_name"].ToString());
                    if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_logo_path"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Logo").Value))
                        strTemplate = strTemplate.Replace("#HeaderLogo#", clsInBuiltDataBLL.GetLogoPath(pdtprofile.Rows[0]["Profile_logo_path"].ToString(), rootpath, profileID, true));

                    //emergency number
                    if (xmlMobile.Element("Tools").Attribute("IsEmergencyNumber") != null)
                    {
                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("IsEmergencyNumber").Value))
                        {
                            strTemplate = strTemplate.Replace("#EmergencyNumber#", Convert.ToString(xmlMobile.Element("Tools").Attribute("EmergencyNumber").Value));
                        }
                    }

                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Address").Value))
                    {
                        add = pdtprofile.Rows[0]["Profile_StreetAddress1"].ToString();
                        if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_StreetAddress2"].ToString()))
                            add += "," + pdtprofile.Rows[0]["Profile_StreetAddress2"].ToString();
                    }
                    string address = "";
                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("City").Value))
                        address = add = add + "<br/>" + pdtprofile.Rows[0]["Profile_City"].ToString();

                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("State").Value))
                    {
                        if (address == "")
                            add = add + "<br/>" + pdtprofile.Rows[0]["Profile_State"].ToString();
                        else
                            add = add + ", " + pdtprofile.Rows[0]["Profile_State"].ToString();
                    }

                    if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("ZipCode").Value))
                        add = add + " " + pdtprofile.Rows[0]["Profile_Zipcode"].ToString();
                }
            }
            // The image URL uses the session root path, while the existence check uses the
            // physical path under the site root. For profile 42 both end in
            // /Upload/AdditionalLogos/42/42.jpg.
            string strPath = rootpath + "/Upload/AdditionalLogos/"+profileID+ "/"+ profileID + ".jpg";
            string strPathServer = HttpContext.Current.Server.MapPath("/Upload/AdditionalLogos/" + profileID + "/" + profileID + ".jpg");
            // Both conditions are needed: a weekly report without the file, or the file without
            // the weekly flag, both clear the token.
            if(File.Exists(strPathServer) && IsWeeklyReport)
             {
                strTemplate = strTemplate.Replace("#AdditionalLogo#", "<img src='" +strPath+"' border='0'  />");
            }
            else
            {
                strTemplate = strTemplate.Replace("#AdditionalLogo#", "");
            }
            // Same final blanking as the flyer header; #AdditionalLogo# is already resolved above.
            strTemplate = strTemplate.Replace("#HeaderLogo#", "").Replace("#BusinessProfileName#", "").Replace("#EmergencyNumber#", "").Replace("#AgencyAddress#", add);
            sr.Dispose();
            return strTemplate;
        }

        /// <summary>
        /// Main bulletin header. The profile's IsShortLogo flag picks the layout: a short logo gets
        /// name, logo, emergency number and address, while a long logo gets only the logo, drawn
        /// with GetLogoPath's long-logo options. IsWeeklyReport defaults to false and controls the
        /// additional logo and the long-logo rendering.
        /// </summary>
        public string GetHeaderForBulletins(int userID, int profileID,bool IsWeeklyReport=false)
        {
            string add = string.Empty;
            string mobileXml = string.Empty;
            string strTemplate = "";
            string path = HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\CommonHeader.txt";
            StreamReader sr = File.OpenText(path);

            string str = string.Empty;
            while ((str = sr.ReadLine()) != null)
            {
                strTemplate += str;
            }
            sr.Close();
            string rootpath = "";
            if (HttpContext.Current.Session["RootPath"] == null)
            {
                HttpContext.Current.Session["RootPath"] = GetConfigSettings(profileID.ToString(), "Paths", "RootPath");
            }
            rootpath = HttpContext.Current.Session["RootPath"].ToString();
            strTemplate = strTemplate.Replace("#RootPath#", rootpath).Replace("#OuterRootUrl#", rootpath);
            
            // The additional logo is resolved before the profile lookup, so it appears even when
            // the profile or settings rows are missing.
            string strPath = rootpath + "/Upload/AdditionalLogos/" + profileID + "/" + profileID + ".jpg";
            string strPathServer = HttpContext.Current.Server.MapPath("/Upload/AdditionalLogos/" + profileID + "/" + profileID + ".jpg");
            if (File.Exists(strPathServer) && IsWeeklyReport)
            {
                strTemplate = strTemplate.Replace("#AdditionalLogo#", "<img src='" + strPath + "' border='0'  />");
            }
            else
            {
                strTemplate = strTemplate.Replace("#AdditionalLogo#", "");
            }

            DataTable pdtprofile = BusinessDAL.GetProfileDetailsByProfileID(profileID);
            if (pdtprofile.Rows.Count > 0)
            {
                // IsShortLogo is read as soon as a profile row exists, so that column must hold a
                // boolean value.
                bool isShortLogo = Convert.ToBoolean(pdtprofile.Rows[0]["IsShortLogo"]);
                DataTable dt = MobileAppSettings.GetMobileAppSetting(userID);
                if (dt.Rows.Count > 0)
                {
                    InBuiltDataBLL clsInBuiltDataBLL = new InBuiltDataBLL();
                    mobileXml = Convert.ToString(dt.Rows[0]["M_SettingValue"]);
                    var xmlMobile = XElement.Parse(mobileXml, LoadOptions.PreserveWhitespace);
                    // Short-logo branch: same flag-driven filling and address building as the
                    // other header builders.
                    if (isShortLogo)
                    {
                        //Right side includes for Header

                        if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_name"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("BName").Value))
                            strTemplate = strTemplate.Replace("#BusinessProfileName#", pdtprofile.Rows[0]["Profile_name"].ToString());
                        if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_logo_path"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Logo").Value))
                            strTemplate = strTemplate.Replace("#HeaderLogo#", clsInBuiltDataBLL.GetLogoPath(pdtprofile.Rows[0]["Profile_logo_path"].ToString(), rootpath, profileID, true));

                        //emergency number
                        if (xmlMobile.Element("Tools").Attribute("IsEmergencyNumber") != null)
                        {
                            if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("IsEmergencyNumber").Value))
                            {
                                strTemplate = strTemplate.Replace("#EmergencyNumber#", Convert.ToString(xmlMobile.Element("Tools").Attribute("EmergencyNumber").Value));
                            }
                        }

                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Address").Value))
                        {
                            add = pdtprofile.Rows[0]["Profile_StreetAddress1"].ToString();
                            if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_StreetAddress2"].ToString()))
                                add += "," + pdtprofile.Rows[0]["Profile_StreetAddress2"].ToString();
                        }
                        string address = "";
                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("City").Value))
                            address = add = add + "<br/>" + pdtprofile.Rows[0]["Profile_City"].ToString();

                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("State").Value))
                        {
                            if (address == "")
                                add = add + "<br/>" + pdtprofile.Rows[0]["Profile_State"].ToString();
                            else
                                add = add + ", " + pdtprofile.Rows[0]["Profile_State"].ToString();
                        }

                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("ZipCode").Value))
                            add = add + " " + pdtprofile.Rows[0]["Profile_Zipcode"].ToString();

                        // Inside the short-logo branch the address token is replaced here, so the
                        // final replace no longer finds it.
                        strTemplate = strTemplate.Replace("#BusinessProfileName#", "").Replace("#EmergencyNumber#", "").Replace("#AgencyAddress#", add);
                    }
                    else
                    {
                        // Long-logo branch: GetLogoPath gets false for the short-logo argument and
                        // also receives IsWeeklyReport.
                        if (!string.IsNullOrEmpty(pdtprofile.Rows[0]["Profile_logo_path"].ToString()) && Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Logo").Value))
                        {
                            strTemplate = strTemplate.Replace("#HeaderLogo#", clsInBuiltDataBLL.GetLogoPath(pdtprofile.Rows[0]["Profile_logo_path"].ToString(), rootpath, profileID, false,IsWeeklyReport));
                        }
                        else
                        {
                            strTemplate = strTemplate.Replace("#HeaderLogo#", "");
                        }
                        // Name, emergency number and address are cleared in the long-logo layout;
                        // add stays empty on this path.
                        strTemplate = strTemplate.Replace("#BusinessProfileName#", "").Replace("#EmergencyNumber#", "").Replace("#AgencyAddress#", "");                       
                    }
                }
            }
            // #LongLogoMargin# is cleared on every path here. The rest of the chain only catches
            // tokens left when the profile or settings rows were missing.
            strTemplate = strTemplate.Replace("#LongLogoMargin#", "").Replace("#HeaderLogo#", "").Replace("#BusinessProfileName#", "").Replace("#EmergencyNumber#", "").Replace("#AgencyAddress#", add);
            sr.Dispose();
            return strTemplate;
        }

        /// <summary>
        /// Builds the logo header from LogoHeaderText.txt (short logo) or LongLogoHeaderText.txt
        /// (long logo). The profile row is indexed without a count check, so the profile must
        /// exist.
        /// </summary>
        public string GetLogoHeaderText(int pUserID, int pProfileID, string pRootPath)
        {
            string LogoPath = "";
            string ProfileName = "";
            string ProfileAddress = "";
            string HtmlText = "";


            DataTable dtProfileDetails = BusinessDAL.GetProfileDetailsByProfileID(pProfileID);

            string Path = Convert.ToString(dtProfileDetails.Rows[0]["Profile_logo_path"]);
            string path = Path;
            // The extension comes from the mapped physical path of the logo value; for "42.png" it
            // is ".png".
            string ext1 = System.IO.Path.GetExtension(System.Web.HttpContext.Current.Server.MapPath(path));
            string strtExt = ".";
            // The name before the first dot plus "_thumb" and the extension gives the thumbnail
            // name: "42.png" becomes "42_thumb.png", and "my.logo.png" becomes "my_thumb.png".
            string[] file = path.Split(strtExt.ToCharArray());
            string sname = file[0];
            sname = sname + "_thumb" + ext1;

            string LogoFilePath = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + pProfileID + "\\" + sname;
         
            // The thumbnail is looked for in Upload/Logos/{profile}; if it is missing, the stored
            // logo file name is used instead.
            FileInfo fileinfo = new FileInfo(LogoFilePath);
            // With no stored logo path, LogoPath stays empty and the #Logo# token is replaced with
            // nothing.
            if (Path != "")
            {
                if(fileinfo.Exists)
                { 
                   // A fresh GUID query string makes each call produce a distinct URL, so no
                   // cached copy of an older logo is reused.
                   string guid = System.Guid.NewGuid().ToString();
                   LogoPath = "" + pRootPath + "/Upload/Logos/" + pProfileID + "/" + sname + "?Guid=" + guid + "";
                }
               else
                {
                    string guid = System.Guid.NewGuid().ToString();
                    LogoPath = "" + pRootPath + "/Upload/Logos/" + pProfileID + "/" + Path + "?Guid=" + guid + "";
                }
            }

            string path1 = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\LogoHeaderText.txt";
            bool isShortLogo = Convert.ToBoolean(dtProfileDetails.Rows[0]["IsShortLogo"]);
            // Short logo: the address comes from GetBulletinFormHeader and the name from
            // Session["profilename"], which must already be set. Long logo: both stay empty and
            // their tokens disappear.
            if (isShortLogo)
            {
                ProfileAddress = GetBulletinFormHeader(pUserID, pProfileID);
                ProfileName = HttpContext.Current.Session["profilename"].ToString();
            }
            else
                path1 = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\LongLogoHeaderText.txt";

            HtmlText = "";
            StreamReader sr = File.OpenText(path1);
            string str = string.Empty;
            while ((str = sr.ReadLine()) != null)
            {
                HtmlText += str;
            }
            sr.Dispose();
            sr.Close();
            // The img tag is added only around a non-empty URL, so an empty logo leaves no broken
            // image.
            if (LogoPath.Trim() != "")
            {
                LogoPath = "<img src='" + LogoPath + "' />";
            }
            HtmlText = HtmlText.Replace("#Logo#", LogoPath);
            HtmlText = HtmlText.Replace("#ProfileName#", ProfileName).Replace("#ProfileAddress#", ProfileAddress);
            sr.Dispose();
            return HtmlText;
        }

        /// <summary>
        /// Returns a small HTML block holding the profile address and emergency number for
        /// short-logo profiles. For long-logo profiles, or when the profile or settings are
        /// missing, it returns the same block with both slots emptied.
        /// </summary>
        public string GetBulletinFormHeader(int userID, int profileID)
        {
            string add = "";
            string mobileXml = "";
            // Starts with both tokens in place; the emergency number is substituted before the
            // final pass, so that pass cannot overwrite it.
            string EmergencyNumber = "<span style=\"text-align: center;\">#AgencyAddress#</span>"
            + "<h4 style=\"font-size: 16px; line-height: 28px; font-weight: bold; color: #383838; text-align: center; margin: 0px; padding: 0px;\">#EmergencyNumber#</h4>";
                
            DataTable dtprof = BusinessDAL.GetProfileDetailsByProfileID(profileID);
            if (dtprof.Rows.Count > 0)
            {
                bool isShortLogo = Convert.ToBoolean(dtprof.Rows[0]["IsShortLogo"]);
                DataTable dt = MobileAppSettings.GetMobileAppSetting(userID);
                if (dt.Rows.Count > 0)
                {
                    // Only short-logo profiles parse the settings XML; the flags and address rules
                    // match the header builders above.
                    if (isShortLogo)
                    {
                        mobileXml = Convert.ToString(dt.Rows[0]["M_SettingValue"]);
                        var xmlMobile = XElement.Parse(mobileXml, LoadOptions.PreserveWhitespace);
                        //emergency number
                        if (xmlMobile.Element("Tools").Attribute("IsEmergencyNumber") != null)
                        {
                            if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("IsEmergencyNumber").Value))
                            {
                                EmergencyNumber = EmergencyNumber.Replace("#EmergencyNumber#", Convert.ToString(xmlMobile.Element("Tools").Attribute("EmergencyNumber").Value));
                            }
                        }

                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("Address").Value))
                        {
                            add = dtprof.Rows[0]["Profile_StreetAddress1"].ToString();
                            if (!string.IsNullOrEmpty(dtprof.Rows[0]["Profile_StreetAddress2"].ToString()))
                                add += "," + dtprof.Rows[0]["Profile_StreetAddress2"].ToString();
                        }
                        string address = "";
                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("City").Value))
                            address = add = add + "<br/>" + dtprof.Rows[0]["Profile_City"].ToString();

                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("State").Value))
                        {
                            if (address == "")
                                add = add + "<br/>" + dtprof.Rows[0]["Profile_State"].ToString();
                            else
                                add = add + ", " + dtprof.Rows[0]["Profile_State"].ToString();
                        }

                        if (Convert.ToBoolean(xmlMobile.Element("Tools").Attribute("ZipCode").Value))
                            add = add + " " + dtprof.Rows[0]["Profile_Zipcode"].ToString();
                    }
                    else
                    {
                        // Long-logo path: add is still empty, so both tokens become empty strings.
                        EmergencyNumber = EmergencyNumber.Replace("#EmergencyNumber#", "").Replace("#AgencyAddress#", add); 
                    }

                }
            }
            // Final pass for every path: an emergency number that was not filled is blanked, and
            // the built address is inserted.
            EmergencyNumber=EmergencyNumber.Replace("#EmergencyNumber#","").Replace("#AgencyAddress#", add); 
            return EmergencyNumber;
        }
        #endregion

        #region Author/Publisher/Admin Notification Emails

        /// <summary>
        /// Draws six characters from the 36-symbol pool of upper-case letters and digits with a
        /// cryptographic random generator, one byte per character.
        /// </summary>
        public string GenerateRandomPassword()
        {
            String newPassword = "";
            string pool = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            var builder = new StringBuilder();
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] data = new byte[1];
                for (int i = 0; i < 6; i++)
                {
                    do
                    {
                        rng.GetBytes(data);
                    } while (data[0] >= 252);
                    builder.Append(pool[data[0] % pool.Length]);
                }
            }
            // Each pass assigns the same builder text, so the value returned is the six characters
            // drawn above.
            for (int i = 0; i < 10; i++)
                newPassword = builder.ToString();
            return newPassword;
        }

        /// <summary>
        /// Moves an inquiry's thumbnail logo into the profile's logo folder, renamed to
        /// {profileid}_thumb{ext}, and returns "{profileid}{ext}". Any exception, including a
        /// missing source file, is swallowed and "" is returned.
        /// </summary>
        public string CopyLogo(int profileid, string logo, int inqueryId)
        {
            string strLogo = string.Empty;
            try
            {
                string sext = Path.GetExtension(HttpContext.Current.Server.MapPath(logo));
                string strt = ".";
                string[] strAry = logo.Split(strt.ToCharArray());
                string sstr = strAry[0];
                // Thumbnail name is the part before the first dot plus "_thumb" and the extension:
                // "7.png" becomes "7_thumb.png".
                sstr = sstr + "_thumb" + sext;

                // The source is Upload/Inquires/{inqueryId}/{thumb name}; the folder spelling must
                // match the one on disk.
                string destinationLogo = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Inquires\\" + inqueryId + "\\" + sstr;
                string sPath = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload";
                string docPath = String.Empty;
                docPath = sPath + "\\Logos\\" + profileid;
                string destinationLogoName = System.IO.Path.Combine(docPath, sstr);

                string logoPath1 = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + profileid + "\\" + profileid + "_thumb" + sext;

                // The profile's logo folder is created on demand so the copy below has a target.
                if (!Directory.Exists(docPath))
                {
                    System.IO.Directory.CreateDirectory(docPath);
                }
                // Both the copied name and the final name are deleted first; File.Copy without
                // overwrite and FileInfo.MoveTo both throw when the target file exists.
                if (File.Exists(destinationLogoName))
                {
                    File.Delete(destinationLogoName);
                }
                if (File.Exists(logoPath1))
                {
                    File.Delete(logoPath1);
                }

                File.Copy(destinationLogo, destinationLogoName);

                string path2 = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + profileid;
                string docpath1 = string.Empty;
                // Worked example for profile 42, inquiry 7, logo "7.png": the copy lands at
                // Upload/Logos/42/7_thumb.png, is renamed to 42_thumb.png, and "42.png" is
                // returned. A logo not named after the inquiry id skips the rename and returns "".
                docpath1 = docPath + "\\" + inqueryId + "_thumb" + sext;

                if (File.Exists(docpath1))
                {
                    FileInfo k = new FileInfo(docpath1);
                    k.MoveTo(path2 + "\\" + profileid + "_thumb" + sext);
                    strLogo = profileid + sext;
                }
            }
            catch (Exception ex) { }
            return strLogo;
        }
        #endregion

        #region Generate Invoice
        /// <summary>
        /// Builds a subscription invoice as HTML from the profile's invoice, profile and user rows,
        /// converts it to PDF, and returns the physical PDF path under Upload/Invoices. The result
        /// is "" only when no invoice row exists; the path is still returned if conversion fails.
        /// </summary>
        public string GenerateInvoice(int profileid, string vertical,string domainName)
        {
            BusinessBLL objBusinessBLL = new BusinessBLL();
            DataTable dtInvoice = new DataTable();
            dtInvoice = objBusinessBLL.GetDetailInvoicebyProfileID(profileid);
            string uniqueID = string.Empty;
            DataTable dt = new DataTable();
            dt = objBusinessBLL.GetProfileDetailsByProfileID(profileid);
            string agetname = string.Empty;
            if (dt.Rows.Count > 0)
            {
                agetname = dt.Rows[0]["Profile_Name"].ToString();
            }
            StringBuilder strHtml = new StringBuilder();
            if (dtInvoice.Rows.Count > 0)
            {
                DataTable dtUser = new DataTable();
                // The billing user is the User_ID on the first invoice row, and that user's row is
                // indexed without a count check.
                dtUser = objBusinessBLL.GetUserDetailsByUserID(Convert.ToInt32(dtInvoice.Rows[0]["User_ID"].ToString()));
                string docdate = string.Empty;
                string enddate = string.Empty;
                decimal discount = 0.00m;
                decimal Total_Amount = 0.00m;
                decimal totalAmount = 0.00m;
                string description = string.Empty;
                string domain = WELMEVEXDAL.CommonDAL.GetVerticalDomain(vertical);
                string To = "";
                // Rows are read by position: column 0 is the setting name, column 1 its value.
                DataTable dt1 = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(domainName, "EmailAccounts");
                if (dt1.Rows.Count > 0)
                {
                    foreach (DataRow row in dt1.Rows)
                    {
                        // There is no break, so when several rows are named EmailSupport the last
                        // one wins.
                        if(row[0].ToString()=="EmailSupport")
                            To = row[1].ToString();
                    }
                }
                string rootPath = "";
                DataTable dt2 = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(domainName, "Paths");
                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        if (row[0].ToString() == "RootPath")
                            rootPath = row[1].ToString();
                    }
                }
                // An empty Subscription_EndDate leaves enddate blank; otherwise the shown end date
                // is the stored one minus one day.
                if (!string.IsNullOrEmpty(dtInvoice.Rows[0]["Subscription_EndDate"].ToString()))
                {
                    DateTime enddte = Convert.ToDateTime(dtInvoice.Rows[0]["Subscription_EndDate"]);
                    enddte = enddte.AddDays(-1);
                    enddate = enddte.ToShortDateString();
                }
                DateTime date = Convert.ToDateTime(dtInvoice.Rows[0]["Created_Date"]);
                docdate = date.ToShortDateString();

                string sPackage = dtInvoice.Rows[0]["Subscription_Package"].ToString();


                Total_Amount = totalAmount = Convert.ToDecimal(dtInvoice.Rows[0]["Total_Amount"].ToString());

                string purchaseOrderNo = string.Empty;
                if (!string.IsNullOrEmpty(dtInvoice.Rows[0]["Discount_Amount"].ToString()))
                    discount = Convert.ToDecimal(dtInvoice.Rows[0]["Discount_Amount"].ToString());
                description = "Subscription for " + sPackage;
                // The description defaults to the package name. A package containing "branded"
                // (any case) overrides it; otherwise a non-empty Parent_ProfileID marks a sub-app.
                // That test reads the profile row without a count check.
                if (sPackage.ToLower().Contains("branded"))
                    description = "Annual Subscription for Branded App";
                else if (!string.IsNullOrEmpty(dt.Rows[0]["Parent_ProfileID"].ToString()))
                    description = "Annual Subscription for Sub-App";
                strHtml.Append("<html><head>");
                // CSS and logo are referenced by physical server paths rather than URLs, so the
                // converter must be able to read those paths.
                strHtml.Append("<link href=" + HttpContext.Current.Server.MapPath("~").ToString() + "\\css\\wowzzy_general.css rel='stylesheet' type='text/css' />");
                strHtml.Append("</head><body >");
                string LogoPath = "" + HttpContext.Current.Server.MapPath("~") + "/Images/VerticalLogos/" + domainName + "logo.png";
                strHtml.Append("<table cellspacing='0' cellpadding='0' border='0' width='800px' height='500px' class='inputgrid'>");
                strHtml.Append("<tr><td>");
                strHtml.Append("<table cellspacing='0' cellpadding='0' border='0' width='100%'>");
                strHtml.Append("<tr><td><img src='" + LogoPath + "'/></td></tr>");
                strHtml.Append("</table>");
                strHtml.Append("</td></tr>");
                strHtml.Append("<tr><td>");
                strHtml.Append("<table cellspacing='0' cellpadding='0' border='0' width='800px' height='500px' bgcolor='#F0F7EC'>");
                strHtml.Append("<tr><td>");
                strHtml.Append("<table cellspacing='0' cellpadding='0' border='0' width='100%' class='inputgrid'>");
                strHtml.Append("<tr bgcolor='#3B86D4'><td><b>" + domain + " Invoice ID: " + dtInvoice.Rows[0]["SubscriptionType_ID"].ToString() + "</b></td><td align='right'><b>Profile reference No: " + dtInvoice.Rows[0]["Profile_ID"].ToString() + "</b></td></tr>");
                if (!string.IsNullOrEmpty(dtInvoice.Rows[0]["PurchaseOrder_No"].ToString()))
                {
                    strHtml.Append("<tr bgcolor='#3B86D4'><td></td><td align='right'><b>Purchase Order No: " + dtInvoice.Rows[0]["PurchaseOrder_No"].ToString() + "</b></td></tr>");
                }
                strHtml.Append("</table>");
                strHtml.Append("</td></tr>");
                strHtml.Append("<tr><td>");
                strHtml.Append("<table cellspacing='0' cellpadding='0' border='0' width='100%'>");
                strHtml.Append("<tr><td align='top'>To:<BR><b>" + agetname + "</b><BR>" + dtUser.Rows[0]["firstname"].ToString() + "&nbsp;" + dtUser.Rows[0]["lastname"].ToString() + "<BR>" + dtUser.Rows[0]["User_address1"].ToString() + "<BR>" + dtUser.Rows[0]["user_city"].ToString() + "<BR>" + dtUser.Rows[0]["user_state"].ToString() + "<BR>" + dtUser.Rows[0]["user_country"].ToString() + "<BR>" + dtUser.Rows[0]["user_zipcode"].ToString() + "</td></tr>");
                strHtml.Append("</table>");
                strHtml.Append("</td></tr>");
                strHtml.Append("<tr bgcolor='#F0F7EC'><td>");
                strHtml.Append("<table cellspacing='0' cellpadding='0' border='0' width='100%' class='inputgrid'>");

               
                    // A single line item: the package amount, dated from the invoice creation date
                    // through the computed end date.
                    strHtml.Append("<colgroup><col width='180px'/><col width='100px'/><col width='*'/><col width='120'/><col width='100'/></colgroup>");
                    strHtml.Append("<tr bgcolor='#3B86D4'><td>Description</td><td style='width:100px;'>Invoice Date</td><td>Subscription Period</td><td align='right'></td><td>Amount</td></tr>");
                    strHtml.Append("<tr bgcolor='#F0F7EC'><td>" + description + "</td><td>" + docdate + "</td><td>" + docdate + " - " + enddate + "</td><td></td><td align='right'>&nbsp;$" + Total_Amount + "</td></tr>");
              
               
                // Worked example: Total_Amount 100, OrderBillable_Amt 90, setup fee 10, discount
                // 10. totalAmount becomes 110 and the billing amount 100, so the balance due is
                // 110 − (100 + 10) = 0.
                string totAmount = dtInvoice.Rows[0]["OrderBillable_Amt"].ToString();
                if (!string.IsNullOrEmpty(dtInvoice.Rows[0]["OneTimeSetup_Fee"].ToString()))
                {
                    totalAmount = totalAmount + Convert.ToDecimal(dtInvoice.Rows[0]["OneTimeSetup_Fee"].ToString());
                    totAmount = (Convert.ToDecimal(dtInvoice.Rows[0]["OrderBillable_Amt"].ToString()) + Convert.ToDecimal(dtInvoice.Rows[0]["OneTimeSetup_Fee"].ToString())).ToString();
                    strHtml.Append("<tr bgcolor='#F0F7EC'><td></td><td></td><td></td><td>One time setup fee</td><td bgcolor='#F0F7EC' align='right'>-$" + dtInvoice.Rows[0]["OneTimeSetup_Fee"].ToString() + "</td></tr>");
                }
                // The discount row and separator appear only for a positive discount; a zero
                // discount still enters the balance formula.
                if (discount > 0.00m)
                {
                    strHtml.Append("<tr bgcolor='#F0F7EC'><td></td><td></td><td></td><td>Discount Amount</td><td bgcolor='#F0F7EC' align='right'>-$" + discount + "</td></tr>");
                    strHtml.Append("<tr bgcolor='#F0F7EC'><td></td><td></td><td></td><td></td><td bgcolor='#F0F7EC' align='right'>-------------</td></tr>");
                }
                strHtml.Append("<tr bgcolor='#3B86D4'><td></td><td></td><td></td><td>Billing Amount</td><td align='right'>&nbsp;$" + totAmount + "</td></tr>");
                decimal balanceDue = 0.00M;
                balanceDue = totalAmount - (Convert.ToDecimal(totAmount) + discount);
                strHtml.Append("<tr bgcolor='#F0F7EC'><td></td><td></td><td></td><td>Balance Due</td><td align='right'>&nbsp;$" + balanceDue + "</td></tr>");
                strHtml.Append("</table>");
                strHtml.Append("</td></tr>");
                strHtml.Append("</td></tr>");
                strHtml.Append("</table>");


                strHtml.Append("</table>");
                strHtml.Append("NOTE: If you have any questions regarding this invoice, please email " + To);
                strHtml.Append("</body>");
                strHtml.Append("</html>");
                string serverDynamicFileName = HttpContext.Current.Server.MapPath("~");
                string serverDynamicFileName1 = serverDynamicFileName + "/temp/" + domain + "_Invoice_" + dtInvoice.Rows[0]["SubscriptionType_ID"].ToString() + ".html";
                string serverDynamicFileName2 = rootPath + "/temp/" + domain + "_Invoice_" + dtInvoice.Rows[0]["SubscriptionType_ID"].ToString() + ".html";
                string serverDynamicPDFFileName = serverDynamicFileName + "/temp/" + domain + "_Invoice_" + dtInvoice.Rows[0]["SubscriptionType_ID"].ToString() + ".pdf";
                // The file name is {domain}_Invoice_{SubscriptionType_ID}.pdf, so regenerating an
                // invoice overwrites the earlier file.
                string servertempPath = domain + "_Invoice_" + dtInvoice.Rows[0]["SubscriptionType_ID"].ToString() + ".pdf";
                uniqueID = HttpContext.Current.Server.MapPath("~").ToString() + "\\Upload\\Invoices\\" + servertempPath;
                try
                {
                    // Conversion settings come from app settings: server IP, port, licence key,
                    // navigation timeout and conversion delay. A missing or non-numeric port or
                    // timeout throws here and lands in the catch.
                    string ServerName = System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverIP");
                    UInt32 Port = Convert.ToUInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverPort"));

                    Winnovative.HtmlToPdfClient.HtmlToPdfConverter objhtmltopdf1 = new Winnovative.HtmlToPdfClient.HtmlToPdfConverter(ServerName, Port);
                    objhtmltopdf1.LicenseKey = System.Configuration.ConfigurationManager.AppSettings.Get("WinnovativePDFKey");
                    objhtmltopdf1.HtmlViewerWidth = 650;
                    objhtmltopdf1.PdfDocumentOptions.PdfPageSize = Winnovative.HtmlToPdfClient.PdfPageSize.A4;
                    objhtmltopdf1.PdfDocumentOptions.PdfPageOrientation = Winnovative.HtmlToPdfClient.PdfPageOrientation.Portrait;
                    objhtmltopdf1.PdfDocumentOptions.LeftMargin = 10;
                    objhtmltopdf1.PdfDocumentOptions.TopMargin = 10;
                    objhtmltopdf1.NavigationTimeout = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_NavigationTimeout"));
                    objhtmltopdf1.ConversionDelay = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_ConversionDelay"));

                    Byte[] downloadBytes = null;
                    string baseUrl = "";
                    // An empty base URL means relative links in the HTML are not resolved against
                    // any site.
                    downloadBytes = objhtmltopdf1.ConvertHtml(strHtml.ToString(), baseUrl);
                    File.WriteAllBytes(uniqueID, downloadBytes);
                }
                catch (Exception err)
                {
                    // The failure is logged to the text log and the method still returns the
                    // intended PDF path, so callers cannot tell from the result whether the file
                    // was written.
                    ErrorHandling("ERROR", "CommonBLL.aspx.cs", "GenerateInvoice()", err.Message, Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data));
                }
            }
            return uniqueID;
        }
        #endregion

        #region Generate PODInvoice By OrderID

        /// <summary>
        /// Builds an order invoice from the header and detail rows of OrderID using
        /// InoviceFormat.txt, converts it to PDF under Upload/Invoices, and returns that path (""
        /// when the order header is missing).
        /// </summary>
        public string CreateInvoiceReport(int OrderID, string Vertical,string DomainName)
        {
            BusinessBLL objBusinessBLL = new BusinessBLL();
            string uniqueID = string.Empty;
            DataTable dtHeaderinfo = new DataTable();
            dtHeaderinfo = objBusinessBLL.GetOrderIDInvoice(OrderID);

            DataTable dtOrderDetails = new DataTable();
            dtOrderDetails = objBusinessBLL.GetOrderDetailsByOrderID(OrderID);

            StringBuilder strHtml = new StringBuilder();

            string strBalanceDue = "";

            if (dtHeaderinfo.Rows.Count > 0)
            {
                // PaidAmount must hold numeric text; it is subtracted from the summed billable
                // amounts further down.
                decimal PaidAmount = Convert.ToDecimal(dtHeaderinfo.Rows[0]["PaidAmount"].ToString());

                DataTable dtUser = new DataTable();
                dtUser = objBusinessBLL.GetUserDetailsByUserID(Convert.ToInt32(dtHeaderinfo.Rows[0]["User_ID"].ToString()));

                decimal TotalDiscount = 0.00m;
                decimal OrderTotal = 0.00m;
                decimal totalAmount = 0.00m;
                string description = string.Empty;
                string domain = WELMEVEXDAL.CommonDAL.GetVerticalDomain(Vertical);
                string To = "";
                DataTable dt1 = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(DomainName, "EmailAccounts");
                if (dt1.Rows.Count > 0)
                {
                    foreach (DataRow row in dt1.Rows)
                    {
                        if (row[0].ToString() == "EmailSupport")
                            To = row[1].ToString();
                    }
                }
                string rootPath = "";
                DataTable dt2 = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(DomainName, "Paths");
                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        if (row[0].ToString() == "RootPath")
                            rootPath = row[1].ToString();
                    }
                }

                DataTable dt = new DataTable();
                dt = objBusinessBLL.GetProfileDetailsByProfileID(Convert.ToInt32(dtHeaderinfo.Rows[0]["Profile_ID"].ToString()));
                string agetname = string.Empty;
                if (dt.Rows.Count > 0)
                {
                    agetname = dt.Rows[0]["Profile_Name"].ToString();
                }

                // The billing block is built only when Billing_FirstName is non-empty. Example:
                // "Acme<br/>Ann Lee<br/>1 Elm, Unit 2<br/>Town, ST 12345 US", followed by phone
                // and email lines when present.
                string strStreetAddress="";
                if (!string.IsNullOrEmpty(dtHeaderinfo.Rows[0]["Billing_FirstName"].ToString()))
                {
                    if (agetname != "")
                        strStreetAddress = agetname + "<br/>";
                    strStreetAddress += dtHeaderinfo.Rows[0]["Billing_FirstName"].ToString();
                    strStreetAddress = strStreetAddress + " " + dtHeaderinfo.Rows[0]["Billing_LastName"].ToString();
                    strStreetAddress = strStreetAddress + "<br/>" + dtHeaderinfo.Rows[0]["Billing_Address1"].ToString();
                    if (!string.IsNullOrEmpty(dtHeaderinfo.Rows[0]["Billing_Address2"].ToString()))
                        strStreetAddress = strStreetAddress + ", " + dtHeaderinfo.Rows[0]["Billing_Address2"].ToString();
                    strStreetAddress = strStreetAddress + "<br/>" + dtHeaderinfo.Rows[0]["Billing_City"].ToString();
                    strStreetAddress = strStreetAddress + ", " + dtHeaderinfo.Rows[0]["Billing_State"].ToString();
                    strStreetAddress = strStreetAddress + " " + dtHeaderinfo.Rows[0]["Billing_Zipcode"].ToString();
                    strStreetAddress = strStreetAddress + " " + dtHeaderinfo.Rows[0]["Billing_Country"].ToString();
                    if (!string.IsNullOrEmpty(dtHeaderinfo.Rows[0]["Billing_Phone"].ToString()))
                        strStreetAddress = strStreetAddress + "<br/>" + dtHeaderinfo.Rows[0]["Billing_Phone"].ToString();
                    if (!string.IsNullOrEmpty(dtHeaderinfo.Rows[0]["Billing_Email"].ToString()))
                        strStreetAddress = strStreetAddress + "<br/>" + dtHeaderinfo.Rows[0]["Billing_Email"].ToString();
                }


                string path = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\";
                // Insert Header

                StreamReader sr = File.OpenText(path + "InoviceFormat.txt");

                string Answers = string.Empty;
                string str = string.Empty;

                while ((str = sr.ReadLine()) != null)
                {
                    Answers += str;
                }
                Answers = Answers.Replace("#Logo#", rootPath + "/Images/Dashboard/norvidor_logo.png");

                Answers = Answers.Replace("#BillingAddress#", strStreetAddress);
                string dueDate = "";

                // An empty Created_Date prints a non-breaking space and leaves dueDate empty.
                // Otherwise the date is written in long month form, and dueDate is "Net 30 " plus
                // the date 30 days later.
                if (Convert.ToString(dtHeaderinfo.Rows[0]["Created_Date"]) == String.Empty)
                {
                    Answers = Answers.Replace("#InvoiceDate#", "&nbsp;");
                }
                else
                {
                    Answers = Answers.Replace("#InvoiceDate#", Convert.ToDateTime(dtHeaderinfo.Rows[0]["Created_Date"]).ToString("MMMM dd, yyyy"));
                    dueDate = "Net 30 " + Convert.ToDateTime(dtHeaderinfo.Rows[0]["Created_Date"]).AddDays(30).ToShortDateString();
                }

                Answers = Answers.Replace("#InvoiceNumber#", dtHeaderinfo.Rows[0]["SubscriptionType_ID"].ToString());
                Answers = Answers.Replace("#PONumber#", Convert.ToString(dtHeaderinfo.Rows[0]["PurchaseOrder_No"]));
                int counter = 0;
                string rowsdynamic = "";

                for (int i = 0; i < dtOrderDetails.Rows.Count; i++)
                {
                    rowsdynamic = rowsdynamic + "<tr><td style='border-left: 1px solid black; font-weight:normal;'>" + dtOrderDetails.Rows[i]["Email_Description"].ToString() + "</td>";

                    // Only the first detail row gets the two-cell "$ amount" layout; later rows
                    // show the amount alone, right-aligned.
                    if (counter == 0)
                        rowsdynamic = rowsdynamic + "<td style='border-left: 1px solid black; border-right: 1px solid black; padding-right: 10px; font-weight:normal;'><table width='100%'><tr><td align='left'>$</td><td align='right'>" + dtOrderDetails.Rows[i]["Total_Amount"].ToString() + "</td></tr></table></td></tr>";
                    else
                        rowsdynamic = rowsdynamic + "<td align='right' style='border-left: 1px solid black;  border-right: 1px solid black; padding-right: 10px; font-weight:normal;'>" + dtOrderDetails.Rows[i]["Total_Amount"].ToString() + "</td></tr>";
                    counter++;

                    // A discount line in parentheses follows a row only when that row has a
                    // Discount_Code.
                    if (!string.IsNullOrEmpty(dtOrderDetails.Rows[i]["Discount_Code"].ToString()))
                    {
                        rowsdynamic += "<tr><td style='border-left: 1px solid black; font-weight:normal;'>" + dtOrderDetails.Rows[i]["Discount_Code"].ToString() + "  discount" + "</td><td align='right' style='border-left: 1px solid black; border-right: 1px solid black; padding-right: 10px; font-weight:normal;'>(" + dtOrderDetails.Rows[i]["Discount_Amount"].ToString() + ")" + "</td></tr>";
                    }

                    // Discount_Amount, Total_Amount and Billable_Amount are converted on every
                    // row, so each must hold numeric text; an empty value throws.
                    TotalDiscount = TotalDiscount + Convert.ToDecimal(dtOrderDetails.Rows[i]["Discount_Amount"].ToString());
                    OrderTotal = OrderTotal + Convert.ToDecimal(dtOrderDetails.Rows[i]["Total_Amount"].ToString());
                    totalAmount = totalAmount + Convert.ToDecimal(dtOrderDetails.Rows[i]["Billable_Amount"].ToString());
                }



                // Worked example: billable amounts 50 and 30 with 50 paid give a balance of 30, so
                // the due-date title and date are shown. With 80 paid the balance is 0 and both
                // tokens are blanked.
                decimal BalanceBill = totalAmount - PaidAmount;

                if (BalanceBill > 0)
                {
                    Answers = Answers.Replace("#DueDateTitle#", Convert.ToString(dtHeaderinfo.Rows[0]["DueDateTitle"]));
                    Answers = Answers.Replace("#DueDate#", dueDate);
                }
                else
                {
                    Answers = Answers.Replace("#DueDateTitle#", "");
                    Answers = Answers.Replace("#DueDate#", "");
                }

                Answers = Answers.Replace("#OrderDetailsRows#", rowsdynamic);


                Answers = Answers.Replace("#TotalBill#", totalAmount.ToString());
                Answers = Answers.Replace("#PaidBill#", PaidAmount.ToString());
                Answers = Answers.Replace("#BalanceBill#", BalanceBill.ToString());
                sr.Close();

                strBalanceDue = Answers;
                string serverDynamicFileName = HttpContext.Current.Server.MapPath("~");
                string serverDynamicFileName1 = serverDynamicFileName + "/temp/" + domain + "_Invoice_" + dtHeaderinfo.Rows[0]["SubscriptionType_ID"].ToString() + ".html";
                string serverDynamicFileName2 = rootPath + "/temp/" + domain + "_Invoice_" + dtHeaderinfo.Rows[0]["SubscriptionType_ID"].ToString() + ".html";
                string serverDynamicPDFFileName = serverDynamicFileName + "/temp/" + domain + "_Invoice_" + dtHeaderinfo.Rows[0]["SubscriptionType_ID"].ToString() + ".pdf";
                string servertempPath = domain + "_Invoice_" + dtHeaderinfo.Rows[0]["SubscriptionType_ID"].ToString() + ".pdf";
                uniqueID = HttpContext.Current.Server.MapPath("~").ToString() + "\\Upload\\Invoices\\" + servertempPath;
                try
                {
                    string ServerName = System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverIP");
                    UInt32 Port = Convert.ToUInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverPort"));

                    Winnovative.HtmlToPdfClient.HtmlToPdfConverter objhtmltopdf1 = new Winnovative.HtmlToPdfClient.HtmlToPdfConverter(ServerName, Port);
                    objhtmltopdf1.LicenseKey = System.Configuration.ConfigurationManager.AppSettings.Get("WinnovativePDFKey");
                    objhtmltopdf1.HtmlViewerWidth = 650;
                    objhtmltopdf1.PdfDocumentOptions.PdfPageSize = Winnovative.HtmlToPdfClient.PdfPageSize.A4;
                    objhtmltopdf1.PdfDocumentOptions.PdfPageOrientation = Winnovative.HtmlToPdfClient.PdfPageOrientation.Portrait;
                    objhtmltopdf1.PdfDocumentOptions.LeftMargin = 10;
                    objhtmltopdf1.PdfDocumentOptions.TopMargin = 10;
                    objhtmltopdf1.NavigationTimeout = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_NavigationTimeout"));
                    objhtmltopdf1.ConversionDelay = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_ConversionDelay"));

                    Byte[] downloadBytes = null;
                    string baseUrl = "";
                    downloadBytes = objhtmltopdf1.ConvertHtml(strBalanceDue.ToString(), baseUrl);
                    File.WriteAllBytes(uniqueID, downloadBytes);
                }
                catch (Exception err)
                {
                    // As in GenerateInvoice, a conversion failure is logged and the PDF path is
                    // still returned.
                    ErrorHandling("ERROR", "CommonBLL", "CreateInvoiceReport", err.Message, Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data));
                }
            }
            return uniqueID;
        }

        #endregion

        #region Survey
        /// <summary>
        /// Renders a survey as nested HTML tables: each question is numbered from Q1 and its answer
        /// options from 1, indented beneath it. There is one option query per question; a survey
        /// with no questions returns only the wrapper.
        /// </summary>
        public string BuildSurveyPreview(int surveyId)
        {
            DataTable dt = SurveyDAL.GetQuestionsBySurveyID(surveyId);
            string answers = "<html><head></head><body>";
            answers = answers + "<table width='100%' border='0' cellspacing='0' cellpadding='0' style='border: solid 2px #F4EBEB;'>";
            
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string Question = dt.Rows[i]["Text"].ToString();
                answers = answers + "<table><tr><td><b>Q" + (i+1) + ":</b> " + Question + "</td></tr>";
                DataTable dt2 = SurveyDAL.GetQuestionOptionsByQID(Convert.ToInt32(dt.Rows[i]["Question_ID"]));
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    string Answer = dt2.Rows[j]["Answer_Option"].ToString();               
                    answers = answers + "<tr><td style='padding-left:30px;'><b>" +(j+1) + ":</b> " + Answer + "</td></tr>";
                }
                answers = answers + "</table>";
            }
            answers = answers + "</table>";
            answers = answers + "</body></html>";
            return answers;
        }
        #endregion
        
        #region Messages

        /// <summary>
        /// Counts permission rows that grant the page. pagename is compared in lower case, while
        /// ModuleName is trimmed and compared case-sensitively against fixed names. "App Settings"
        /// grants the pages mobile app, messages and gallery. Example: rows Bulletins and Contacts
        /// with pagename "Contacts" give 1. A duplicated row counts twice, and GetPermissionAccess
        /// only checks for a count above 0.
        /// </summary>
        public int GetPrevilages(DataTable dtpermissions, string pagename)
        {
            int a = 0;
            if (dtpermissions.Rows.Count > 0)
            {
                for (int i = 0; i < dtpermissions.Rows.Count; i++)
                {
                    if (dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "Bulletins" && pagename.ToLower().ToString() == "bulletins")
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "EventCalendar" && pagename.ToLower().ToString() == "event calendar"))
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "App Settings" && (pagename.ToLower().ToString() == "mobile app" || pagename.ToLower().ToString() == "messages" || pagename.ToLower().ToString() == "gallery")))
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "Contacts" && pagename.ToLower().ToString() == "contacts"))
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "Manage Buttons" && pagename.ToLower().ToString() == "app buttons"))
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "Push Notifications" && pagename.ToLower().ToString() == "push notifications"))
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "Surveys" && pagename.ToLower().ToString() == "surveys"))
                        a = a + 1;
                    else if ((dtpermissions.Rows[i]["ModuleName"].ToString().Trim() == "Manage Message Receipt" && pagename.ToLower().ToString() == "blocked senders"))
                        a = a + 1;
                   
                }
            }
            return a;
        }

        #region Send Author Notifications

        /// <summary>
        /// Emails the item's content for approval: first to pUsername, then to each publisher whose
        /// Username differs from username. Each mail gets its own body built for that recipient's
        /// user id. The returned status is the last send's result, and exceptions propagate to the
        /// caller.
        /// </summary>
        public string SendAuthorNotifications(string username, int bulletinID, string typeName, int userID, string pUsername, string pagename, string domainName)
        {
            string msg = string.Empty;
            try
            {
                BusinessBLL objBusinessBLL = new BusinessBLL();
                DataTable dt = objBusinessBLL.GetAllPublishersofItem(userID, typeName, bulletinID);
                // The sender name shown in the subject comes from Session["C_USER_ID"], so that
                // key must be set.
                DataTable dtprof = objBusinessBLL.GetUserDetailsByUserID(Convert.ToInt32(HttpContext.Current.Session["C_USER_ID"].ToString()));
                string firstname = "";
                if (dtprof.Rows.Count > 0)
                {
                    firstname = dtprof.Rows[0]["Firstname"] + " " + dtprof.Rows[0]["Lastname"];
                }
                UtilitiesBLL objutil = new UtilitiesBLL();
                string emailinfo = "";
                DataTable dtEmailID = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(domainName, "EmailAccounts");
                if (dtEmailID.Rows.Count > 0)
                {
                    foreach (DataRow row in dtEmailID.Rows)
                    {
                        if (row[0].ToString() == "EmailInfo")
                        {
                            emailinfo = row[1].ToString();
                            // Stops at the first EmailInfo row, which becomes the From address.
                            break;
                        }
                    }
                }

                string data = GetAuthorContent(typeName, bulletinID, userID);
                string Type = "Content";

                // Type starts as "Content", or "survey" for surveys, and is replaced by the
                // module's tab name whenever GetAuthotTabName finds one.
                if ("survey" == typeName)
                {
                    Type = typeName;
                }

                Type = GetAuthotTabName(typeName, bulletinID, userID, Type);

                // The content HTML goes in last through #ContentBody#, after the template tokens
                // have been filled.
                string mailBody = GetEmailMessageBody(username, userID, typeName, bulletinID, domainName, Type).Replace("#ContentBody#", data);
                msg = objutil.SendTorderoEmail(emailinfo, pUsername, Type + " Created By " + firstname, mailBody, "", "", domainName);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["Username"].ToString() != username)
                        {
                            string emailId = dt.Rows[i]["Username"].ToString();
                            int userid = Convert.ToInt32(dt.Rows[i]["User_ID"].ToString());
                            // The body is rebuilt per publisher because the approval links carry
                            // the recipient's encrypted user id.
                            mailBody = GetEmailMessageBody(username, userid, typeName, bulletinID, domainName, Type).Replace("#ContentBody#", data);
                            msg = objutil.SendTorderoEmail(emailinfo, emailId, Type + " Created By " + firstname, mailBody, "", "", domainName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return msg;
        }
        /// <summary>
        /// Mails a profile's first user the account-representative notice, built from
        /// Representation.txt wrapped in CommonNotes.txt, with the vertical's display name and the
        /// profile's name filled in. Nothing is sent when the profile has no user rows.
        /// </summary>
        public void SendRepresentationEmail(int profileID,string verticalValue)
        {
            string verticalDomain = "";
            DataTable dtinfo = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(verticalValue, "VerticalNames");
            if (dtinfo.Rows.Count > 0)
            {
                foreach (DataRow row in dtinfo.Rows)
                {
                    if (row[0].ToString() == "NameForDisplay")
                    {
                        verticalDomain = row[1].ToString();
                        break;
                    }
                }
            }
            string emailID = "";
            DataTable dtEmailID = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(verticalValue, "EmailAccounts");
            if (dtEmailID.Rows.Count > 0)
            {
                foreach (DataRow row in dtEmailID.Rows)
                {
                    if (row[0].ToString() == "EmailInfo")
                    {
                        emailID = row[1].ToString();
                        break;
                    }
                }
            }
            string path = HttpContext.Current.Server.MapPath("~") + "\\EmailContent"+ verticalValue +"\\";
            // Both templates come from EmailContent followed directly by the vertical value, so
            // each vertical needs its own folder with these files.
            StreamReader sr = File.OpenText(path + "Representation.txt");
            StreamReader sr1 = File.OpenText(path + "CommonNotes.txt");
            string mailBody = string.Empty;
            string mailBody1 = string.Empty;

            string str = string.Empty;
            while ((str = sr1.ReadLine()) != null)
            {
                mailBody += str;
            }
            string s = string.Empty;
            // Representation lines keep their breaks as <BR>, while CommonNotes lines are joined
            // bare; the notes file is the outer HTML shell.
            while ((s = sr.ReadLine()) != null)
            {
                mailBody1 = mailBody1 + s + "<BR>";
            }
            DataTable dtuserdetails = BusinessDAL.GetuserdetailsByProfileID(profileID);
            if (dtuserdetails.Rows.Count > 0)
            {
                DataTable dtprofile = BusinessDAL.GetProfileDetailsByProfileID(profileID);
                // #msgBody# is replaced first, so the ## tokens inside the representation text are
                // filled by the replaces that follow.
                mailBody = mailBody.Replace("#msgBody#", mailBody1);
                mailBody = mailBody.Replace("##DomainName##", verticalDomain);
                mailBody = mailBody.Replace("##ProfileName##", dtprofile.Rows[0]["Profile_name"].ToString());
                mailBody = mailBody.Replace("##FirstName##", dtuserdetails.Rows[0]["Firstname"].ToString());
                sr.Close();
                sr1.Close();
                string subject = string.Empty;
                UtilitiesBLL objutil = new UtilitiesBLL();
                objutil.SendTorderoEmail(emailID, dtuserdetails.Rows[0]["Username"].ToString(), "Account Representative Details", mailBody, subject, "", verticalValue);
                sr.Dispose();
                sr1.Dispose();
            }
        }

        /// <summary>
        /// Builds the author-notification body: AuthorNotification.txt inside CommonNotes.txt, with
        /// three approval-page links. Requires Session["RootPath"] and Session["C_USER_ID"].
        /// </summary>
        private string GetEmailMessageBody(string userName, int userID, string typeName, int bulletinID, string domainName, string moduleName)
        {
            string rooturl = System.Web.HttpContext.Current.Session["RootPath"].ToString();


            string path = HttpContext.Current.Server.MapPath("~") + "\\EmailContent" + domainName + "\\";
            StreamReader sr = File.OpenText(path + "AuthorNotification.txt");
            StreamReader sr1 = File.OpenText(path + "CommonNotes.txt");
            string mailBody1 = string.Empty;
            string mailBody = string.Empty;

            string str = string.Empty;
            while ((str = sr1.ReadLine()) != null)
            {
                mailBody1 += str;
            }
            string s = string.Empty;
            while ((s = sr.ReadLine()) != null)
            {
                mailBody = mailBody + s + "<BR>";
            }
            string Type = "";
            // Maps typeName to a two-letter Type for the link; an unlisted typeName leaves Type
            // empty in the query string.
            if (typeName == "Bulletin")
                Type = "BL";
            else if (typeName == "Update")
                Type = "BU";
            else if (typeName == "Event")
                Type = "ET";
            else if (typeName == "survey")
                Type = "SU";
            else if (typeName == "custom module")
                Type = "CM";
            else if (typeName == "calendar addon")
                Type = "CA";

            mailBody1 = mailBody1.Replace("#RootUrl#", rooturl);
            // The message is placed into the shell first, so #Type#, #Username# and the link
            // tokens inside it are also replaced by the steps after this.
            mailBody1 = mailBody1.Replace("#msgBody#", mailBody);
            mailBody1 = mailBody1.Replace("#Type#", moduleName);
            mailBody1 = mailBody1.Replace("#Username#", userName);
            // After DES encryption, "=" and "+" are swapped for fixed text because both have
            // special meaning in a query string. The three links share the same query (TID, UID,
            // Type, CUserID) and differ only in their button image.
            mailBody = mailBody1.Replace("#Link#",
                "<a href='" + rooturl + "/ApprovalProcess.aspx?TID=" + EncryptDecrypt.DESEncrypt(bulletinID.ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "&UID=" +
                EncryptDecrypt.DESEncrypt(userID.ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "&Type=" + Type + "&CUserID=" + EncryptDecrypt.DESEncrypt(HttpContext.Current.Session["C_USER_ID"].ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") +"' target='_blank'><img src='" + rooturl + "/Images/preview_btn.gif'/></a>");
            mailBody =
                mailBody.Replace("#Link1#",
                    "<a href='" + rooturl + "/ApprovalProcess.aspx?TID=" + EncryptDecrypt.DESEncrypt(bulletinID.ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "&UID=" +
                    EncryptDecrypt.DESEncrypt(userID.ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "&Type=" + Type + "&CUserID=" + EncryptDecrypt.DESEncrypt(HttpContext.Current.Session["C_USER_ID"].ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "' target='_blank'><img src='" + rooturl + "/Images/approve_btn.gif'/></a>");
            mailBody =
                mailBody.Replace("#Link2#",
                    "<a href='" + rooturl + "/ApprovalProcess.aspx?TID=" + EncryptDecrypt.DESEncrypt(bulletinID.ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "&UID=" +
                    EncryptDecrypt.DESEncrypt(userID.ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "&Type=" + Type + "&CUserID=" + EncryptDecrypt.DESEncrypt(HttpContext.Current.Session["C_USER_ID"].ToString()).Replace("=", "irhmalli").Replace("+", "irhPASS") + "' target='_blank'><img src='" + rooturl + "/Images/reject_btn.gif'/></a>");
            sr.Close();
            sr1.Close();
            sr.Dispose();
            sr1.Dispose();
            return mailBody;
        }

        #endregion

        #region Author Notification Actions

        /// <summary>
        /// Sends the approve or reject notice to the user behind pUserID, with the CC users copied,
        /// and returns the mail status. Exceptions are logged through InBuiltDataBLL and an empty
        /// status is returned.
        /// </summary>
        public string SendApproveEmailToAuthor(string username, int bulletinID, string typeName, int userID, int pUserID, string pagename, string domainName, string pTitle, string remarks, string initials, int processType, int assocUser)
        {
            string msg = string.Empty;
            try
            {
                BusinessBLL objBusinessBLL = new BusinessBLL();
                DataTable dt = objBusinessBLL.GetAllApproveRejectCCUsers(pUserID, bulletinID, typeName,assocUser);
                DataTable dtprof = objBusinessBLL.GetUserDtlsByUserID(userID);

                string firstname = "";
                if (dtprof.Rows.Count > 0)
                {
                    firstname = dtprof.Rows[0]["Firstname"] + " " + dtprof.Rows[0]["Lastname"];
                }

                DataTable dtusrname = objBusinessBLL.GetUserDtlsByUserID(pUserID);
                string strUsrName = "";
                if (dtusrname.Rows.Count > 0)
                {
                    strUsrName = dtusrname.Rows[0]["Username"].ToString();
                }

                UtilitiesBLL objutil = new UtilitiesBLL();
                string emailinfo = "";
                DataTable dtEmailID = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(domainName, "EmailAccounts");
                if (dtEmailID.Rows.Count > 0)
                {
                    foreach (DataRow row in dtEmailID.Rows)
                    {
                        if (row[0].ToString() == "EmailInfo")
                        {
                            emailinfo = row[1].ToString();
                            break;
                        }
                    }
                }
                string CCEmails = "";

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string emailId = dt.Rows[i]["Username"].ToString();
                        if (!CCEmails.Contains(emailId))
                        {
                            if (CCEmails != "")
                                CCEmails = CCEmails + "," + emailId;
                            else
                                CCEmails = emailId;
                        }
                    }
                }

                string data = GetAuthorContent(typeName, bulletinID, userID);
                string Type = "Content";
                Type = GetAuthotTabName(typeName, bulletinID, userID, Type);
                int usrID = userID;

                string mailBody = "";
                string Subject = "Approved By ";
                // The subject says "Rejected By" only for the Rejected value;
                // GetApprovedMessageBody uses the approved template only for the Approved value,
                // and the rejected template for any other value.
                if (processType == Convert.ToInt32(ApprovalProcessTypes.Rejected))
                    Subject = "Rejected By ";
                mailBody = GetApprovedMessageBody(usrID, typeName, bulletinID, domainName, pTitle, username, processType, remarks, initials, Type).Replace("#ContentBody#", data);
                msg = objutil.SendTorderoEmail(emailinfo, strUsrName, Type + " " + Subject + firstname, mailBody, CCEmails, "", domainName);
            }
            catch (Exception ex)
            {

                InBuiltDataBLL objInBuiltDataBLL = new InBuiltDataBLL();
                objInBuiltDataBLL.ErrorHandling("ERROR", "ApprovalProcess.aspx.cs", "btnSave_Click", "Exception " + ex.Message.ToString(), "SendApproveEmailToAuthor", "", "");

            }
            return msg;
        }

        /// <summary>
        /// Returns the HTML to show for one item by typeName: bulletin and custom-module HTML,
        /// update text, a formatted event summary, a survey preview, or a calendar add-on
        /// description. Unknown types and missing rows give "".
        /// </summary>
        public string GetAuthorContent(string typeName, int bulletinID, int userID)
        {
            string bulletinHTML = string.Empty;

            if (typeName == "Bulletin")
            {
                DataTable dt = BulletinDAL.GetBulletinByID(bulletinID);
                if (dt.Rows.Count > 0)
                {
                    bulletinHTML = dt.Rows[0]["Bulletin_HTML"].ToString();
                }
            }
            else if (typeName == "Update")
            {
                DataTable dt = BusinessUpdatesDAL.UpdateBusinessUpdateDetails(bulletinID);
                if (dt.Rows.Count > 0)
                {
                    bulletinHTML = dt.Rows[0]["UpdatedText"].ToString();
                }
            }
            else if (typeName == "Event")
            {
                DataTable dt = EventCalendarDAL.GetCalendarEventDetails(bulletinID);
                if (dt.Rows.Count > 0)
                {
                    // Event dates are parsed from their string form and shown in 12-hour time with
                    // AM/PM.
                    DateTime eventStartDate = DateTime.Parse(dt.Rows[0]["EventStartDate"].ToString());
                    DateTime eventEndDate = DateTime.Parse(dt.Rows[0]["EventEndDate"].ToString());
                    bulletinHTML = "<br />Event Name:" + dt.Rows[0]["EventTitle"].ToString() + "<br /><br />";
                    bulletinHTML = bulletinHTML + "Event Start Date:" + eventStartDate.ToString("MMM dd yyyy hh:mm tt") + "<br /><br />";
                    bulletinHTML = bulletinHTML + "Event End Date:" + eventEndDate.ToString("MMM dd yyyy hh:mm tt") + "<br /><br />";
                    bulletinHTML += dt.Rows[0]["EventDesc"].ToString();
                }
            }
            else if (typeName == "survey")
            {
                bulletinHTML = BuildSurveyPreview(bulletinID);
            }
            else if (typeName == "custom module")
            {
                DataTable dt = AddOnDAL.GetCustomModuleByID(bulletinID);
                if (dt.Rows.Count > 0)
                {
                    bulletinHTML = dt.Rows[0]["Bulletin_HTML"].ToString();
                }
            }
            else if (typeName == "calendar addon")
            {
                DataTable dt = CalendarAddOnDAL.GetCalendarAddOnDetails(bulletinID);
                if (dt.Rows.Count > 0)
                {
                    bulletinHTML = dt.Rows[0]["EventDesc"].ToString();
                }
            }

            return bulletinHTML;
        }

        /// <summary>
        /// Replaces moduleName with the tab name the user gave the module, looked up by module key.
        /// Any type not listed, "custom module" included, is looked up as AddOn. When no row is
        /// found, moduleName is returned unchanged.
        /// </summary>
        public string GetAuthotTabName(string typeName, int bulletinID, int userID, string moduleName)
        {
            if (typeName == "Bulletin")
            {
                DataTable dt = WELMEVEXDAL.BusinessDAL.GetTabDetailsByModule("Bulletins", bulletinID, userID);
                if (dt.Rows.Count > 0)
                    moduleName = dt.Rows[0]["TabName"].ToString();
            }
            else if (typeName == "Update")
            {
                DataTable dt = WELMEVEXDAL.BusinessDAL.GetTabDetailsByModule("Updates", bulletinID, userID);
                if (dt.Rows.Count > 0)
                    moduleName = dt.Rows[0]["TabName"].ToString();
            }
            else if (typeName == "Event")
            {
                DataTable dt = WELMEVEXDAL.BusinessDAL.GetTabDetailsByModule("EventCalendar", bulletinID, userID);
                if (dt.Rows.Count > 0)
                    moduleName = dt.Rows[0]["TabName"].ToString();
            }
            else if (typeName == "survey")
            {
                DataTable dt = WELMEVEXDAL.BusinessDAL.GetTabDetailsByModule("Surveys", bulletinID, userID);
                if (dt.Rows.Count > 0)
                    moduleName = dt.Rows[0]["TabName"].ToString();
            }
            else if (typeName == "calendar addon")
            {
                DataTable dt = WELMEVEXDAL.BusinessDAL.GetTabDetailsByModule("CalendarAddOn", bulletinID, userID);
                if (dt.Rows.Count > 0)
                    moduleName = dt.Rows[0]["TabName"].ToString();
            }
            else
            {
                DataTable dt = WELMEVEXDAL.BusinessDAL.GetTabDetailsByModule("AddOn", bulletinID, userID);
                if (dt.Rows.Count > 0)
                    moduleName = dt.Rows[0]["TabName"].ToString();
            }
            return moduleName;
        }

        /// <summary>
        /// Fills the approved or rejected template inside CommonNotes.txt with type, title,
        /// approver name, initials and remarks. Requires Session["RootPath"]; the initials token is
        /// spelled #Initiails# and the template must use the same spelling.
        /// </summary>
        public string GetApprovedMessageBody(int userID, string typeName, int bulletinID, string domainName, string pTitle, string pApproveName, int processType, string remarks, string initial, string moduleName)
        {
            string rooturl = System.Web.HttpContext.Current.Session["RootPath"].ToString();
            string path = HttpContext.Current.Server.MapPath("~") + "\\EmailContent" + domainName + "\\";

            StreamReader sr = null;
            if (processType == Convert.ToInt32(ApprovalProcessTypes.Approved))
                sr = File.OpenText(path + "ApprovedNotification.txt");
            else
                sr = File.OpenText(path + "RejectedNotification.txt");

            StreamReader sr1 = File.OpenText(path + "CommonNotes.txt");
            string mailBody1 = string.Empty;
            string mailBody = string.Empty;

            string str = string.Empty;
            while ((str = sr1.ReadLine()) != null)
            {
                mailBody1 += str;
            }
            string s = string.Empty;
            while ((s = sr.ReadLine()) != null)
            {
                mailBody = mailBody + s + "<BR>";
            }

            mailBody1 = mailBody1.Replace("#RootUrl#", rooturl);
            mailBody1 = mailBody1.Replace("#msgBody#", mailBody);
            mailBody1 = mailBody1.Replace("#Type#", moduleName);
            mailBody1 = mailBody1.Replace("#Title#", pTitle);
            mailBody1 = mailBody1.Replace("#Username#", pApproveName);
            mailBody1 = mailBody1.Replace("#Initiails#", initial);
            mailBody1 = mailBody1.Replace("#Remarks#", remarks);
            sr.Close();
            sr1.Close();
            sr.Dispose();
            sr1.Dispose();
            return mailBody1;
        }
        #endregion
        #endregion

        #region Gettings Urls

        public string CreateAdminDomain(string url)
        {
            string address = url;
            string hostName = new Uri(address).Host.ToLower(); // www.bbc.co.uk
            int tldPos = hostName.LastIndexOf('.');
            int lastPos = 3;  // "www".Length
            // lastPos starts at 3 so the first pass always runs; afterwards the loop continues
            // only while the label between two dots is at most two characters.
            while (tldPos > 0 && tldPos >= lastPos - 3) // for "www" fixed length.  
            {
                lastPos = tldPos;
                tldPos = hostName.LastIndexOf('.', lastPos - 1);
            }
            string topDomain = hostName.Substring(tldPos + 1);  // uk  
            string[] d = topDomain.Split('.');
            string dom = topDomain.Replace(".", "");
            return dom;
        }

        /// <summary>
        /// Same host reduction as CreateAdminDomain, dots removed, with no session side effects.
        /// </summary>
        public string CreateDomainUrlString(string url)
        {
            string hostName = new Uri(url).Host.ToLower(); // www.bbc.co.uk
            int tldPos = hostName.LastIndexOf('.');
            int lastPos = 3;  // "www".Length
            while (tldPos > 0 && tldPos >= lastPos - 3) // for "www" fixed length.  
            {
                lastPos = tldPos;
                tldPos = hostName.LastIndexOf('.', lastPos - 1);
            }
            string topDomain = hostName.Substring(tldPos + 1);  // uk  
            string[] d = topDomain.Split('.');
            string dom = topDomain.Replace(".", "");
            return dom;
        }

        public string GetDomainUrlWithOut(string url)
        {
            //To check with Inschool country
            if (url.ToLower().Contains("inschoolhub") && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CheckInschoolHubCountry"]))
            {
                // The forwarded-for header is preferred and REMOTE_ADDR is the fallback; the
                // header value is passed on unchanged, even when it lists several addresses.
                string userIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (userIP == "" || userIP == null)
                    userIP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                DataTable dt = GetLocation(userIP);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        string countryName = dt.Rows[0]["CountryName"].ToString();
                        // Any country name containing "india" picks the .in site, and every other
                        // result picks .com. A failed lookup (null or no rows) keeps the original
                        // URL.
                        if (countryName.ToLower().Contains("india"))
                            url = "http://www.inschoolhub.in";
                        else
                            url = "http://www.inschoolhub.com";
                    }
                }
            }

            string hostName = new Uri(url).Host.ToLower(); // www.bbc.co.uk
            int tldPos = hostName.LastIndexOf('.');
            int lastPos = 3;  // "www".Length
            while (tldPos > 0 && tldPos >= lastPos - 3) // for "www" fixed length.  
            {
                lastPos = tldPos;
                tldPos = hostName.LastIndexOf('.', lastPos - 1);
            }
            string topDomain = hostName.Substring(tldPos + 1);  // uk  
            string[] d = topDomain.Split('.');
            string dom = Convert.ToString(d[0]);
            return dom;
        }


        /// <summary>
        /// Derives the vertical key the same way as CreateAdminDomain, after the same country
        /// switch as GetDomainUrlWithOut. It then stores the key as Session["VerticalDomain"] and
        /// the vertical's RootPath as Session["RootPath"], which later template and mail methods
        /// read.
        /// </summary>
        public string CreateDomainUrl(string url)
        {
            //To check with Inschool country
            if (url.ToLower().Contains("inschoolhub") && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CheckInschoolHubCountry"]))
            {
                string userIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (userIP == "" || userIP == null)
                    userIP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                DataTable dt = GetLocation(userIP);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        string countryName = dt.Rows[0]["CountryName"].ToString();
                        if (countryName.ToLower().Contains("india"))
                            url = "http://www.inschoolhub.in";
                        else
                            url = "http://www.inschoolhub.com";
                    }
                }
            }

            string hostName = new Uri(url).Host.ToLower(); // www.bbc.co.uk
            int tldPos = hostName.LastIndexOf('.');
            int lastPos = 3;  // "www".Length
            while (tldPos > 0 && tldPos >= lastPos - 3) // for "www" fixed length.  
            {
                lastPos = tldPos;
                tldPos = hostName.LastIndexOf('.', lastPos - 1);
            }
            string topDomain = hostName.Substring(tldPos + 1);  // uk  
            string[] d = topDomain.Split('.');
            string dom = topDomain.Replace(".", "");
            if (dom != "")
            {
                HttpContext.Current.Session["VerticalDomain"] = dom;
                DataTable dt = WELMEVEXDAL.CommonDAL.GetVerticalConfigsByType(dom, "Paths");
                if (dt.Rows.Count > 0)
                {
                    // Every row is scanned without a break, so the last RootPath row wins; with no
                    // such row the previous session value is kept.
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row[0].ToString() == "RootPath")
                            HttpContext.Current.Session["RootPath"] = row[1].ToString();
                    }
                }
            }
            return dom;
        }

        /// <summary>
        /// Looks up an IP address with the ipinfodb city API in XML form and returns the first
        /// table, whose CountryName column the domain methods read. Any failure, network or
        /// parsing, returns null.
        /// </summary>
        public DataTable GetLocation(string ipaddress)
        {
            string url;
            string key = "YOUR_IPINFODB_API_KEY";

            url = @"http://api.ipinfodb.com/v3/ip-city/?key={0}&ip={1}&format=xml";

            url = string.Format(url, key, ipaddress);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
                    // DTD processing is prohibited, so a response with a DTD fails to parse and
                    // ends in the null return.
                    reader.DtdProcessing = DtdProcessing.Prohibit;

                    DataSet ds = new DataSet();
                    ds.ReadXml(reader);
                    return ds.Tables[0];
                }
            }
            catch { return null; }

        }
        #endregion

        #region Bulletins


        /// <summary>
        /// Returns the package choices for sign-up: an empty value lists the full packages for the
        /// vertical, and any other value lists the sub-app package. Prices come from app settings.
        /// Example: a setting of "99" gives Description "Sub App - $99" and Value "99.00".
        /// </summary>
        public List<SubPackages> GetSubPackages(string value, string vertical = "")
        {
            List<SubPackages> packages = new List<SubPackages>();

            if (value == "")
            {
                // Vertical names are matched by lower-case substring, so the check is not
                // case-sensitive.
                if (vertical.ToLower().Contains("twovie"))
                {
                    packages.Add(new SubPackages()
                    {
                        Description = "Premium Plus - $" + System.Configuration.ConfigurationManager.AppSettings["twoviepkg"],
                        Value = System.Configuration.ConfigurationManager.AppSettings["twoviepkg"] + ".00",
                    });
                    packages.Add(new SubPackages()
                    {
                        Description = "Premium Plus With Branded App - $" + System.Configuration.ConfigurationManager.AppSettings["twoviepkgBranded"],
                        Value = System.Configuration.ConfigurationManager.AppSettings["twoviepkgBranded"] + ".00",
                    });
                }
                else
                {
                    packages.Add(new SubPackages()
                    {
                        Description = "Premium Plus With Branded App - $" + System.Configuration.ConfigurationManager.AppSettings["uspdhubpkgBranded"],
                        Value = System.Configuration.ConfigurationManager.AppSettings["uspdhubpkgBranded"] + ".00",
                    });
                }
            }
            else
            {
                if (vertical.ToLower().Contains("inschool"))
                {
                    packages.Add(new SubPackages()
                    {
                        Description = "Sub App - $" + System.Configuration.ConfigurationManager.AppSettings["InSchoolHubYearPackageSub"],
                        Value = System.Configuration.ConfigurationManager.AppSettings["InSchoolHubYearPackageSub"] + ".00",
                    });
                }
                else
                {
                    packages.Add(new SubPackages()
                    {
                        Description = "Sub App - $" + System.Configuration.ConfigurationManager.AppSettings["uspdhubpkgSub"],
                        Value = System.Configuration.ConfigurationManager.AppSettings["uspdhubpkgSub"] + ".00",
                    });
                }
            }
            return packages;

        }

        /// <summary>
        /// Produces a short plain-text social description: it takes the first &lt;br&gt;-separated
        /// line that still has text after cleaning. Cleaned text over 160 characters is cut at a
        /// space between 140 and 159 characters, or hard at 140.
        /// </summary>
        public string GetSocialDescription(string description)
        {
            string outPut = "";

            // Only "<br>" and "<BR>" split lines; forms such as "<br/>" stay inside a line and are
            // turned into spaces by the tag stripping.
            description = description.Replace("<BR>", "<br>");
            string result = "";
            foreach (string line in description.Split(new string[] { "<br>" }, StringSplitOptions.None))
            {
                result = ReplaceSpecialCharacter(line.ToString());
                if (result != "")
                {
                    outPut = line.ToString();
                    break;
                }
            }
            string cleanInput = ReplaceSpecialCharacter(result);
            bool contains = false;
            if (cleanInput.Length > 160)
            {
                // The loop tests the character before each cut position from 139 to 158, and the
                // output keeps that trailing space. Example: if the first space in that range is
                // at index 144, the first 145 characters are returned.
                for (int i = 140; i < 160; i++)
                {
                    if (cleanInput.Substring(0, i).EndsWith(" "))
                    {
                        outPut = cleanInput.Substring(0, i);
                        contains = true;
                        break;
                    }
                }
                if (!contains)
                {
                    outPut = cleanInput.Substring(0, 140);
                }
            }
            else
            {
                outPut = cleanInput;
            }
            return outPut;
        }

        /// <summary>
        /// Turns a fragment into plain text: tags become spaces, apostrophes and &amp;nbsp; become
        /// spaces, and &amp;amp; or a bare &amp; becomes "and", with surrounding spaces trimmed.
        /// Example: "&lt;b&gt;Tom &amp;amp; Jerry&lt;/b&gt;" gives "Tom and Jerry";
        /// "Tom&amp;amp;Jerry" gives "TomandJerry".
        /// </summary>
        public string ReplaceSpecialCharacter(string inputString)
        {
            inputString = inputString.Replace("<A href=\"http://tr\" target=_blank></A>&nbsp;", "");
            inputString = Regex.Replace(inputString, @"<[^>]*>", " ");
            inputString = inputString.Replace("'", " ");
            inputString = inputString.Replace("&nbsp;", " ");
            inputString = inputString.Replace("&amp;", "and");
            inputString = inputString.Replace("&", "and");
            inputString = inputString.Replace("&amp;amp;", "and");
            inputString = inputString.Replace("&amp;yen;", "and");
            if (inputString.StartsWith("&yen;"))
            {
                inputString = inputString.Substring(5, inputString.Length - 5);
            }
            return inputString.Trim();
        }

        /// <summary>
        /// Shortens a URL with the Google URL shortener API, using the key from
        /// GoogleKeyShortenUrl. Returns "" on any failure, and callers treat "" as "keep the long
        /// URL" or store it as is.
        /// </summary>
        public string longurlToshorturl(string longurl)
        {
            longurl = longurl.Replace("&amp;", "&");
            // Written as a LOG entry, which ErrorHandling records only when IsErrorLog is true.
            ErrorHandling("LOG ", "CommonBLL.cs", "longurlToshorturl",  string.Empty, string.Empty, string.Empty, string.Empty);
            string googleUrlshortAPIKey = System.Configuration.ConfigurationManager.AppSettings.Get("GoogleKeyShortenUrl");
            string shorturl = "";
            HttpWebRequest translateRequest = (HttpWebRequest)WebRequest.Create("https://www.googleapis.com/urlshortener/v1/url?key="+googleUrlshortAPIKey);
            translateRequest.ContentType = "application/json";
            translateRequest.Method = "POST";
            translateRequest.ServicePoint.Expect100Continue = false;
            translateRequest.Headers.Add("Cache-Control", "no-cache");
            try
            {
               

                using (StreamWriter swJSON = new StreamWriter(translateRequest.GetRequestStream()))
                {
                    // The URL is placed into the JSON body by plain concatenation, with no
                    // escaping.
                    string jsonData = "{\"longUrl\":\"" + longurl + "\"}";
                    swJSON.Write(jsonData);
                }
                HttpWebResponse translateResponse = (HttpWebResponse)translateRequest.GetResponse();
                using (StreamReader sr = new StreamReader(translateResponse.GetResponseStream()))
                {
                    string res = sr.ReadToEnd();
                    // Parsing depends on the response layout: the second comma-separated piece
                    // must hold the id field with its value starting nine characters in, and the
                    // quotes are then removed.
                    shorturl = res.Split(',')[1].ToString().Substring(9);
                    shorturl = shorturl.Replace("\"", "");
                    sr.Close();
                    sr.Dispose();
                }

                return shorturl;
            }
            catch (WebException wex)
            {
                ErrorHandling("ERROR ", "CommonBLL.cs", "longurlToshorturl", "", Convert.ToString(wex.StackTrace), Convert.ToString(wex.InnerException), Convert.ToString(wex.Data));
                return shorturl;
            }
            catch (Exception eex)
            {

                ErrorHandling("ERROR ", "CommonBLL.cs", "longurlToshorturl", Convert.ToString(eex.Message), Convert.ToString(eex.StackTrace), Convert.ToString(eex.InnerException), Convert.ToString(eex.Data));

                return shorturl;
            }
        }

        #endregion

        #region Includes

        /// <summary>
        /// Looks up one vertical config value for a profile: vertical by profile, country from the
        /// profile's Profile_County column (trimmed), domain from both, then the first row whose
        /// Name matches pConfigName ignoring case. Returns "" when none matches; the profile row
        /// must exist.
        /// </summary>
        public string GetConfigSettings(string pProfileID,string pType, string pConfigName)
        {
            string valueName = "";
            string verticalname = WELMEVEXDAL.MServiceDAL.GetVerticalNameByProfileID(Convert.ToInt32(pProfileID));
            DataTable dtprof = BusinessDAL.GetProfileDetailsByProfileID(Convert.ToInt32(pProfileID));
            string countryCode = Convert.ToString(dtprof.Rows[0]["Profile_County"]);
            string domainName = GetDomainNameByCountryVertical(verticalname, countryCode.Trim());
            DataTable dt = GetVerticalConfigsByType(domainName, pType);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToString(dt.Rows[i]["Name"]).ToLower()== pConfigName.ToLower())
                    {
                        valueName = Convert.ToString(dt.Rows[i]["Value"]).Trim();
                        break;
                    }
                }
            }

            return valueName;
        }

        /// <summary>
        /// Sends one HTML mail through SMTP. Host and password come from the vertical's SMTPServer
        /// configs, and user name and port from app settings. Returns "SUCCESS", or the exception
        /// message on any failure.
        /// </summary>
        public string SendWowzzyEmail(string fromEmail, string toEmail, string subject, string message, string cCemail
            , string fromDisplayName, string domainName,string pProfileID,string attachmentFilePath)
        {
            string msg = "";
            try
            {
                MailMessage mailMessage = new MailMessage();
                SmtpClient smtpServer = new SmtpClient();
                string smtpPassword = "";

                DataTable dt = GetVerticalConfigsByType(domainName, "SMTPServer");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToString(dt.Rows[i]["Name"]) == "SmtpServerName")
                    {
                        smtpServer.Host =Convert.ToString(dt.Rows[i]["Value"]);
                        break;
                    }
                }
                 smtpPassword = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToString(dt.Rows[i]["Name"]) == "SmtpServerCr")
                    {
                        // The stored password is decrypted with DESDecrypt before it is used as
                        // the credential.
                        smtpPassword = Convert.ToString(dt.Rows[i]["Value"]);
                        break;
                    }
                }

                //To emails
                string[] toAddress = toEmail.Split(',');
                // Recipients are split on commas and trimmed; an empty entry, such as one left by
                // a trailing comma, makes MailAddress throw and ends in the returned error
                // message.
                for (int i = 0; i < toAddress.Length; i++)
                {
                    mailMessage.To.Add(new MailAddress(toAddress[i].Trim()));
                }

                //CC emails
                if (cCemail != "")
                {
                    string[] ccAddress = cCemail.Split(',');
                    for (int i = 0; i < ccAddress.Length; i++)
                    {
                        mailMessage.CC.Add(new MailAddress(ccAddress[i].Trim()));
                    }
                }

                //attachments
                if (attachmentFilePath.Trim() != "")
                {
                    Attachment attachment = new Attachment(attachmentFilePath);
                    mailMessage.Attachments.Add(attachment);
                }

                string userName = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Username"));
                smtpServer.Port = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Port"));
                smtpServer.Credentials = (ICredentialsByHost)new NetworkCredential(userName, EncryptDecrypt.DESDecrypt(smtpPassword));

                mailMessage.From = new MailAddress(fromEmail, fromDisplayName);
                mailMessage.Body = message;
                mailMessage.IsBodyHtml = true;
                mailMessage.Priority = MailPriority.Normal;
                mailMessage.Subject = subject;

                smtpServer.Send(mailMessage);
                msg = "SUCCESS";
            }
            catch (Exception exc)
            {
                msg = exc.Message;
            }
            return msg;

        }

        /// <summary>
        /// Forwards an activity log entry, with its own created date, straight to CommonDAL.
        /// </summary>
        public void InsertUserActivityLog(string pDescription, string pNavigationLink, int pUserID,
            int pProfileID, DateTime pCreatedDate, int pCreatedBy)
        {
            CommonDAL.InsertUserActivityLog(pDescription, pNavigationLink, pUserID, pProfileID, pCreatedDate, pCreatedBy);
        }

        /// <summary>
        /// Appends an entry to a text log under Upload/ErrorLog, creating the folder if needed.
        /// Entries typed exactly "LOG " (trailing space) are written only when IsErrorLog is true;
        /// every other type is always written.
        /// </summary>
        public void ErrorHandling(string errorType,string pPageName, string methodName, string message, 
            string strackTrace, string innerException, string data)
        {

            if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("IsErrorLog")) || errorType != "LOG ")
            {
                string logFilepath = "";
                string logPath = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\ErrorLog\\";

                if (!System.IO.Directory.Exists(logPath))
                {
                    System.IO.Directory.CreateDirectory(logPath);
                }

                StreamWriter strWriter;
                // The file name is the year, month and day numbers joined without separators or
                // padding, then "_CommonBLL_ErrorLog.txt", so entries from the same day share a
                // file.
                logFilepath = logPath + System.DateTime.Now.Year + System.DateTime.Now.Month + System.DateTime.Now.Day +
                             "_CommonBLL_ErrorLog.txt";
                if (File.Exists(logFilepath))
                {
                    strWriter = new StreamWriter(logFilepath, true);
                }
                else
                {
                    strWriter = File.CreateText(logFilepath);
                }

                strWriter.WriteLine("================================" + System.DateTime.Now.ToShortDateString() + " " +
                                    System.DateTime.Now.ToLongTimeString() + "================================");
                strWriter.WriteLine(" ");
                strWriter.WriteLine("Type : " + errorType);
                strWriter.WriteLine(" ");
                strWriter.WriteLine("Page Name : " + pPageName);
                strWriter.WriteLine(" ");
                strWriter.WriteLine("Method Name : " + methodName);
                strWriter.WriteLine(" ");
                strWriter.WriteLine("MESSAGE : " + message);
                strWriter.WriteLine(" ");
                strWriter.WriteLine("STACKTRACE : " + strackTrace);
                strWriter.WriteLine(" ");
                strWriter.WriteLine("INNEREXCEPTION : " + innerException);
                strWriter.WriteLine(" ");
                strWriter.WriteLine("DATA : " + data);
                strWriter.WriteLine(" ");
                strWriter.Close();
            }
        }
        #endregion


        /// <summary>
        /// True when the user's permission rows grant the page according to GetPrevilages; no rows
        /// means false.
        /// </summary>
        public bool GetPermissionAccess(int userID,string pageName)
        {
            bool result = false;
            DataTable dtpermissions = AgencyDAL.GetPermissionsById(userID);
            if (dtpermissions.Rows.Count > 0)
            {
                int c = GetPrevilages(dtpermissions, pageName);
                if (c > 0)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the current time shifted by the profile's time zone offset, falling back to the
        /// Windows zone id "Pacific Standard Time". The offset's hours and minutes are added
        /// separately, so +5:30 adds 5 h then 30 min, and −3:30 adds −3 h and −30 min. The result
        /// keeps DateTimeKind.Utc.
        /// </summary>
        public DateTime ConvertToUserTimeZone(int profileID)
        {
            DataTable dtProfileDetails = BusinessDAL.GetProfileDetailsByProfileID(profileID);
            string timeZoneId = "Pacific Standard Time";

            if (dtProfileDetails.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(dtProfileDetails.Rows[0]["Time_ZoneId"].ToString()))
                    timeZoneId = dtProfileDetails.Rows[0]["Time_ZoneId"].ToString();
            }

            DateTime userDate = DateTime.UtcNow;

            // An unknown Time_ZoneId makes FindSystemTimeZoneById throw TimeZoneNotFoundException,
            // which is not caught here.
            TimeZoneInfo tzUserDetails =TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            TimeSpan userOffset = tzUserDetails.GetUtcOffset(userDate);
            int hours = userOffset.Hours;
            int minutes = userOffset.Minutes;

            userDate = userDate.AddHours(hours).AddMinutes(minutes);


            return userDate;

        }


        /// <summary>
        /// Treats dtuserDate as UTC and converts it to Pacific time; a value whose Kind is Local
        /// makes ConvertTimeFromUtc throw ArgumentException.
        /// </summary>
        public DateTime ConvertUserTimeZoneToPST(DateTime dtuserDate)
        {
            string timeZoneId = "Pacific Standard Time";
            DateTime dt = DateTime.UtcNow;

            dt = TimeZoneInfo.ConvertTimeFromUtc(dtuserDate, TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));

            return dt;

        }

        /// <summary>
        /// pUserModuleID defaults to 0 for callers that check a button type without a specific
        /// module.
        /// </summary>
        public bool DisplayOn_OffSettingsContent(int pUserID, string pButtonType,int pUserModuleID=0)
        {
            bool isShow = BusinessDAL.CheckModuleDisplayOnOff(pUserID, pButtonType, pUserModuleID);
            return isShow;
        }

        /// <summary>
        /// Returns the DAL's display type string; UserModuleID defaults to 0 as above.
        /// </summary>
        public string DisplayOrderType(int pUserID, string pButtonType,int UserModuleID=0)
        {
            string displayType = BusinessDAL.CheckModuleDisplayType(pUserID, pButtonType,UserModuleID);
            return displayType;
        }
       
        /// <summary>
        /// Gives a sub-app the parent's logo: copies the parent's {pid}_thumb{ext} into the sub-app
        /// folder as {subpid}_thumb{ext}, overwriting, then records "{subpid}{ext}" and the
        /// parent's short/long flag on the sub-app. Example: parent 10 with "10.png" and sub-app 20
        /// give 20_thumb.png and "20.png".
        /// </summary>
        public void ParentLogoCopyToSubApp(int pParentPID, int pSubApp_PID, int pSubApp_UserID)
        {
            BusinessBLL objBusinessBLL = new BusinessBLL();

            string ext = "";
            bool isShortLogo=true;
            DataTable dtprof = objBusinessBLL.GetProfileDetailsByProfileID(Convert.ToInt32(pParentPID));

            string logoPath = Convert.ToString(dtprof.Rows[0]["Profile_logo_path"]);
            isShortLogo = Convert.ToBoolean(dtprof.Rows[0]["IsShortLogo"]);

            // Nothing happens when the parent has no logo path. Copy errors are swallowed, and the
            // profile is updated even when the parent thumbnail file does not exist.
            if (logoPath != string.Empty)
            {
                ext = System.IO.Path.GetExtension(logoPath);

                if (!System.IO.Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + pSubApp_PID))
                {
                    System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + pSubApp_PID);
                }

                string destinationLogo = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + pParentPID + "\\" + pParentPID + "_thumb" + ext;
                string destinationLogoName = System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\Logos\\" + pSubApp_PID + "\\" + pSubApp_PID + "_thumb" + ext;
                try
                {
                    if (File.Exists(destinationLogo))
                    {
                        File.Copy(destinationLogo, destinationLogoName, true);
                    }
                }
                catch (Exception ex) { }
                                                
                string finalLogoName = Convert.ToString(pSubApp_PID + ext);
                objBusinessBLL.UpdateBusinessProfileLogo(finalLogoName, pSubApp_PID, pSubApp_UserID, pSubApp_UserID);
                objBusinessBLL.UpdateShortorLongLogo(pSubApp_UserID, isShortLogo);
            }
        }

        /// <summary>
        /// Formats an event period. Equal start and end give one date with "(All day)". Otherwise
        /// each end shows 12-hour time, except that a midnight start shows the date only and a
        /// midnight end shows the date plus "(All day)". Example: 00:00 to 00:00 on later days
        /// reads "&lt;start&gt; to &lt;end&gt; (All day)".
        /// </summary>
        public string GetEventAdjustDate(DateTime dtStartDateTime, DateTime dtEndDateTime)
        {
            string eventDate = string.Empty;
            if (dtStartDateTime == dtEndDateTime)
            {
                eventDate = dtStartDateTime.ToString("MMM dd yyyy") + " (All day)";
            }
            else
            {
                string eventStartUTC = dtStartDateTime.ToString("MMM dd yyyy hh:mm tt");
                string eventEndUTC = dtEndDateTime.ToString("MMM dd yyyy hh:mm tt");

                if ((dtStartDateTime.Hour <= 0) && (dtStartDateTime.Minute <= 0))
                    eventStartUTC = dtStartDateTime.ToString("MMM dd yyyy");

                if ((dtEndDateTime.Hour <= 0) && (dtEndDateTime.Minute <= 0))
                    eventEndUTC = dtEndDateTime.ToString("MMM dd yyyy") + " (All day)";

                eventDate = eventStartUTC + " to " + eventEndUTC;
            }
            return eventDate;
        }

        #region Shorten urls
        /// <summary>
        /// Shortens links inside HTML. A URL preceded by "href" is replaced everywhere in the
        /// string by its short form. A URL right after a "block;\"&gt;" style text is wrapped in an
        /// anchor. Image links, src attributes, upload logo and located-image paths and
        /// video-format URLs are left alone.
        /// </summary>
        public string ReplaceShortURltoHtmlString(string pHtmlString)
        {
            Regex regex;
            MatchCollection matches;
            string matchesUrl,strUrl;
            InBuiltDataBLL objInBuiltDataBll;

            try
            {
                // Input escaped with the "&lt;_" convention is turned back into markup first, so
                // the regex sees real tags.
                if (pHtmlString.StartsWith("&lt;_"))
                {
                    pHtmlString = pHtmlString.Replace("&lt;_", "<");
                    pHtmlString = pHtmlString.Replace("&gt;_", ">");
                    pHtmlString = pHtmlString.Replace("&quots;_", "'");
                }

                regex = new Regex(@"http(s)?://([\w+?\.\w+])+([a-zA-Z0-9\~\!\@\#\$\%\^\&amp;\*\(\)_\-\=\+\\/\?\.\:\;'\,]*)?", RegexOptions.IgnoreCase);
                matches = regex.Matches(pHtmlString);

                foreach (Match match in matches)
                {
                    // A URL at position 0 is skipped, and IndexOf finds the first occurrence, so
                    // every repeat of a URL is judged by the context of its first appearance.
                    if (pHtmlString.IndexOf(match.ToString()) > 0)
                    {

                        matchesUrl = pHtmlString.Substring(Convert.ToInt32(pHtmlString.IndexOf(match.ToString())) - 8, match.Length + 8);
                        if (!matchesUrl.Contains("src") && !matchesUrl.Contains(".png") && !matchesUrl.Contains(".jpeg") && !matchesUrl.Contains(".jpg") && !matchesUrl.Contains(".gif") && !matchesUrl.Contains(".bmp") && !matchesUrl.Contains(".tiff") && !matchesUrl.Contains(".exif") && !matchesUrl.Contains(".bpg"))
                        {
                            if (!matchesUrl.ToLower().Contains("upload/locatedimages") && !matchesUrl.ToLower().Contains("upload/logo") && !matchesUrl.ToLower().Contains("videoformat"))
                            {
                                if (matchesUrl.Contains("href"))
                                {
                                    strUrl = longurlToshorturl(Convert.ToString(match));

                                    // When shortening fails, the original URL is kept, so the
                                    // replace below leaves it unchanged.
                                    if (string.IsNullOrEmpty(strUrl))
                                        strUrl = Convert.ToString(match);

                                    if (strUrl.Contains("+target="))
                                    {
                                        strUrl = strUrl.Replace("+target=", "");
                                    }
                                    pHtmlString = pHtmlString.Replace(Convert.ToString(match), strUrl);

                                }else if (matchesUrl.Contains("ock;"))
                                {
                                    strUrl = longurlToshorturl(Convert.ToString(match));

                                    if (string.IsNullOrEmpty(strUrl))
                                        strUrl = Convert.ToString(match);

                                    if (strUrl.Contains("+target="))
                                    {
                                        strUrl = strUrl.Replace("+target=", "");
                                    }
                                    // Both spacings of the style text before the URL are handled;
                                    // each is rewritten to the same anchor markup.
                                    pHtmlString = pHtmlString.Replace("block;\">" + Convert.ToString(match),
                                         "block;\"><a target='_blank' href='" + strUrl + "'>" + strUrl + "</a>");
                                    pHtmlString = pHtmlString.Replace("block; \">" + Convert.ToString(match),
                                   "block;\"><a target='_blank' href='" + strUrl + "'>" + strUrl + "</a>");

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objInBuiltDataBll = new InBuiltDataBLL();
                objInBuiltDataBll.ErrorHandling("ERROR", "ReplaceShortURltoHtmlString.cs", "CommonBLL()", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));

            }

            return pHtmlString;
        }

       
        #endregion

        #region Generate files
        /// <summary>
        /// Replaces each run of characters invalid in file names with one underscore, then removes
        /// semicolons and commas. Example: "a/b:c;d,e.txt" gives "a_b_cde.txt".
        /// </summary>
        public string MakeValidFileName(string fileName)
        {
            string invalidChars = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
            string invalidReStr = string.Format(@"[{0}]+", invalidChars);
            fileName = System.Text.RegularExpressions.Regex.Replace(fileName, invalidReStr, "_").Replace(";", "").Replace(",", "");
            return fileName;
        }

        

        /// <summary>
        /// Makes a fixed-size JPEG-named thumbnail,
        /// Upload/AppThumbs/{moduleType}/{profileID}/{moduleID}.jpg, from the first suitable image
        /// in htmlString, or from htmlString itself when it is a URL. Any failure is logged.
        /// </summary>
        public void GenarateThumbnailForApp(int moduleID,int profileID,string moduleType, string htmlString)
        {
            try
            {
                ErrorHandling("LOG ", "CommonBLL.cs", "GenarateThumbnailForApp()", string.Empty,string.Empty, string.Empty, string.Empty);

                string rootMapPath = System.Web.HttpContext.Current.Server.MapPath("~/upload");
                string rootPath = GetConfigSettings(Convert.ToString(profileID), "Paths", "RootPath");
                string strFilesPath = rootMapPath+ "/AppThumbs/"+ moduleType +"/"+ profileID;
                
                if (!Directory.Exists(strFilesPath))
                {
                    System.IO.Directory.CreateDirectory(strFilesPath);
                }
                string src = "";
                // Captures the src value of each img tag, quoted or not, across lines and ignoring
                // case.
                string pattern = "<img[^>]*?src\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>";
                MatchCollection matches = Regex.Matches(htmlString, pattern,
                  RegexOptions.IgnoreCase | RegexOptions.Singleline);


                // Images named located.png or cleared.png are skipped; if every image is one of
                // those, src keeps the last of them.
                foreach (Match match in matches)
                {
                    src = match.Groups[1].Value;
                    if (src.ToLower().Contains("images/located.png") || src.ToLower().Contains("images/cleared.png"))
                    {
                        continue;
                    }
                    else
                        break;
                }
                // A string starting with "http" is taken as the image URL itself, as
                // InsertUpdatePublicCallIndexData passes image URLs here.
                if(htmlString.StartsWith("http"))
                {
                    src = htmlString;
                }

                strFilesPath = strFilesPath + "/" + moduleID + ".jpg";

                try
                {
                    // An existing thumbnail is deleted first; a failed delete is ignored, and the
                    // later save then fails and is logged.
                    if (File.Exists(strFilesPath))
                    {
                        File.Delete(strFilesPath);
                    }
                }
                catch (Exception e) { }

                // Width and height come from AppThumbWidth and AppThumbHeight, and the image is
                // stretched to exactly that size whatever its aspect ratio.
                int newWidth = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("AppThumbWidth"));
                int newHeight = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("AppThumbHeight"));

                string fileName = string.Empty;

                fileName = src;
                if (fileName == "")
                {
                }
                else
                {
                    string fileName1 = Path.GetFileName(fileName);

                    
                    // The path is rebuilt from the last "upload" in the lower-cased src, and every
                    // "upload" in that tail is removed. Example: ".../Upload/Logos/42/a.png" gives
                    // "/logos/42/a.png" under the mapped upload folder. A src without "upload"
                    // makes Substring throw, which is logged.
                    string uploadPath = src.ToLower().Substring(src.ToLower().LastIndexOf("upload"));
                    uploadPath = uploadPath.Replace("upload", "");

                    string FileFullPath = rootMapPath + uploadPath;
                    if (File.Exists(FileFullPath))
                    {
                        // The source image is disposed before the thumbnail is saved, so the
                        // source file is released first.
                        Image img = Image.FromFile(FileFullPath);
                        System.Drawing.Image imgnail = img.GetThumbnailImage(newWidth, newHeight, null, IntPtr.Zero);
                        img.Dispose();
                        imgnail.Save(strFilesPath);
                        imgnail.Dispose();
                    }
                }


            }
            catch (Exception err)
            {
                ErrorHandling("ERROR ", "CommonBLL.cs", "GenarateThumbnailForApp()", Convert.ToString(err.Message), Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data));
            }
        }

        /// <summary>
        /// Returns "P" (publisher), "A" (author) or "" for an associate on a module. The module
        /// name is first mapped to its permission tab name, or for add-ons to the tab name of the
        /// add-on record when exactly one is found. Permission rows are then scanned in order, and
        /// the first matching row decides.
        /// </summary>
        public string returnUserPermission(int AssociateID, int moduleID,string moduleName)
        {
            string permission = string.Empty;
            string strotabName = string.Empty;
            string buttonType = string.Empty;
            AddOnBLL objAddOnBLL = new AddOnBLL();
            AgencyBLL objAgencyBLL = new AgencyBLL();
            DataTable dt = new DataTable();


            //Get Tab Type
            if (moduleName == "Bulletins")
                strotabName = "Bulletins";
            else if (moduleName == "Events")
                strotabName = "EventCalendar";
            else if (moduleName == "Surveys")
                strotabName = "Surveys";
            else if (moduleName == "AppSettings")
                strotabName = "App Settings";
            else if (moduleName == "ManageButtons")
                strotabName = "Manage Buttons";
            else if (moduleName == "PushNotifications")
                strotabName = "Push Notifications";
            else if (moduleName == "Contacts")
                strotabName = "Contacts";
            else if (moduleName == "ManageMessageReceipt")
                strotabName = "Manage Message Receipt";
            else if (moduleName == "Downloads")
                strotabName = "Downloads";
            else if (moduleName == "PrivateInvitation")
                strotabName = "Access Private AddOn Invitations";
            else if (moduleName == "Access Market Place")
                strotabName = "Access Market Place";
            else if (moduleName == "Manage Associates")
                strotabName = "Manage Associates";
            else if (moduleName == "App Background Image")
                strotabName = "App Background Image";
            else if (moduleName == "Home")
                strotabName = "Home";
            else if (moduleName == "AboutUs")
                strotabName = "AboutUs";
            else if (moduleName == "WebLinks")
                strotabName = "WebLinks";
            else if (moduleName == "SocialMedia")
                strotabName = "SocialMedia";
            else if (moduleName == "PublicCallAddOns")
                strotabName = "PublicCallAddOns";
            else if (moduleName == "SmartConnectCategories")
                strotabName = "SmartConnectCategories";
            else if (moduleID > 0)
            {
               // An unlisted module name with a positive moduleID is resolved through its add-on
               // record; one with no id is used as the tab name directly.
               dt = objAddOnBLL.GetAddOnById(moduleID);
               if (dt.Rows.Count == 1)
                   strotabName = dt.Rows[0]["TabName"].ToString().Trim();
            }
            else
                strotabName = moduleName;

            //Get User Permissions
            DataTable dtPermission = objAgencyBLL.GetPermissionsByAssociateId(AssociateID);
            if (dtPermission.Rows.Count > 0)
            {
                for (int i = 0; i < dtPermission.Rows.Count; i++)
                {
                    buttonType = dtPermission.Rows[i]["ButtonType"].ToString().Trim();
                    // For these settings-type modules a matching ButtonType gives "P" when
                    // IsPublisher is true and "A" otherwise, even if IsAuthor is false.
                    if (moduleName == "AppSettings" || moduleName == "ManageButtons" || moduleName == "PushNotifications"
                        || moduleName == "Contacts" || moduleName == "ManageMessageReceipt" || moduleName == "Downloads"
                        || moduleName == "PrivateInvitation" || moduleName == "Access Market Place" || moduleName == "Manage Associates"
                        || moduleName == "App Background Image" || moduleName == "Home" || moduleName == "AboutUs" || moduleName == "WebLinks"
                        || moduleName == "SocialMedia" || moduleName == "Billing History" || moduleName == "SmartConnectCategories")
                    {
                        if (buttonType == strotabName) //For Main template
                        {
                            if (Convert.ToBoolean(dtPermission.Rows[i]["IsPublisher"].ToString()))
                                permission = "P";
                            else
                                permission = "A";
                            break;
                        }
                    }
                    // Add-on rows are matched on ModuleName instead of ButtonType; IsPublisher is
                    // checked second, so publisher wins over author.
                    if (buttonType == "CalendarAddOn" || buttonType == "AddOn" || buttonType == "PrivateAddOn" || buttonType == "PrivateCallAddOns" || buttonType == "PublicCallAddOns" || buttonType == "PrivateSmartConnectAddOns")
                    {
                        if (dtPermission.Rows[i]["ModuleName"].ToString().Trim() == strotabName) //For Custom and CalendarAddOn
                        {
                            if (Convert.ToBoolean(dtPermission.Rows[i]["IsAuthor"].ToString()))
                                permission = "A";
                            if (Convert.ToBoolean(dtPermission.Rows[i]["IsPublisher"].ToString()))
                                permission = "P";
                            break;
                        }
                    }

                    // For the remaining rows a matching ButtonType gives "A" or "P" from the
                    // flags, and "" when both are false. Example: module "Events" maps to
                    // "EventCalendar", and a row with that ButtonType and only IsAuthor gives "A".
                    if (buttonType ==strotabName)
                    {
                        if (Convert.ToBoolean(dtPermission.Rows[i]["IsAuthor"].ToString()))
                            permission = "A";
                        if (Convert.ToBoolean(dtPermission.Rows[i]["IsPublisher"].ToString()))
                            permission = "P";
                        break;
                    }
                }
            }
            return permission;
        }

        /// <summary>
        /// Sends a private-module invitation as SMS, despite the method name. It fills a template
        /// with the profile name, the app store link and a shortened invitation link, then texts it
        /// to the number with the profile's country code. Returns the SMS status, "Failure" if
        /// sending throws, or "" on any earlier error.
        /// </summary>
        public string SendPrivateModule_InvitationMails(string toEmailIDs, string DomainName, string pInvitationID, int pProfileID, string TabName, int pUserID, string pRootPath, string pToMobileNumber, bool IsPrivateCall=false)
        {
            InBuiltDataBLL objBLL = new InBuiltDataBLL();
            try
            {
                string strMsgStatus = "";

                BusinessBLL objBusinessBLL = new BusinessBLL();
                string AppName = "", CountryCode = "", ProfileName = "";

                DataTable dtuserdetails = objBusinessBLL.GetStoreDetailsById(pUserID);
                if (dtuserdetails.Rows.Count > 0)
                {
                    AppName = Convert.ToString(dtuserdetails.Rows[0]["App_DisplayName"]);
                }

                DataTable dtprof = objBusinessBLL.GetProfileDetailsByProfileID(pProfileID);
                if (dtprof.Rows.Count > 0)
                {
                    CountryCode = Convert.ToString(dtprof.Rows[0]["Country_Code"]);
                    ProfileName = Convert.ToString(dtprof.Rows[0]["Profile_name"]);
                }

                string path = HttpContext.Current.Server.MapPath("~") + "\\EmailContent" + DomainName + "\\";
                StreamReader sr = null;
                // IsPrivateCall chooses between the call and module SMS templates in the
                // vertical's EmailContent folder.
                if(IsPrivateCall)
                    sr = File.OpenText(path + "PrivateCallSMSInvitation.txt");
                else
                    sr = File.OpenText(path + "PrivateModuleSMSInvitation.txt");

                string mailBody = string.Empty;
                string s = string.Empty;

                while ((s = sr.ReadLine()) != null)
                {
                    mailBody += s;
                }
                sr.Close();

                string registeredAppName = "";
                DataTable dt = WELMEVEXDAL.PrivateModuleDAL.GetAppDisplayName(pProfileID);
                if (dt.Rows.Count > 0)
                {
                    registeredAppName = Convert.ToString(dt.Rows[0]["App_Name"]);
                }
                else
                {
                    // Without a registered app name, Session["VerticalDomain"] is used, so
                    // CreateDomainUrl must have run in this session.
                    registeredAppName = HttpContext.Current.Session["VerticalDomain"].ToString();
                }
                // Spaces are removed before the number is encrypted into the link and sent, so
                // both use the same form.
                pToMobileNumber = pToMobileNumber.Replace(" ", "");

                // Invitation id, status, profile id and number are each DES-encrypted separately
                // and appended without URL encoding.
                string accessLink = pRootPath + "/PrivateModuleInvitationResponse.aspx?AppName=" + registeredAppName + "&InvitationID=" +
                EncryptDecrypt.DESEncrypt(pInvitationID)
                + "&Status=" + EncryptDecrypt.DESEncrypt("Accepted".ToString()) + "&PID=" +
                EncryptDecrypt.DESEncrypt(pProfileID.ToString()) + "" + "&MobileNumber=" + EncryptDecrypt.DESEncrypt(pToMobileNumber).ToString();

                // If shortening fails, the link becomes "" and the #SetupLink# token is filled
                // with nothing.
                accessLink = longurlToshorturl(accessLink);

                string MobileAppURL = GetMobileAppUrl(DomainName, pProfileID);

                mailBody = mailBody.Replace("#ProfileName#", ProfileName);
                mailBody = mailBody.Replace("#InstallationLink#", MobileAppURL);
                mailBody = mailBody.Replace("#SetupLink#", accessLink);

                try
                {
                    strMsgStatus = SendOTPMessage(CountryCode, pToMobileNumber, mailBody, pProfileID, "SMS Invitation");
                }
                catch (Exception ex)
                {
                    objBLL.ErrorHandling("ERROR", "2CommonBLL.cs", "SendPrivateModule_InvitationMails", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                    strMsgStatus = "Failure";
                }

                return strMsgStatus;
            }
            catch (Exception ex)
            {
                objBLL.ErrorHandling("ERROR", "3CommonBLL.cs", "SendPrivateModule_InvitationMails", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                return "";
            }
        }

        /// <summary>
        /// Sends one SMS through Twilio from the configured number to country code plus number,
        /// then logs it with Insert_OTP_Logs. Returns "success", or "Error" after logging when an
        /// exception is thrown; missing SMS settings throw before the try.
        /// </summary>
        public string SendOTPMessage(string CountryPhoneCode, string pToMobileNumber, string content, int pProfileID, string methodName)
        {
            string Msg = "success";

            InBuiltDataBLL ws_banal = new InBuiltDataBLL();
            string AccountSid = System.Configuration.ConfigurationManager.AppSettings.Get("SMSAccountSid").ToString();
            string AuthToken = System.Configuration.ConfigurationManager.AppSettings.Get("SMSAuthToken").ToString();
            string FromNumber = System.Configuration.ConfigurationManager.AppSettings.Get("FromNumber").ToString();
            try
            {
                var twilio = new Twilio.TwilioRestClient(AccountSid, AuthToken);
                // The country code and number are joined as is, so the code must include any
                // prefix the destination format needs.
                var message = twilio.SendMessage(FromNumber, CountryPhoneCode + pToMobileNumber, content, "");
                WELMEVEXDAL.CommonDAL.Insert_OTP_Logs(content, pProfileID, 0, "", pToMobileNumber, "", "", methodName);
            }
            catch (Exception ex)
            {
                ws_banal.ErrorHandling("ERROR", "1CommonBLL.cs", "sendMessage", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                Msg = "Error";
            }
            return Msg;
        }

        /// <summary>
        /// Returns the profile's own store link when one is set; otherwise a per-vertical app
        /// setting chosen by the first substring of domainName that matches, or "" when none
        /// matches. The chosen URL is logged through Insert_OTP_Logs.
        /// </summary>
        private string GetMobileAppUrl(string domainName,int profileId)
        {
            DataTable dt = BusinessDAL.GetAppStoresLinks(profileId);
            bool isEmpty = true;
            string StoreUrl = "";
            if (dt.Rows.Count > 0)
            {
                StoreUrl = Convert.ToString(dt.Rows[0]["Store_Url"]).Trim();
                if (StoreUrl != "")
                    isEmpty = false;
            }
            if (isEmpty)
            {
                if (domainName.ToLower().Contains("uspdhub"))
                    StoreUrl = System.Configuration.ConfigurationManager.AppSettings["USPDhubAppurl"];
                else if (domainName.ToLower().Contains("inschoolhub"))
                    StoreUrl = System.Configuration.ConfigurationManager.AppSettings["InSchoolHubAppurl"];
                else if (domainName.ToLower().Contains("twovie"))
                    StoreUrl = System.Configuration.ConfigurationManager.AppSettings["TwoVieAppurl"];
                else if (domainName.ToLower().Contains("myyouthhub"))
                    StoreUrl = System.Configuration.ConfigurationManager.AppSettings["MyYouthHubAppurl"];
                else if (domainName.ToLower().Contains("inschoolalert"))
                    StoreUrl = System.Configuration.ConfigurationManager.AppSettings["inSchoolAlertLiteAppurl"];
            }
            CommonDAL.Insert_OTP_Logs(StoreUrl, 0, 0, "", "", "", "", "StoreUrl");
            return StoreUrl;
        }

        #endregion

        /// <summary>
        /// Reads the uploaded file into memory and passes it to SaveFlipImage; every failure,
        /// including no posted file, is silently ignored.
        /// </summary>
        public void GetImageRotateFlip(FileUpload FUUserImages, string saveimagepath, bool isSaveImage)
        {
            try
            {
                if (FUUserImages.PostedFile != null)
                {
                    string filename = FUUserImages.FileName; //File Name
                    byte[] imgBytes = new byte[FUUserImages.PostedFile.ContentLength];
                    FUUserImages.PostedFile.InputStream.Read(imgBytes, 0, FUUserImages.PostedFile.ContentLength);
                    // The memory stream is left open because an Image created with FromStream
                    // needs its stream for as long as the image is used.
                    MemoryStream imgstream = new MemoryStream(imgBytes);
                    Image originalImage = Image.FromStream(imgstream);
                    SaveFlipImage(originalImage, saveimagepath, isSaveImage);

                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as GetImageRotateFlip but reads the image from a file path; errors are ignored.
        /// </summary>
        public void GetImageRotateFlipByPath(string imgPath, string saveimagepath, bool isSaveImage)
        {
            try
            {

                byte[] imgBytes = File.ReadAllBytes(imgPath);
                MemoryStream imgstream = new MemoryStream(imgBytes);
                Image originalImage = Image.FromStream(imgstream);
                SaveFlipImage(originalImage, saveimagepath, isSaveImage);


            }
            catch
            {

            }
        }

        /// <summary>
        /// Applies the EXIF orientation (tag 274) so the stored pixels are upright, and saves when
        /// isSaveImage is true or the tag is present. Values 3, 6 and 8 rotate 180°, 90° and 270°;
        /// 1, the mirrored values 2 and 7 and all others leave the image as is. Errors are ignored.
        /// </summary>
        public void SaveFlipImage(Image originalImage, string saveimagepath,bool isSaveImage)
        {
            //check if exif contains orientation tag
            try
            {
                if (originalImage.PropertyIdList.Contains(274))
                {
                    var orientation = originalImage.GetPropertyItem(274).Value[0];
                    switch (orientation)
                    {
                        case 1:
                            //portrait, do nothing
                            break;
                        case 8:
                            originalImage.RotateFlip(RotateFlipType.Rotate270FlipNone);//landscape known as auto rotated failed cross browser
                            break;
                        case 3:
                            originalImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 6:
                            originalImage.RotateFlip(RotateFlipType.Rotate90FlipNone);//portrait known as rotated rotated cross browser
                            break;
                        case 2:
                            break;
                        case 7:
                            break;
                        default:
                            break;
                    }
                    // Any image carrying the orientation tag is saved, even if the caller passed
                    // false.
                    isSaveImage = true;
                }

                if (isSaveImage)
                {
                    // garbage collect
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    originalImage.Save(saveimagepath);
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Returns CallIndexPreview.txt with its lines joined, or "" if the file cannot be read.
        /// </summary>
        public string GetCallPreviewText()
        {
            try
            {
                string HtmlText = "";
                string path = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\CallIndexPreview.txt";
                StreamReader sr = File.OpenText(path);
                string str = string.Empty;
                while ((str = sr.ReadLine()) != null)
                {
                    HtmlText += str;
                }
                sr.Close();
                sr.Dispose();
                return HtmlText;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        
        /// <summary>
        /// Same as GetCallPreviewText for the public-call template.
        /// </summary>
        public string GetPublicCallPreviewText()
        {
            try
            {
                string HtmlText = "";
                string path = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\PublicCallIndexPreview.txt";
                StreamReader sr = File.OpenText(path);
                string str = string.Empty;
                while ((str = sr.ReadLine()) != null)
                {
                    HtmlText += str;
                }
                sr.Close();
                sr.Dispose();
                return HtmlText;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Same thumbnail process as GenarateThumbnailForApp, including the located/cleared skip
        /// and the "upload" path rebuild; InsertUpdatePublicCallIndexData calls it with module type
        /// PublicCallModules.
        /// </summary>
        public void GenarateThumbnailForPublicCallApp(int moduleID, int profileID, string moduleType, string htmlString)
        {
            try
            {
                ErrorHandling("LOG ", "CommonBLL.cs", "GenarateThumbnailForPublicCallApp()", string.Empty, string.Empty, string.Empty, string.Empty);

                string rootMapPath = System.Web.HttpContext.Current.Server.MapPath("~/upload");
                string rootPath = GetConfigSettings(Convert.ToString(profileID), "Paths", "RootPath");
                string strFilesPath = rootMapPath + "/AppThumbs/" + moduleType + "/" + profileID;
                if (!Directory.Exists(strFilesPath))
                {
                    System.IO.Directory.CreateDirectory(strFilesPath);
                }
                string src = "";
                string pattern = "<img[^>]*?src\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>";
                MatchCollection matches = Regex.Matches(htmlString, pattern,
                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
                foreach (Match match in matches)
                {
                    src = match.Groups[1].Value;
                    if (src.ToLower().Contains("images/located.png") || src.ToLower().Contains("images/cleared.png"))
                    {
                        continue;
                    }
                    else
                        break;
                }
                if (htmlString.StartsWith("http"))
                {
                    src = htmlString;
                }

                strFilesPath = strFilesPath + "/" + moduleID + ".jpg";

                try
                {
                    if (File.Exists(strFilesPath))
                    {
                        File.Delete(strFilesPath);
                    }
                }
                catch (Exception e) { }

                int newWidth = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("AppThumbWidth"));
                int newHeight = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("AppThumbHeight"));

                string fileName = string.Empty;

                fileName = src;
                if (fileName == "")
                {
                }
                else
                {
                    string fileName1 = Path.GetFileName(fileName);
                    
                    string uploadPath = src.ToLower().Substring(src.ToLower().LastIndexOf("upload"));
                    uploadPath = uploadPath.Replace("upload", "");

                    string FileFullPath = rootMapPath + uploadPath;
                    if (File.Exists(FileFullPath))
                    {
                        Image img = Image.FromFile(FileFullPath);
                        System.Drawing.Image imgnail = img.GetThumbnailImage(newWidth, newHeight, null, IntPtr.Zero);
                        img.Dispose();
                        imgnail.Save(strFilesPath);
                        imgnail.Dispose();
                    }
                }           
            }
            catch (Exception err)
            {
                ErrorHandling("ERROR ", "CommonBLL.cs", "GenarateThumbnailForApp()", Convert.ToString(err.Message), Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data));
            }
        }

        /// <summary>
        /// Default call items for a domain and module type; InsertDefaultCallItems seeds new
        /// modules from these rows.
        /// </summary>
        public DataTable GetCallModuleDefaultitems(string domainName,string pModuleType)
        {
           return WELMEVEXDAL.CommonDAL.GetCallModuleDefaultitems(domainName, pModuleType);
        }

        /// <summary>
        /// Saves a public call item through the DAL, then makes its thumbnail from ImageUrls. For a
        /// positive id it also stores a shortened OnlinePublicCallItem link. Returns the DAL's id.
        /// </summary>
        public int InsertUpdatePublicCallIndexData(int CustomID, int ProfileID, int UserID, string Title, string ImageUrls,
            string MobileNumber, bool IsAutoEmail, string Email_Description, string Email_GroupIDs, bool IsAutoTextMessage,
            string SMS_Description, string SMS_GroupIDs, bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive, int CreatedUser,
            int ModifyUser, int UserModuleID, bool IsDeleted, bool IsPublish, bool IsPublic, string Email_Subject, string SMS_Subject, string Description,
            string PreviewHtml,bool IsVisible, bool IsInitiatesPhoneCall,bool IsPredefinedMessage, bool IsAnonymous,bool IsUploadImage)
        {
            int Resultid= WELMEVEXDAL.CommonDAL.InsertUpdatePublicCallIndexData(CustomID, ProfileID, UserID, Title, ImageUrls,
            MobileNumber, IsAutoEmail, Email_Description, Email_GroupIDs, IsAutoTextMessage,
            SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation, IsActive, CreatedUser,
            ModifyUser, UserModuleID, IsDeleted, IsPublish, IsPublic, Email_Subject, SMS_Subject, Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage, IsAnonymous, IsUploadImage);

            GenarateThumbnailForPublicCallApp(Resultid, ProfileID, "PublicCallModules", ImageUrls);

            if (Resultid > 0)
            {
                string rootPath = GetConfigSettings(Convert.ToString(ProfileID), "Paths", "RootPath");
                // The id is DES-encrypted with "=" and "+" swapped for fixed text, as in the
                // approval links, so it survives in a query string.
                string URL = rootPath + "/OnlinePublicCallItem.aspx?CID=" + EncryptDecrypt.DESEncrypt(Convert.ToString(Resultid)).Replace("=", "irhmalli").Replace("+", "irhPASS");
                // On a failed shortening this is "", and that empty value is what gets stored.
                URL = longurlToshorturl(URL);

                WELMEVEXDAL.CommonDAL.UpdateShortenURl(Resultid, URL, "PublicCallAddOns");
            }

            return Resultid;
        }
        
        /// <summary>
        /// Seeds a new public-call module: copies the domain's default images into
        /// Upload/PublicCallModules/{profile}/{module} under USPDVirtualFolderPath, registers the
        /// default images, then inserts one call item per default row. Errors are written to the
        /// database error log.
        /// </summary>
        public void InsertDefaultCallItems(int UserModuleID,int ProfileID,int UserID,string DomainName)
        {
            CommonBLL objCommonBLL = new CommonBLL();
            int returnid = 0;

            string path = 
                ConfigurationManager.AppSettings.Get("USPDVirtualFolderPath") + 
                "/Upload/PublicCallModules/" + ProfileID;

            try
            {
                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                path = path + "/" + UserModuleID;

                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                
                string sourcepath = Convert.ToString(ConfigurationManager.AppSettings.Get("USPDVirtualFolderPath") +
                    "/Upload/DefaultPublicCallModules/" + DomainName);


                string imgName = "";
                string sMsg = "";
                                
                if (Directory.Exists(sourcepath))
                {
                    string[] files = Directory.GetFiles(sourcepath);

                    for (int i = 0; i < files.Length; i++)
                    {
                        imgName = files[i];
                        sMsg = Path.GetFileName(imgName);
                        string destFile = Path.Combine(path, sMsg);
                        // Files are overwritten, so running this again for the same module
                        // refreshes the copies.
                        File.Copy(imgName, destFile, true);
                    }
                }

                string rootPath = GetConfigSettings(Convert.ToString(ProfileID), "Paths", "RootPath");

                objCommonBLL.AddCallModuleDefaultImages(UserModuleID, ProfileID, UserID, UserID, "PublicCallAddOns");

                //Insert default values
                DataTable dtCheckIn = objCommonBLL.GetCallModuleDefaultitems(DomainName, "PublicCallAddOns");

                if (dtCheckIn.Rows.Count > 0)
                {
                    bool isActive = true;
                    bool isLocation = false;
                                      

                    // Image URLs point at the copied files under the profile's root path, so the
                    // copy above must finish first.
                    string imageURLs = rootPath +
                                       "/Upload/PublicCallModules/" + ProfileID + "/" + UserModuleID + "/";

                    bool isEmailAll = false;
                    bool isTextAll = false;
                    for (int i = 0; i < dtCheckIn.Rows.Count; i++)
                    {
                        // CustomID 0 inserts a new item each time; group ids are "0". By position,
                        // the last five arguments set IsVisible false, IsInitiatesPhoneCall true,
                        // and IsPredefinedMessage, IsAnonymous and IsUploadImage false. Each
                        // insert also makes a thumbnail and a short link.
                        objCommonBLL.InsertUpdatePublicCallIndexData(0, ProfileID, UserID,
                            Convert.ToString(dtCheckIn.Rows[i]["CallTitle"]),
                            imageURLs + Convert.ToString(dtCheckIn.Rows[i]["ImagePath"]),
                            Convert.ToString(dtCheckIn.Rows[i]["MobileNumber"]),
                            false, Convert.ToString(dtCheckIn.Rows[i]["EmailDescription"]), returnid.ToString(), false,
                            Convert.ToString(dtCheckIn.Rows[i]["SMSDescription"]), returnid.ToString(),
                           false, false, isActive, UserID, UserID, UserModuleID, false,
                           false, false, Convert.ToString(dtCheckIn.Rows[i]["EmailSubject"]),
                            Convert.ToString(dtCheckIn.Rows[i]["SMSSubject"]),
                           Convert.ToString(dtCheckIn.Rows[i]["Description"]),
                            Convert.ToString(dtCheckIn.Rows[i]["PreviewHtml"]).Replace("##Rootpath##", rootPath).Replace(
                                "##ImagePathUrl##",
                                imageURLs + Convert.ToString(dtCheckIn.Rows[i]["ImagePath"])), false, isActive, isLocation, isEmailAll, isTextAll);

                    }
                }
            }
            catch (Exception err)
            {
                WELMEVEXDAL.CommonDAL.InsertErrorLog("ERROR", Convert.ToString(err.Message), Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data), "ReviewMembership.aspx.cs", "InsertDefaultCallItems");
            }
        }

        /// <summary>
        /// The DAL takes the button type and purchase type before manageUrl and isHasChilds, so the
        /// argument order here differs from this method's own parameter list.
        /// </summary>
        public int InsertUserCustomModules(int ProfileID, int UserID, int createdUser ,int module, 
            string appIcon, string tabName, bool isActive, DateTime createdDate, DateTime modifyDate, DateTime expiredDate,
            string manageUrl, bool isHasChilds,string pButtonType, string purchaseType ,string pAccessType ="",int pOrderDetailsID=0)
        {
          return  WELMEVEXDAL.CommonDAL.InsertUserCustomModules(ProfileID, UserID, createdUser, module, appIcon, tabName,
                                               isActive, createdDate, modifyDate, expiredDate, pButtonType, purchaseType,
                                               manageUrl, isHasChilds, pAccessType, pOrderDetailsID);
        }
        
        /// <summary>
        /// Same flow as SendPrivateModule_InvitationMails, using PrivateSCSMSInvitation.txt as the
        /// only template.
        /// </summary>
        public string SendPrivateSmartConnect_InvitationMails(string toEmailIDs, string DomainName, string pInvitationID, int pProfileID, string TabName, int pUserID, string pRootPath, string pToMobileNumber)
        {
            InBuiltDataBLL objBLL = new InBuiltDataBLL();
            try
            {
                string strMsgStatus = "";

                BusinessBLL objBusinessBLL = new BusinessBLL();
                string AppName = "", CountryCode = "", ProfileName = "";

                DataTable dtuserdetails = objBusinessBLL.GetStoreDetailsById(pUserID);
                if (dtuserdetails.Rows.Count > 0)
                {
                    AppName = Convert.ToString(dtuserdetails.Rows[0]["App_DisplayName"]);
                }

                DataTable dtprof = objBusinessBLL.GetProfileDetailsByProfileID(pProfileID);
                if (dtprof.Rows.Count > 0)
                {
                    CountryCode = Convert.ToString(dtprof.Rows[0]["Country_Code"]);
                    ProfileName = Convert.ToString(dtprof.Rows[0]["Profile_name"]);
                }

                string path = HttpContext.Current.Server.MapPath("~") + "\\EmailContent" + DomainName + "\\";
                StreamReader sr = null;
                sr = File.OpenText(path + "PrivateSCSMSInvitation.txt");

                string mailBody = string.Empty;
                string s = string.Empty;

                while ((s = sr.ReadLine()) != null)
                {
                    mailBody += s;
                }
                sr.Close();

                string registeredAppName = "";
                DataTable dt = WELMEVEXDAL.PrivateModuleDAL.GetAppDisplayName(pProfileID);
                if (dt.Rows.Count > 0)
                {
                    registeredAppName = Convert.ToString(dt.Rows[0]["App_Name"]);
                }
                else
                {
                    registeredAppName = HttpContext.Current.Session["VerticalDomain"].ToString();
                }
                pToMobileNumber = pToMobileNumber.Replace(" ", "");

                string accessLink = pRootPath + "/PrivateModuleInvitationResponse.aspx?AppName=" + registeredAppName + "&InvitationID=" +
                EncryptDecrypt.DESEncrypt(pInvitationID)
                + "&Status=" + EncryptDecrypt.DESEncrypt("Accepted".ToString()) + "&PID=" +
                EncryptDecrypt.DESEncrypt(pProfileID.ToString()) + "" + "&MobileNumber=" + EncryptDecrypt.DESEncrypt(pToMobileNumber).ToString();

                accessLink = longurlToshorturl(accessLink);

                string MobileAppURL = GetMobileAppUrl(DomainName, pProfileID);

                mailBody = mailBody.Replace("#ProfileName#", ProfileName);
                mailBody = mailBody.Replace("#InstallationLink#", MobileAppURL);
                mailBody = mailBody.Replace("#SetupLink#", accessLink);

                try
                {
                    strMsgStatus = SendOTPMessage(CountryCode, pToMobileNumber, mailBody, pProfileID, "SMS Invitation");
                }
                catch (Exception ex)
                {
                    objBLL.ErrorHandling("ERROR", "2CommonBLL.cs", "SendPrivateSmartConnect_InvitationMails", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                    strMsgStatus = "Failure";
                }

                return strMsgStatus;
            }
            catch (Exception ex)
            {
                objBLL.ErrorHandling("ERROR", "3CommonBLL.cs", "SendPrivateModule_InvitationMails", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                return "";
            }
        }

        /// <summary>
        /// start and end are passed on for paging; isLiteVersion is a string here, unlike the bool
        /// in GetHelpSearchDetails.
        /// </summary>
        public DataTable GetAllVideos(string searchVideo, string domainName, int start, int end,string isLiteVersion)
        {
            return CommonDAL.GetAllVideos(searchVideo, domainName, start, end,isLiteVersion);
        }

        public void InsertHelpVideoViews(int videoId, int profileId)
        {
            CommonDAL.InsertHelpVideoViews(videoId, profileId);
        }

        public DataTable GetLiteVideosByType(string videoType, string domainName)
        {
            return CommonDAL.GetLiteVideosByType(videoType, domainName);
        }
        
        /// <summary>
        /// Converts HTML to an A4 portrait PDF with 10-point left, right and top margins and writes
        /// it to pPdfFileSavePath. When no path is given, it writes to
        /// Upload/{title}_{timestamp}.pdf. If pIsFileOpen is set, it also streams the file as a
        /// download and ends the response. Always returns "".
        /// </summary>
        public string HtmlToPDF_Print(string pHtmlStr, string pTitle, string pPdfFileSavePath = "", bool pIsFileOpen = true)
        {
            InBuiltDataBLL objBLL = new InBuiltDataBLL();

            try
            {
                string ServerName = System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverIP");
                UInt32 Port = Convert.ToUInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_serverPort"));

                Winnovative.HtmlToPdfClient.HtmlToPdfConverter objhtmltopdf = new Winnovative.HtmlToPdfClient.HtmlToPdfConverter(ServerName, Port);
                objhtmltopdf.LicenseKey = System.Configuration.ConfigurationManager.AppSettings.Get("WinnovativePDFKey");
                objhtmltopdf.HtmlViewerWidth = 650;
                objhtmltopdf.PdfDocumentOptions.PdfPageSize = Winnovative.HtmlToPdfClient.PdfPageSize.A4;
                objhtmltopdf.PdfDocumentOptions.PdfPageOrientation = Winnovative.HtmlToPdfClient.PdfPageOrientation.Portrait;
                objhtmltopdf.PdfDocumentOptions.LeftMargin = 10;
                objhtmltopdf.PdfDocumentOptions.RightMargin = 10;
                objhtmltopdf.PdfDocumentOptions.TopMargin = 10;
                objhtmltopdf.NavigationTimeout = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_NavigationTimeout"));
                objhtmltopdf.ConversionDelay = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Winnovative_ConversionDelay"));

                Byte[] downloadBytes = null;
                string baseUrl = "";
                string filename = pTitle.ToString() + ".pdf";

                if (pPdfFileSavePath.Trim() == string.Empty)
                {
                    // The timestamp goes down to ten-thousandths of a second, so repeated default
                    // saves get distinct names.
                    filename = pTitle.ToString() + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".pdf";
                    pPdfFileSavePath = System.Web.HttpContext.Current.Server.MapPath("~/Upload/").ToString() + filename;
                }

                if (!filename.ToLower().EndsWith(".pdf"))
                {
                    filename += ".pdf";
                }
                // Both the download name and the save path are forced to end in .pdf.
                if (!pPdfFileSavePath.ToLower().EndsWith(".pdf"))
                {
                    pPdfFileSavePath += ".pdf";
                }

                downloadBytes = objhtmltopdf.ConvertHtml(pHtmlStr.ToString(), baseUrl);

                System.IO.File.WriteAllBytes(pPdfFileSavePath, downloadBytes);

                if (pIsFileOpen)
                {
                    HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    HttpContext.Current.ApplicationInstance.CompleteRequest();
                    HttpContext.Current.Response.AppendHeader("content-disposition", "attachment; filename=" + filename);
                    HttpContext.Current.Response.ContentType = "application/octet-stream";
                    HttpContext.Current.Response.WriteFile(pPdfFileSavePath);
                    HttpContext.Current.Response.End();
                }
            }
            catch (Exception err)
            {
                objBLL.ErrorHandling("ERROR", "CommonBLL.cs", "HtmlToPDF_Print()", err.Message, Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data));
            }
            return "";
        }

        /// <summary>
        /// Keeps only ASCII letters, digits and dots. Example: "A-1 b.c!" gives "A1b.c".
        /// </summary>
        public string RemoveSpecialCharacters(string pValue)
        {
            string sfinal = Regex.Replace(pValue, @"[^0-9a-zA-Z.]+", "");
            return sfinal;
        }
        
        public DataTable GetCountries()
        {
            return CommonDAL.GetCountries();
        }

        /// <summary>
        /// Reads a boolean attribute from the Settings root of the XML in
        /// Session["PackageSettings"]. Example: &lt;Settings Surveys="true"/&gt; with "Surveys"
        /// gives true. A missing session value or attribute gives false; a value other than
        /// true/false text throws.
        /// </summary>
        public bool IsPackageIncludeSetting(string pSettingName)
        {
            bool result = false;
            if (HttpContext.Current.Session["PackageSettings"] != null)
            {
                XmlDocument dom = new XmlDocument();
                dom.LoadXml(HttpContext.Current.Session["PackageSettings"].ToString());
                if (dom.SelectSingleNode("Settings/@" + pSettingName) != null)
                {
                    result=Convert.ToBoolean(dom.SelectSingleNode("Settings/@" + pSettingName).Value);
                }
            }

            return result;
        }
        /// <summary>
        /// Database error log, as opposed to ErrorHandling, which writes a text file.
        /// </summary>
        public void InsertErrorLog(string pErrorType, string pMessage, string pStrackTrace, string pInnerException, string pData, string pPageName, string pMethodName)
        {
            WELMEVEXDAL.CommonDAL.InsertErrorLog(pErrorType, pMessage, pStrackTrace, pInnerException, pData, pPageName, pMethodName);
        }

        /// <summary>
        /// Reverse-geocodes through the Google geocoding XML API into an HTML address. ZERO_RESULTS
        /// gives "". A missing result node ends in the catch, which logs and returns "".
        /// </summary>
        public string GetAddressByLatitude_Longitude(string pLatitude,string pLongitude)
        {
            string returnAddress = "";

            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create("http://maps.googleapis.com/maps/api/geocode/xml?latlng=" + pLatitude + "," + pLongitude + "&sensor=false",
                    new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit }))
                {
                    xmlDoc.Load(xmlReader);
                }

                System.Xml.XmlNode QueryStatus = xmlDoc.SelectSingleNode("//GeocodeResponse/status");
                if (QueryStatus.InnerText == "ZERO_RESULTS")
                {
                    returnAddress = "";
                }
                else
                {
                    System.Xml.XmlNode retVal = xmlDoc.SelectSingleNode("//GeocodeResponse/result/formatted_address");
                    if (retVal.InnerText != null && retVal.InnerText!="")
                    {
                        string splitAddress = retVal.InnerText;
                        // Commas split the address. The second-to-last part joins with ", " and
                        // other parts start a new line. Example: "A, B, C, D" gives "A,<br/>B,
                        // C,<br/>D."
                        string[] address = splitAddress.Split(',');

                        for (int i = 0; i < address.Length; i++)
                        {
                            if (returnAddress == "")
                                returnAddress = address[i].Trim().ToString();
                            else if (address.Length - 2 == i)
                                returnAddress = returnAddress + ", " + address[i].Trim().ToString();
                            else
                                returnAddress = returnAddress + "," + "<br/>" + address[i].Trim().ToString();
                        }
                        returnAddress = returnAddress + ".";
                    }
                }
            }

            catch (Exception ex)
            {
                returnAddress = "";
                ErrorHandling("ERROR ", "CommonBLL.cs", "GetAddressByLatitude_Longitude()", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
            }
            return returnAddress;
        }

        public DataTable GetSystemImages(string ModuleName, string DomainName)
        {
            return CommonDAL.GetSystemImages(ModuleName, DomainName);
        }

        public DataTable GetAllAppMessagesCountForDashboard(int pUserID,int pProfileID)
        {
            return CommonDAL.GetAllAppMessagesCountForDashboard(pUserID, pProfileID);
        }

        /// <summary>
        /// Same as GetCallPreviewText for the PSC call template.
        /// </summary>
        public string GetPSCCallPreviewText()
        {
            try
            {
                string HtmlText = "";
                string path = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\PSCCallIndexPreview.txt";
                StreamReader sr = File.OpenText(path);
                string str = string.Empty;
                while ((str = sr.ReadLine()) != null)
                {
                    HtmlText += str;
                }
                sr.Close();
                sr.Dispose();
                return HtmlText;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Same thumbnail process as GenarateThumbnailForApp, for PSC modules.
        /// </summary>
        public void GenarateThumbnailForPSCApp(int moduleID, int profileID, string moduleType, string htmlString)
        {
            try
            {
                ErrorHandling("LOG ", "CommonBLL.cs", "GenarateThumbnailForPSCApp()", string.Empty, string.Empty, string.Empty, string.Empty);

                string rootMapPath = System.Web.HttpContext.Current.Server.MapPath("~/upload");
                string rootPath = GetConfigSettings(Convert.ToString(profileID), "Paths", "RootPath");
                string strFilesPath = rootMapPath + "/AppThumbs/" + moduleType + "/" + profileID;
                if (!Directory.Exists(strFilesPath))
                {
                    System.IO.Directory.CreateDirectory(strFilesPath);
                }
                string src = "";
                string pattern = "<img[^>]*?src\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>";
                MatchCollection matches = Regex.Matches(htmlString, pattern,
                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
                foreach (Match match in matches)
                {
                    src = match.Groups[1].Value;
                    if (src.ToLower().Contains("images/located.png") || src.ToLower().Contains("images/cleared.png"))
                    {
                        continue;
                    }
                    else
                        break;
                }
                if (htmlString.StartsWith("http"))
                {
                    src = htmlString;
                }

                strFilesPath = strFilesPath + "/" + moduleID + ".jpg";

                try
                {
                    if (File.Exists(strFilesPath))
                    {
                        File.Delete(strFilesPath);
                    }
                }
                catch (Exception e) { }

                int newWidth = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("AppThumbWidth"));
                int newHeight = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("AppThumbHeight"));

                string fileName = string.Empty;

                fileName = src;
                if (fileName == "")
                {
                }
                else
                {
                    string fileName1 = Path.GetFileName(fileName);

                    string uploadPath = src.ToLower().Substring(src.ToLower().LastIndexOf("upload"));
                    uploadPath = uploadPath.Replace("upload", "");

                    string FileFullPath = rootMapPath + uploadPath;
                    if (File.Exists(FileFullPath))
                    {
                        Image img = Image.FromFile(FileFullPath);
                        System.Drawing.Image imgnail = img.GetThumbnailImage(newWidth, newHeight, null, IntPtr.Zero);
                        img.Dispose();
                        imgnail.Save(strFilesPath);
                        imgnail.Dispose();
                    }
                }
            }
            catch (Exception err)
            {
                ErrorHandling("ERROR ", "CommonBLL.cs", "GenarateThumbnailForApp()", Convert.ToString(err.Message), Convert.ToString(err.StackTrace), Convert.ToString(err.InnerException), Convert.ToString(err.Data));
            }
        }
        /// <summary>
        /// Same as GetCallPreviewText for the QR code preview template.
        /// </summary>
        public string GetQRCodePreviewText()
        {
            try
            {
                string HtmlText = "";
                string path = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\QRCodeImagePreview.txt";
                StreamReader sr = File.OpenText(path);
                string str = string.Empty;
                while ((str = sr.ReadLine()) != null)
                {
                    HtmlText += str;
                }
                sr.Close();
                sr.Dispose();
                return HtmlText;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Forwards the profile and the quantity to CommonDAL; this layer does no range check on
        /// the quantity.
        /// </summary>
        public void UpdatePrivateQRConnectCreditsReduceUsage(int ProfileID, int usageReduceQuantity)
        {
            CommonDAL.UpdatePrivateQRConnectCreditsReduceUsage(ProfileID, usageReduceQuantity);
        }

        public DataTable GetSocialShareDetails(int UserId, string MediaType)
        {
            return CommonDAL.GetSocialShareDetails(UserId, MediaType);

        }
        /// <summary>
        /// Status and sent flag are forwarded together for one content item and media type.
        /// </summary>
        public void UpdateSocialShareStatus(int UserID, int StatusFlag, string MediaType, int ContentID, int SentFlag)
        {
            CommonDAL.UpdateSocialShareStatus(UserID, StatusFlag, MediaType, ContentID, SentFlag);
        }
    }
}
