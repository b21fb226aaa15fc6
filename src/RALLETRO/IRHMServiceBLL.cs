/*
 * Turns profile, category, update, event, photo, bulletin and web-link data from the data-access
 * classes into XML-like strings, or into stored HTML, for a mobile client. Each public method runs
 * one or more DAL queries and concatenates single-quoted attribute text row by row, and most list
 * methods wrap the rows in a fixed root element, so an empty table yields just an empty root. Free
 * text goes through ReplaceSpecialCharacter first so that it cannot break those quotes. Profile
 * elements are assembled from HomeTabSettings and GetSelectedToolsSettings, and
 * GetProfileTabsNames reparses the settings text to decide which tabs to list. No state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Security;
using System.Xml.Linq;
using WELMEVEXDAL;

namespace RALLETRO
{
    /// <summary>
    /// Holds no fields. Every method builds its result from fresh DAL queries, so instances are
    /// interchangeable and calls can come in any order.
    /// </summary>
    public class IRHMServiceBLL
    {

        #region Get Categories List
        /// <summary>
        /// Get all categories
        /// </summary>
        /// <returns></returns>
        public string GetAllCategories()
        {
            // Builds one self-closing Cat element per category row, in the order the DAL returns
            // them. Only the name is cleaned; the ID column is copied as it stands.
            string sSearchCriteria = string.Empty;
            DataTable dt_Categories = IRHMServiceDAL.GetAllCategories();

            for (int i = 0; i < dt_Categories.Rows.Count; i++)
            {
                string sCategoryName = Convert.ToString(dt_Categories.Rows[i]["Industry_name"]);
                // Cleaning turns apostrophes into spaces and escapes ampersands. A name such as
                // "Food & Drink's" therefore becomes "Food &amp; Drink s", which fits inside the
                // single-quoted Name attribute.
                sCategoryName = ReplaceSpecialCharacter(sCategoryName);
                sSearchCriteria += "<Cat ID='" + Convert.ToString(dt_Categories.Rows[i]["Industry_ID"]) + "' Name='" + sCategoryName + "' />";
            }
            // With no rows the loop adds nothing, and the result is "<Categories></Categories>".
            sSearchCriteria = "<Categories>" + sSearchCriteria + "</Categories>";
            return sSearchCriteria;
        }

        #endregion
        #region Get Search Results
        /// <summary>
        /// Get Search Result As per Entered criteria
        /// </summary>
        /// <param name="pKeyword"></param>
        /// <param name="pCatType"></param>
        /// <returns></returns>
        public string GetSearchResult(string pKeyword, string pCatType, string platitude1,string plongitude1,string pRadius)
        {
            string sResult = string.Empty;
            // The search arguments are handed to the DAL as strings, without parsing or validation
            // here. Each returned row becomes one Prof element inside BPDetails.
            DataTable dt = IRHMServiceDAL.GetSearchResult(pKeyword, pCatType, platitude1,plongitude1,pRadius);
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                string sAddress = string.Empty;

                // The second street line is added only when non-empty, so "12 Main St" plus ""
                // stays "12 Main St", while "12 Main St" plus "Suite 4" becomes "12 Main St, Suite
                // 4". A DBNull column converts to an empty string and counts as empty.
                if (Convert.ToString(dt.Rows[i]["Profile_StreetAddress2"]) == string.Empty)
                    sAddress = Convert.ToString(dt.Rows[i]["Profile_StreetAddress1"]);
                else
                    sAddress = Convert.ToString(dt.Rows[i]["Profile_StreetAddress1"]) + ", " + Convert.ToString(dt.Rows[i]["Profile_StreetAddress2"]);
                // The logo URL is derived from the profile ID alone: OuterRootURL +
                // "/Upload/Logos/42/42_thumb.jpg" for profile 42. The element ends with the raw
                // attribute text from HomeTabSettings and GetSelectedToolsSettings. That costs
                // four more queries per row: three in HomeTabSettings and one for the app
                // settings. Passing false forces IsPhotoCapture and IsGeoLocation to False for
                // every search result.
                sResult += "<Prof PID='" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "' UID='" + Convert.ToString(dt.Rows[i]["User_ID"]) + "' PName='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_name"])) + "' BName='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_displayname"])) +
                    "' PLogo='" + ConfigurationManager.AppSettings.Get("OuterRootURL") + "/Upload/Logos/" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "/" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "_thumb.jpg' Address='" + ReplaceSpecialCharacter(sAddress) + "' MobileNumber='" + Convert.ToString(dt.Rows[i]["Mobile_Number"]) + "' IsContact='" + Convert.ToString(dt.Rows[i]["Contact_Public_Flag"]) +
                    "' EmailID='" + Convert.ToString(dt.Rows[i]["User_email"]) + "' City='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_City"])) + "' State='" + Convert.ToString(dt.Rows[i]["Profile_State"]) + "' Zipcode='" + Convert.ToString(dt.Rows[i]["Profile_Zipcode"]) + "' Country='" + Convert.ToString(dt.Rows[i]["Profile_County"]) +
                    "' Latitude='" + Convert.ToString(dt.Rows[i]["latitude1"]) + "' Longitude='" + Convert.ToString(dt.Rows[i]["longitude1"]) + "' " + HomeTabSettings(Convert.ToInt32(dt.Rows[i]["Profile_ID"])) + "  " + GetSelectedToolsSettings(Convert.ToInt32(dt.Rows[i]["User_ID"]),false) + " />";
            } sResult = "<BPDetails>" + sResult + "</BPDetails>";
            return sResult;
        }
        #endregion



        #region Get Details for Online Business Home Tab
        /// <summary>
        /// Get all details in html format for online business home tab
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string HomeTabDetails(string pProfileID)
        {
            string strHomeTabDetails = "";
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for a null
            // string, so a null ID queries profile 0. Only the first row's description is used.
            DataTable dtHomeDetails = BusinessDAL.GetProfileDetailsByProfileID(Convert.ToInt32(pProfileID));
            if (dtHomeDetails.Rows.Count > 0)
            {
                // These two literal script tags are removed from the stored HTML before it is
                // returned. They differ only in letter case and attribute quoting, so each form
                // needs its own exact Replace; any other spelling passes through unchanged.
                string check = "<script language=\"javascript\" type=\"text/javascript\" src=\"/B1D671CF-E532-4481-99AA-19F420D90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
                string check1 = "<script language=javascript type=text/javascript src=\"/b1d671cf-e532-4481-99aa-19f420d90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
                strHomeTabDetails = Convert.ToString(dtHomeDetails.Rows[0]["Profile_Description"]).Replace(check, string.Empty);

                strHomeTabDetails = strHomeTabDetails.Replace(check1, string.Empty);
            }
            return strHomeTabDetails;
        }

        #endregion

        #region Get Details for Online Business About us Tab
        /// <summary>
        /// Get all AbouUs details in html format for online business About Tab
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string GetAboutUsDetails(string pProfileID)
        {

            string strAboutUsDetails = string.Empty; ;
            // Same lookup as HomeTabDetails, but it returns the About Us column. It is also empty
            // when no row exists.
            DataTable dtAboutUsDetails = BusinessDAL.GetProfileDetailsByProfileID(Convert.ToInt32(pProfileID));
            if (dtAboutUsDetails.Rows.Count > 0)
            {
                string check = "<script language=\"javascript\" type=\"text/javascript\" src=\"/B1D671CF-E532-4481-99AA-19F420D90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
                string check1 = "<script language=javascript type=text/javascript src=\"/b1d671cf-e532-4481-99aa-19f420d90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
                string sAboutUsDetails = Convert.ToString(dtAboutUsDetails.Rows[0]["Profile_Aboutus"]).Replace(check, string.Empty);

                sAboutUsDetails = sAboutUsDetails.Replace(check1, string.Empty);
                strAboutUsDetails = sAboutUsDetails;
            }
            return strAboutUsDetails;
        }

        #endregion

        #region Get Selected Tools For respective profile
        /// <summary>
        /// Returns a SubTools document: one Tools element that merges the app settings with the
        /// profile's own fields, followed by the Tab elements chosen by GetProfileTabsNames. The
        /// icon size is used only to build the tab icon URLs.
        /// </summary>
        public string GetSelectedTools(string pProfileID, string pIconSize)
        //First Parameter is ProfileID
        //Second parameter is Button/Tab Icon size
        {
            string strSelectedToolsList = string.Empty;
            string sAddress = string.Empty;
            bool showBulletins = false;
            // Reuses the business-code lookup with an empty code, type "2", zero coordinates and a
            // "0" radius. This selects the profile by ID alone, and only the first row is read.
            DataTable dtBpdetails = IRHMServiceDAL.GetProfiledetailsByBCode(string.Empty, Convert.ToInt32(pProfileID), "2", "0.0", "0.0", "0");
            // An unknown profile returns an empty string rather than an empty SubTools element.
            if (dtBpdetails.Rows.Count == 0)
                return strSelectedToolsList;
            if (Convert.ToString(dtBpdetails.Rows[0]["Profile_StreetAddress2"]) == string.Empty)
                sAddress = Convert.ToString(dtBpdetails.Rows[0]["Profile_StreetAddress1"]);
            else
                sAddress = Convert.ToString(dtBpdetails.Rows[0]["Profile_StreetAddress1"]) + ", " + Convert.ToString(dtBpdetails.Rows[0]["Profile_StreetAddress2"]);

            // Package_Number above 4 unlocks the bulletin-related features. For example, "5" sets
            // the flag, while "4" or an empty value leave it false. A non-numeric value would make
            // Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(dtBpdetails.Rows[0]["Package_Number"].ToString()))
            {
                if (Convert.ToInt32(dtBpdetails.Rows[0]["Package_Number"].ToString()) > 4)
                {
                    showBulletins = true;
                }
            }

            // Profile attributes carry a P_ prefix so they cannot clash with the Is* and plain
            // setting attributes merged into the same Tools element. HomeTabSettings text is
            // appended at the end.
            string strProfileData = " P_PName='" + ReplaceSpecialCharacter(Convert.ToString(dtBpdetails.Rows[0]["Profile_name"])) + "' P_BName='" + ReplaceSpecialCharacter(Convert.ToString(dtBpdetails.Rows[0]["Profile_displayname"])) +
                    "' P_Address='" + ReplaceSpecialCharacter(sAddress) + "' P_MobileNumber='" + Convert.ToString(dtBpdetails.Rows[0]["Mobile_Number"]) +
                    "' P_City='" + ReplaceSpecialCharacter(Convert.ToString(dtBpdetails.Rows[0]["Profile_City"])) + "' P_State='" + Convert.ToString(dtBpdetails.Rows[0]["Profile_State"]) + "' P_Zipcode='" + Convert.ToString(dtBpdetails.Rows[0]["Profile_Zipcode"]) + "' P_Country='" + Convert.ToString(dtBpdetails.Rows[0]["Profile_County"]) +
                    "' P_Latitude='" + Convert.ToString(dtBpdetails.Rows[0]["latitude1"]) + "' P_Longitude='" + Convert.ToString(dtBpdetails.Rows[0]["longitude1"]) + "' P_AlternatePhone='" + Convert.ToString(dtBpdetails.Rows[0]["Alternate_Phone"]) + "' " + HomeTabSettings(Convert.ToInt32(dtBpdetails.Rows[0]["Profile_ID"])) + " ";

            // The settings text has to be built before the tab list, because GetProfileTabsNames
            // parses these same attributes to decide which tabs appear. showBulletins is passed to
            // both so that they agree.
            string strToolsSettings = GetSelectedToolsSettings(Convert.ToInt32(dtBpdetails.Rows[0]["User_ID"]), showBulletins);

            string strProfileTabName = GetProfileTabsNames(Convert.ToInt32(dtBpdetails.Rows[0]["Profile_ID"]), pIconSize, strToolsSettings, showBulletins);


            // Settings text and profile text are joined with no separator, so the leading space in
            // strProfileData keeps the two attribute runs apart.
            strSelectedToolsList = "<SubTools><Tools " + strToolsSettings + "" + strProfileData + " />" + strProfileTabName + "</SubTools>";
            return strSelectedToolsList;
        }
        #endregion

        #region Get Business Updates List
        /// <summary>
        /// Get all Updates for a selected profile
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string GetAllUpdates(string pProfileID)
        {
            string strTotalUpdates = string.Empty;
            // Lists the active updates for one profile. Each update's text is reduced to a
            // plain-text teaser of about 100 to 120 characters, and a link carries the encoded
            // update ID.
            DataTable dt = BusinessUpdatesDAL.GetActiveBusinessUpdates(Convert.ToInt32(pProfileID));

            string check = "<script language=\"javascript\" type=\"text/javascript\" src=\"/B1D671CF-E532-4481-99AA-19F420D90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
            string check1 = "<script language=javascript type=text/javascript src=\"/b1d671cf-e532-4481-99aa-19f420d90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string sUpdateddescip = Convert.ToString(dt.Rows[i]["UpdatedText"]).Replace(check, string.Empty);
                sUpdateddescip = sUpdateddescip.Replace(check1, string.Empty);
                // Upper-case <BR> is normalised first, so the split below catches both casings.
                // Other spellings such as "<br/>" are not split.
                sUpdateddescip = sUpdateddescip.Replace("<BR>", "<br>");
                string sUpdatedStringWord = sUpdateddescip;
                string[] words = sUpdatedStringWord.Split(new string[] { "<br>" }, StringSplitOptions.None);
                string sStringToDisplay = "";
                // Picks the first segment that still has text after cleaning, so leading blank
                // lines or tag-only lines are skipped. For example, "<br>Sale today<br>More"
                // yields "Sale today". If every segment is blank, the value ends up as the cleaned
                // last segment, which is empty.
                if (words.Count() > 0)
                {
                    for (int loop = 0; loop < words.Count(); loop++)
                    {
                        sStringToDisplay = ReplaceSpecialCharacter(words[loop].ToString());
                        if (sStringToDisplay != "")
                        {
                            sStringToDisplay = words[loop].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    sStringToDisplay = sUpdateddescip;
                }

                // The chosen segment was kept raw inside the loop, so it is cleaned once here
                // before the length checks.
                sStringToDisplay = ReplaceSpecialCharacter(sStringToDisplay);

                bool loopexit = false;
                // For text over 120 characters, the cut looks for a space at character indexes 99
                // to 118 and keeps everything up to and including it, then adds "...". For
                // example, with the first such space at index 104, the teaser is the first 105
                // characters plus "...". Text of 120 characters or fewer is returned whole.
                if (sStringToDisplay.Length > 120)
                {
                    for (int i1 = 100; i1 < 120; i1++)
                    {
                        if (sStringToDisplay.Substring(0, i1).EndsWith(" "))
                        {
                            sUpdateddescip = sStringToDisplay.Substring(0, i1) + "...";
                            loopexit = true;
                            break;
                        }
                    }
                    if (!loopexit)
                    {
                        // No space in that window means a hard cut at 100 characters, followed by
                        // " ...".
                        sUpdateddescip = sStringToDisplay.Substring(0, 100) + " ...";
                    }
                }
                else
                {
                    sUpdateddescip = sStringToDisplay;
                }

                // The value returned by EncryptDecrypt.DESEncrypt has "=" and "+" swapped for
                // fixed tokens. In a query string "+" is read as a space, so these characters are
                // kept out of the BID value, and reading the ID back needs the reverse swap.
                string sUpdateUrl = ConfigurationManager.AppSettings.Get("OuterRootURL") + "/OnlineBusinessUpdate.aspx?BID=" + EncryptDecrypt.DESEncrypt(Convert.ToString(dt.Rows[i]["UpdateId"])).Replace("=", "irhmalli").Replace("+", "irhPASS");

                // The teaser was already cleaned and is inserted directly. The date column is
                // copied in whatever format Convert.ToString gives for its type.
                strTotalUpdates += "<Updates ID='" + Convert.ToString(dt.Rows[i]["UpdateId"]) + "'  Title='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["UpdateTitle"])) +
                     "' Description='" + sUpdateddescip + "' Date='" + Convert.ToString(dt.Rows[i]["UpdateTime"]) + "'  UpdateURL='" + sUpdateUrl + "' />";
            }
            strTotalUpdates = "<BUpdates>" + strTotalUpdates + "</BUpdates>";
            return strTotalUpdates;
        }

        #endregion

        #region Get Update Details by Id
        /// <summary>
        /// Get Update Details by Id or Online 
        /// </summary>
        /// <param name="pUpdateID"></param>
        /// <returns></returns>
        public string GetUpdateDetaisByID(string pUpdateID)
        {
            string strUpdateDetails = string.Empty;
            // Reads update details through BusinessUpdatesDAL.UpdateBusinessUpdateDetails and
            // returns only the first row's stored HTML, with the two script tags removed. It
            // returns an empty string when there is no row.
            DataTable dt = BusinessUpdatesDAL.UpdateBusinessUpdateDetails(Convert.ToInt32(pUpdateID));
            if (dt.Rows.Count == 0)
                return strUpdateDetails;
            string check = "<script language=\"javascript\" type=\"text/javascript\" src=\"/B1D671CF-E532-4481-99AA-19F420D90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
            string check1 = "<script language=javascript type=text/javascript src=\"/b1d671cf-e532-4481-99aa-19f420d90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";

            strUpdateDetails = Convert.ToString(dt.Rows[0]["UpdatedText"]).Replace(check, string.Empty);
            strUpdateDetails = strUpdateDetails.Replace(check1, string.Empty);
            return strUpdateDetails;
        }

        #endregion

        #region Get allt Photos by Profile ID
        /// <summary>
        /// Get allt Photos by Profile ID
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string GetAllPhotosByProfileID(string pProfileID)
        {
            string strPhotoInfo = string.Empty;
            // The same photo query with argument 1 also feeds HomeTabSettings. The rows are
            // emitted in the order the DAL returns them; Image_OrderNo is passed on as POrder and
            // not used for sorting here.
            DataTable dt = BusinessDAL.GetProfilePhotosByProfileID(Convert.ToInt32(pProfileID), 1);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The path is built from the caller's profile ID text and the stored file name.
                // Profile "42" with file "a.jpg" gives OuterRootURL + "/Upload/Photos/42/a.jpg".
                strPhotoInfo += "<Photo ID='" + Convert.ToString(dt.Rows[i]["Profile_Photo_ID"]) + "' PNo='" + Convert.ToString(dt.Rows[i]["Photo_Num"]) +
                    "' POrder='" + Convert.ToString(dt.Rows[i]["Image_OrderNo"]) + "' Path='" + ConfigurationManager.AppSettings.Get("OuterRootURL") + "/Upload/Photos/" + Convert.ToString(pProfileID) + "/" + Convert.ToString(dt.Rows[i]["Photo_image_path"]) + "' Caption='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Photo_Desc"])) + "'   />";
            }

            strPhotoInfo = "<Album>" + strPhotoInfo + "</Album>";
            return strPhotoInfo;
        }

        #endregion

        #region Get Events by Profile_ID
        public string GetAllEvents(string pProfileID, string pDateTime)
        {
            string strTotalEvents = string.Empty;
            // pDateTime is handed to the DAL unparsed to choose the month. The rows then go
            // through the same teaser and link steps as GetAllUpdates.
            DataTable dt = EventCalendarDAL.GetAllEventsByProfileIdandSelectedMonth(Convert.ToInt32(pProfileID), pDateTime);


            string check = "<script language=\"javascript\" type=\"text/javascript\" src=\"/B1D671CF-E532-4481-99AA-19F420D90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
            string check1 = "<script language=javascript type=text/javascript src=\"/b1d671cf-e532-4481-99aa-19f420d90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Script stripping, <BR> normalisation, the first non-blank segment, cleaning and
                // the 100-to-120 character cut all match GetAllUpdates. A change to one copy has
                // to be repeated in the other.
                string sEventdescip = Convert.ToString(dt.Rows[i]["EventDesc"]).Replace(check, string.Empty);
                sEventdescip = sEventdescip.Replace(check1, string.Empty);
                sEventdescip = sEventdescip.Replace("<BR>", "<br>");
                string sEventStringWord = sEventdescip;
                string[] words = sEventStringWord.Split(new string[] { "<br>" }, StringSplitOptions.None);
                string sStringToDisplay = "";
                if (words.Count() > 0)
                {
                    for (int loop = 0; loop < words.Count(); loop++)
                    {
                        sStringToDisplay = ReplaceSpecialCharacter(words[loop].ToString());
                        if (sStringToDisplay != "")
                        {
                            sStringToDisplay = words[loop].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    sStringToDisplay = sEventdescip;
                }

                sStringToDisplay = ReplaceSpecialCharacter(sStringToDisplay);

                bool loopexit = false;
                if (sStringToDisplay.Length > 120)
                {
                    for (int i1 = 100; i1 < 120; i1++)
                    {
                        if (sStringToDisplay.Substring(0, i1).EndsWith(" "))
                        {
                            sEventdescip = sStringToDisplay.Substring(0, i1) + "...";
                            loopexit = true;
                            break;
                        }
                    }
                    if (!loopexit)
                    {
                        sEventdescip = sStringToDisplay.Substring(0, 100) + " ...";
                    }
                }
                else
                {
                    sEventdescip = sStringToDisplay;
                }

                // The event link uses the same encryption and "="/"+" token swap as the update
                // links, under the EID parameter of the print page.
                string sEventUrl = ConfigurationManager.AppSettings.Get("OuterRootURL") + "/ProfileIframes/printevents.aspx?EID=" + EncryptDecrypt.DESEncrypt(Convert.ToString(dt.Rows[i]["EventId"])).Replace("=", "irhmalli").Replace("+", "irhPASS");
                // Start and end dates are copied as Convert.ToString renders the column values; no
                // formatting is applied here.
                strTotalEvents += "<Event ID='" + Convert.ToString(dt.Rows[i]["EventId"]) + "'  Title='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["EventTitle"])) +
                    "' Description='" + sEventdescip + "' SDate='" + Convert.ToString(dt.Rows[i]["EventStartDate"]) +
                    "' EDate='" + Convert.ToString(dt.Rows[i]["EventEndDate"]) + "' EventURL='" + sEventUrl + "' />";
            }
            strTotalEvents = "<BEvents>" + strTotalEvents + "</BEvents>";
            return strTotalEvents;
        }
        #endregion

        #region Get Event Details by ID
        public string GetEventDetailsByID(string pEventID)
        {
            string strEventDetails = string.Empty;
            // Returns the first row's stored event HTML without the two script tags, or an empty
            // string when the event ID matches no row.
            DataTable dt = EventCalendarDAL.GetCalendarEventDetails(Convert.ToInt32(pEventID));
            string check = "<script language=\"javascript\" type=\"text/javascript\" src=\"/B1D671CF-E532-4481-99AA-19F420D90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
            string check1 = "<script language=javascript type=text/javascript src=\"/b1d671cf-e532-4481-99aa-19f420d90332/netdefender/hui/ndhui.js?0=0&amp;0=0&amp;0=0\"></script>";
         
            if (dt.Rows.Count > 0)
            {
                strEventDetails = Convert.ToString(dt.Rows[0]["EventDesc"]).Replace(check, string.Empty);
                strEventDetails = strEventDetails.Replace(check1, string.Empty);             
            }
            return strEventDetails;
        }
        #endregion

        #region Send Email and messages when a message is from iOS/Android mobile Alert
        /// <summary>
        /// Store the contact message sent from the mobile app for the profile
        /// </summary>
        /// <param name="pToEmailID"></param>
        /// <param name="pSubject"></param>
        /// <param name="pBody"></param>
        /// <returns></returns>
        public string SendEmail(string pToEmailID, string pSubject, string pBody, string pUserName, string mobileNumber, string contactEmailID, string pProfileID, string pUserID, string pSourceType, string pPhotoName, Double pLatitude, Double pLongitude, string pAddress)
        {
            string strEmailResult = string.Empty;
            // Despite its name, the only outside effect here is the ManageMessage call, which
            // records the contact message against the profile. The method returns an empty string.
            UtilitiesBLL ObjUtilitiesBLL = new UtilitiesBLL();
            string mailBody = "<html><head>";
            mailBody += "<link href=" + ConfigurationManager.AppSettings.Get("SRootPath") + "/css/tordero_general.css rel='stylesheet' type='text/css' />";
            mailBody += "</head><body><table width='100%' border='0' align='center' style='padding:10px;'>   <tr><td>User name: " + pUserName + "</td></tr>   <tr><td>Phone number: " + mobileNumber + "</td></tr>   <tr><td>Email ID: " + contactEmailID + "</td></tr>   <tr><td></br></td></tr><tr><td>";
            mailBody += pBody + "</td></tr></table></body></html>";

            string postMessage = string.Empty;
            // The contact fields are stored as one pipe-joined text in the order
            // name|phone|email|body, so anything that reads the message has to split on "|" in
            // that order.
            postMessage = pUserName + "|" + mobileNumber + "|" + contactEmailID + "|" + pBody;
            // Both IDs go through Convert.ToInt32, so non-numeric text throws before anything is
            // stored. The user ID is passed in two positions; the literal 2, 0, true and 1
            // arguments go to the DAL unchanged.
            IRHMServiceDAL.ManageMessage(Convert.ToInt32(pProfileID), 2, Convert.ToInt32(pUserID), pSubject, postMessage, 0, true, 0, Convert.ToInt32(pUserID), 1, pSourceType, pPhotoName, pLatitude, pLongitude, pAddress);
            string emailInfo1 = ConfigurationManager.AppSettings.Get("Emailinfo1");

            return strEmailResult;
        }

        #endregion

        #region Get Map Search Results
        /// <summary>
        /// Get Search Result As per Entered criteria
        /// </summary>
        /// <param name="platitude1"></param>
        /// <param name="plongitude1"></param>
        /// <param name="pRadius"></param>
        /// <returns></returns>
        public string MapViewDirection(string platitude1, string plongitude1, string pRadius)
        {
            string sResult = string.Empty;
            // A radius-only variant of the search. Its Prof elements carry contact and location
            // fields but no home-tab or tool-settings attributes, and the EmailID attribute comes
            // from the Username column.
            DataTable dt = IRHMServiceDAL.MapviewDirection(platitude1, plongitude1, pRadius);
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                string sAddress = string.Empty;

                // The second street line is joined the same way as in GetSearchResult.
                if (Convert.ToString(dt.Rows[i]["Profile_StreetAddress2"]) == string.Empty)
                    sAddress = Convert.ToString(dt.Rows[i]["Profile_StreetAddress1"]);
                else
                    sAddress = Convert.ToString(dt.Rows[i]["Profile_StreetAddress1"]) + ", " + Convert.ToString(dt.Rows[i]["Profile_StreetAddress2"]);
                sResult += "<Prof PID='" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "' UID='" + Convert.ToString(dt.Rows[i]["User_ID"]) + "' PName='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_name"])) + "' BName='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_displayname"])) +
                    "' PLogo='" + ConfigurationManager.AppSettings.Get("OuterRootURL") + "/Upload/Logos/" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "/" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "_thumb.jpg' MobileNumber='" + Convert.ToString(dt.Rows[i]["Mobile_Number"]) +
                    "' EmailID='" + Convert.ToString(dt.Rows[i]["Username"])+ "' Address='" + ReplaceSpecialCharacter(sAddress) +
                    "' Latitude='" + Convert.ToString(dt.Rows[i]["latitude1"]) + "' Longitude='" + Convert.ToString(dt.Rows[i]["longitude1"]) +
                    "' City='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_City"])) + "' State='" + Convert.ToString(dt.Rows[i]["Profile_State"]) + "' Zipcode='" + Convert.ToString(dt.Rows[i]["Profile_Zipcode"]) + "' Country='" + Convert.ToString(dt.Rows[i]["Profile_County"])  +"'/>" ;
            } 
            sResult = "<BPDetails>" + sResult + "</BPDetails>";
            return sResult;
        }
        #endregion

        #region Get Social links for online business
        /// <summary>
        /// Get LinkedIn,TWitter,Facebook Links
        /// </summary>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string GetSocilMedialinks(string pProfileID)
        {
            string sSetLinks = string.Empty;
            // Uses the first description row's link columns.
            DataTable dt = BusinessDAL.Getprofiledescription(Convert.ToInt32(pProfileID));
            if (dt.Rows.Count > 0)
            {
                // SecurityElement.Escape turns &, <, >, " and ' into entities. URLs keep all their
                // characters, unlike ReplaceSpecialCharacter, which would strip tag-like text and
                // turn apostrophes into spaces.
                sSetLinks = "<Links FBProfileURL='" + SecurityElement.Escape(Convert.ToString(dt.Rows[0]["Facebook_Link"])) + "' FBFanPageURL='" + SecurityElement.Escape(Convert.ToString(dt.Rows[0]["Facebook_Fanpage"])) +
                    "' LinkedinURL='" + SecurityElement.Escape(Convert.ToString(dt.Rows[0]["LinkedIn_Link"])) + "' TwitterURL='" + SecurityElement.Escape(Convert.ToString(dt.Rows[0]["Twitter_Link"])) + "' />";
            }
            else
            {
                // A missing profile still yields a Links element with all four attributes empty,
                // so the client always receives the same shape.
                sSetLinks = "<Links FBProfileURL='' FBFanPageURL='' LinkedinURL='' TwitterURL=''  />";
            }
            sSetLinks = "<SMedia>" + sSetLinks + "</SMedia>";
            return sSetLinks;
        }
        #endregion

        #region Replace Junk Characters
        /// <summary>
        /// Replaces Junk Characters
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        private string ReplaceSpecialCharacter(string inputString)
        {
            // Removes one exact empty-anchor-plus-nbsp string first. The regex that follows would
            // strip the tags but leave the "&nbsp;" behind.
            inputString = inputString.Replace("<A href=\"http://tr\" target=_blank></A>&nbsp;", "");
            // Deletes anything from "<" to the next ">", so "<b>Hi</b> there" becomes "Hi there".
            // A null input throws at the first Replace; DataRow values converted with
            // Convert.ToString arrive as empty strings instead of null.
            inputString = System.Text.RegularExpressions.Regex.Replace(inputString, @"<[^>]*>", String.Empty);
            // Apostrophes become spaces because every caller puts the result inside single-quoted
            // attributes.
            inputString = inputString.Replace("'", " ");

            if (inputString.Contains("&"))
            {
                // Every "&" is escaped, and then "&amp;amp;" is collapsed back, so text that
                // already held "&amp;" is not double-escaped. For example, "A & B &amp; C" becomes
                // "A &amp; B &amp; C". "&yen;" is restored so that it survives unescaped.
                inputString = inputString.Replace("&", "&amp;");
                inputString = inputString.Replace("&amp;amp;", "&amp;");
                inputString = inputString.Replace("&amp;yen;", "&yen;");
            }
            if (inputString.StartsWith("&yen;"))
            {
                // A leading "&yen;" (5 characters) is dropped, so "&yen;500" becomes "500". The
                // result is trimmed, so blank-only text becomes "" and the blank checks in the
                // teaser loops work.
                inputString = inputString.Substring(5, inputString.Length - 5);
            }
            return inputString.Trim();
        }
        #endregion

        /// <summary>
        /// Builds the Tab element list for GetSelectedTools. Each tab gets a default label and icon
        /// name, which the profile's button rows can override. The tool settings text decides which
        /// tabs are included.
        /// </summary>
        private string GetProfileTabsNames(int pProfileID, string pIconSize, string pToolsSettings, bool showBulletins)
        {
            string strToolsNames = string.Empty;
            BusinessBLL ObjBusinessBLL = new BusinessBLL();

            string sPage1 = "Home";
            string sPage2 = "About Us";
            string sPage3 = "Media";
            string sPage4 = "Updates";
            string sPage5 = "Coupons";
            string sPage6 = "Events";
            string sPage7 = "Bulletins";
            string sPage8 = "Web Links";
            string sPage9 = "Social";
            string sPage1ImageName = "Home";
            string sPage2ImageName = "AboutUs";
            string sPage3ImageName = "Media";
            string sPage4ImageName = "Updates";
            string sPage5ImageName = "Coupons";
            string sPage6ImageName = "Events";
            string sPage7ImageName = "Bulletins";
            string sPage8ImageName = "WebLinks";
            string sPage9ImageName = "Social";

            // Overrides come from rows whose Tab_ID is 'Page1' to 'Page8', and only the first
            // match of each is used. Page9 (Social) has no lookup, so it always keeps the "Social"
            // label and icon.
            DataTable dt_Tabs = ObjBusinessBLL.GetManageButtonsByProfileID(pProfileID);

            if (dt_Tabs.Rows.Count > 0)
            {
                DataRow[] rHomeImage = dt_Tabs.Select("Tab_ID='Page1'");
                if (rHomeImage.Length > 0)
                {
                    sPage1 = rHomeImage[0]["Tab_Name"].ToString();
                    sPage1ImageName = rHomeImage[0]["Image_Name"].ToString();
                }

                DataRow[] rAboutImage = dt_Tabs.Select("Tab_ID='Page2'");
                if (rAboutImage.Length > 0)
                {
                    sPage2 = rAboutImage[0]["Tab_Name"].ToString();
                    sPage2ImageName = rAboutImage[0]["Image_Name"].ToString();
                }

                DataRow[] rPhotsImage = dt_Tabs.Select("Tab_ID='Page3'");
                if (rPhotsImage.Length > 0)
                {
                    sPage3 = rPhotsImage[0]["Tab_Name"].ToString();
                    sPage3ImageName = rPhotsImage[0]["Image_Name"].ToString();
                }

                DataRow[] rUpdatesImage = dt_Tabs.Select("Tab_ID='Page4'");
                if (rUpdatesImage.Length > 0)
                {
                    sPage4 = rUpdatesImage[0]["Tab_Name"].ToString();
                    sPage4ImageName = rUpdatesImage[0]["Image_Name"].ToString();
                }

                DataRow[] rCouponsImage = dt_Tabs.Select("Tab_ID='Page5'");
                if (rCouponsImage.Length > 0)
                {
                    sPage5 = rCouponsImage[0]["Tab_Name"].ToString();
                    sPage5ImageName = rCouponsImage[0]["Image_Name"].ToString();
                }

                DataRow[] rEventsImage = dt_Tabs.Select("Tab_ID='Page6'");
                if (rEventsImage.Length > 0)
                {
                    sPage6 = rEventsImage[0]["Tab_Name"].ToString();
                    sPage6ImageName = rEventsImage[0]["Image_Name"].ToString();
                }

                DataRow[] rBulletinImage = dt_Tabs.Select("Tab_ID='Page7'");
                if (rBulletinImage.Length > 0)
                {
                    sPage7 = rBulletinImage[0]["Tab_Name"].ToString();
                    sPage7ImageName = rBulletinImage[0]["Image_Name"].ToString();
                }


                DataRow[] rWebLinksImage = dt_Tabs.Select("Tab_ID='Page8'");
                if (rWebLinksImage.Length > 0)
                {
                    sPage8 = rWebLinksImage[0]["Tab_Name"].ToString();
                    sPage8ImageName = rWebLinksImage[0]["Image_Name"].ToString();
                }
            }

            // Icon URLs follow the pattern
            // OuterRootURL/Upload/ProfileTabIcons/{size}/{name}_n_{size}.png. For example, size
            // "64" and the default home icon give ".../ProfileTabIcons/64/Home_n_64.png".
            string sIconURL = ConfigurationManager.AppSettings.Get("OuterRootURL") + "/Upload/ProfileTabIcons/" + pIconSize;
            sPage1ImageName = sIconURL + "/" + sPage1ImageName + "_n_" + pIconSize + ".png";
            sPage2ImageName = sIconURL + "/" + sPage2ImageName + "_n_" + pIconSize + ".png";
            sPage3ImageName = sIconURL + "/" + sPage3ImageName + "_n_" + pIconSize + ".png";
            sPage4ImageName = sIconURL + "/" + sPage4ImageName + "_n_" + pIconSize + ".png";
            sPage5ImageName = sIconURL + "/" + sPage5ImageName + "_n_" + pIconSize + ".png";
            sPage6ImageName = sIconURL + "/" + sPage6ImageName + "_n_" + pIconSize + ".png";
            sPage7ImageName = sIconURL + "/" + sPage7ImageName + "_n_" + pIconSize + ".png";
            sPage8ImageName = sIconURL + "/" + sPage8ImageName + "_n_" + pIconSize + ".png";
            sPage9ImageName = sIconURL + "/" + sPage9ImageName + "_n_" + pIconSize + ".png";

            // The attribute text is rewrapped into a real element so it can be read with XElement.
            // Convert.ToBoolean then throws if an Is* attribute is missing or is not
            // "True"/"False" in some casing, because Attribute returns null for a missing name.
            string strSelectedTools = "<SubTools><Tools " + pToolsSettings + "/></SubTools>";
            string strSubToolsName = string.Empty;

            XElement strTools = XElement.Parse(strSelectedTools, LoadOptions.PreserveWhitespace);
            // Home is the only unconditional tab. The others follow in a fixed order (About Us,
            // Updates, Coupons, Media, Events, Bulletins, Web Links, Social), which does not
            // follow the Page numbering: Media (Page3) comes after Coupons.
            strSubToolsName += "<Tab ID='HomeTab' Name='" + sPage1 + "' Icon='" + sPage1ImageName + "'/>";
            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsAboutUs").Value))
            {
                strSubToolsName += "<Tab ID='AboutUsTab' Name='" + sPage2 + "' Icon='" + sPage2ImageName + "'/>";
            }

            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsUpdates").Value))
            {
                strSubToolsName += "<Tab ID='UpdatesTab' Name='" + sPage4 + "' Icon='" + sPage4ImageName + "'/>";
            }

            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsCoupons").Value))
            {
                strSubToolsName += "<Tab ID='CouponsTab' Name='" + sPage5 + "' Icon='" + sPage5ImageName + "'/>";
            }

            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsPhotos").Value))
            {
                strSubToolsName += "<Tab ID='MediaTab' Name='" + sPage3 + "' Icon='" + sPage3ImageName + "'/>";
            }


            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsEvents").Value))
            {
                strSubToolsName += "<Tab ID='EventsTab' Name='" + sPage6 + "' Icon='" + sPage6ImageName + "'/>";
            }

            // Bulletins and Web Links appear only when the setting is on and the package flag from
            // the caller is set. For example, IsBulletins='True' with Package_Number 3 shows no
            // Bulletins tab.
            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsBulletins").Value)&&showBulletins)
            {
                strSubToolsName += "<Tab ID='BulletinsTab' Name='" + sPage7 + "' Icon='" + sPage7ImageName + "'/>";
            }

            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsWebLinks").Value) && showBulletins)
            {
                strSubToolsName += "<Tab ID='WebLinksTab' Name='" + sPage8 + "' Icon='" + sPage8ImageName + "'/>";
            }

            if (Convert.ToBoolean(strTools.Element("Tools").Attribute("IsSocial").Value))
            {
                strSubToolsName += "<Tab ID='SocialTab' Name='" + sPage9 + "' Icon='" + sPage9ImageName + "'/>";
            }

            strToolsNames = strSubToolsName;
            return strToolsNames;
        }

        /// <summary>
        /// Produces a bare attribute list (without the surrounding SubTools/Tools markup) that
        /// callers splice into their own elements. It starts from the user's stored setting XML or
        /// a built-in default, then renames the attributes to their Is-prefixed forms.
        /// </summary>
        private string GetSelectedToolsSettings(int pUserID, bool showBulletins)
        {
            // Only the first setting row is used, and its M_SettingValue is expected to be a
            // SubTools/Tools fragment in the same form as the default below.
            DataTable dt_ProfileSelectedTools = IRHMServiceDAL.GetMobileAppSetting(Convert.ToInt32(pUserID));
            string strSelectedToolsSettings = "";
            if (dt_ProfileSelectedTools.Rows.Count > 0)
            {
                strSelectedToolsSettings = Convert.ToString(dt_ProfileSelectedTools.Rows[0]["M_SettingValue"]);
            }
            else
            {
                // Used when the user has no stored setting. Every flag GetProfileTabsNames reads
                // comes out of the renaming below in Is-prefixed form, and the tab flags (AboutUs,
                // Updates, Social, Coupons, Photos, Events, IsBulletins, IsWebLinks) all default
                // to False.
                strSelectedToolsSettings =
                    "<SubTools><Tools BName='True' Logo='True'  Address='False'  City='False'  State='False' Country='False' ZipCode='True'  PhoneNumber='False'  AboutUs='False'  Updates='False'   Social='False' Coupons='False'  Photos='False' Events='False'  IsBulletins='False'   IsContatUs='False'    IsPhotoCapture='False' IsWebLinks='False' IsGeoLocation='False' /></SubTools>";
            }
            // Without the package flag, photo capture and geolocation are forced off whatever the
            // stored setting says. Both "True" and "true" spellings are handled; other casings are
            // left as stored.
            if(!showBulletins)
            {
                strSelectedToolsSettings = strSelectedToolsSettings.Replace("IsPhotoCapture='True'", "IsPhotoCapture='False'");
                strSelectedToolsSettings = strSelectedToolsSettings.Replace("IsPhotoCapture='true'", "IsPhotoCapture='False'");
                strSelectedToolsSettings = strSelectedToolsSettings.Replace("IsGeoLocation='True'", "IsGeoLocation='False'");
                strSelectedToolsSettings = strSelectedToolsSettings.Replace("IsGeoLocation='true'", "IsGeoLocation='False'");
            }

            // The renames are plain substring replacements over the whole text, so they apply
            // wherever the word occurs, values included. "AboutUs='False'" becomes
            // "IsAboutUs='False'", and "BName" becomes "IsPName". The stored text therefore has to
            // use the short names, as the default does.
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("BName", "IsPName");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Logo", "IsLogo");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Address", "IsAddress");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("City", "IsCity");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("State", "IsState");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Country", "IsCountry");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("ZipCode", "IsZipCode");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("PhoneNumber", "IsPhoneNumber");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("EmailID", "IsEmailID");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("AboutUs", "IsAboutUs");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Updates", "IsUpdates");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Social", "IsSocial");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Coupons", "IsCoupons");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Photos", "IsPhotos");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("Events", "IsEvents");            
            // Removing the wrapper leaves text such as " IsPName='True' ... IsGeoLocation='False'
            // ". Both removals need these exact spellings; otherwise wrapper markup stays in the
            // output.
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("<SubTools><Tools", "");
            strSelectedToolsSettings = strSelectedToolsSettings.Replace("/></SubTools>", "");


            return strSelectedToolsSettings;
        }

        /// <summary>
        /// Returns attribute text with the home-image, year-established, employee-count and
        /// membership fields of a profile, built from three queries (photos, settings and
        /// description). Flags are written as "True" or "False" through bool's ToString.
        /// </summary>
        private string HomeTabSettings(int pProfileID)
        {
            string strHomeTabSettings = "";

            bool isHomeImage = false;
            string sEmpCount = string.Empty;
            string sYearEst = string.Empty;
            string sMember = string.Empty;

            bool isYearEst = false;
            bool isEmpCount = false;

            //Profile Image Start
            DataTable dtHomeImage = BusinessDAL.GetProfilePhotosByProfileID(Convert.ToInt32(pProfileID), 1);
            // When no primary image qualifies, HomeImage still carries this folder URL, ending in
            // "/", with IsHomeImage='False'.
            string sUrl = ConfigurationManager.AppSettings.Get("OuterRootUrl") + "/Upload/Photos/" + pProfileID + "/";
            if (dtHomeImage.Rows.Count > 0)
            {
                // The first photo row counts only when both flags read exactly "True". One flag
                // alone, or any other value, leaves IsHomeImage false.
                if (dtHomeImage.Rows[0]["PrimaryImage_Flag"].ToString() == "True" && dtHomeImage.Rows[0]["Photo_Prime_Flag"].ToString() == "True")
                {
                    sUrl = sUrl + dtHomeImage.Rows[0]["Photo_image_path"].ToString();
                    isHomeImage = true;
                }
                else
                {
                    isHomeImage = false;
                }
            }
            else
            {
                isHomeImage = false;
            }
            //Profile Image End

            //YearEstablish Number Start
            DataTable dtSettings = BusinessDAL.GetProfileSettingsByprofileID(Convert.ToInt32(pProfileID));
            // The two display flags come from the first settings row. With no row they stay false,
            // and with a DBNull value Convert.ToBoolean would throw.
            if (dtSettings.Rows.Count > 0)
            {
                if (Convert.ToBoolean(dtSettings.Rows[0]["Year_Established"]))
                {
                    isYearEst = true;
                }
                else
                {
                    isYearEst = false;
                }
            }

            if (dtSettings.Rows.Count > 0)
            {
                if (Convert.ToBoolean(dtSettings.Rows[0]["No_of_Employees"]))
                {
                    isEmpCount = true;
                }
                else
                {
                    isEmpCount = false;
                }
            }
            //YearEstablish Number End

            //No Of Employees Start
            DataTable dtDesc = BusinessDAL.Getprofiledescription(Convert.ToInt32(pProfileID));
            // Values are taken from the first description row only when non-empty, and otherwise
            // stay empty strings. Only the membership text is cleaned; the employee count and
            // business duration are copied as stored.
            if (dtDesc.Rows.Count > 0)
            {
                if (dtDesc.Rows[0]["Local_memberships"].ToString() != "")
                {
                    sMember = dtDesc.Rows[0]["Local_memberships"].ToString();
                }
                if (dtDesc.Rows[0]["No_Of_Emp"].ToString() != "")
                {
                    sEmpCount = Convert.ToString(dtDesc.Rows[0]["No_Of_Emp"].ToString());
                }
                if (dtDesc.Rows[0]["Business_duration"].ToString() != "")
                {
                    sYearEst = Convert.ToString(dtDesc.Rows[0]["Business_duration"].ToString());
                }

            }
            //No Of Employees End

            strHomeTabSettings = " IsHomeImage='" + isHomeImage + "' IsYearEst='" + isYearEst + "' IsNoOfEmps='" + isEmpCount +
                "'   HomeImage='" + sUrl + "'  YearEst='" + sYearEst + "' NoOfEmps='" + sEmpCount + "' MemberType='" + ReplaceSpecialCharacter(sMember) + "'     ";

            return strHomeTabSettings;
        }


        #region Get Profile Details by business code
        /// <summary>
        /// Get Profile Details by business code
        /// </summary>
        /// <param name="pBCode"></param>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string GetProfileDetailsByBCode(string pBCode, int pProfileID, string pType, string latitude2, string longitude2, string radius)
        {
            string strResult = string.Empty;
            {
                // Each returned row becomes one Prof element, with P_-prefixed profile attributes
                // followed by home-tab and tool-settings text. The package flag is worked out per
                // row, so different profiles in one result can differ in photo capture and
                // geolocation.
                DataTable dt = IRHMServiceDAL.GetProfiledetailsByBCode(pBCode, pProfileID, pType, latitude2, longitude2, radius);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    bool showBulletins = false;
                    // Same rule as GetSelectedTools: Package_Number above 4 sets the flag, and an
                    // empty value leaves it false.
                    if (!string.IsNullOrEmpty(dt.Rows[i]["Package_Number"].ToString()))
                    {
                        if (Convert.ToInt32(dt.Rows[i]["Package_Number"].ToString()) > 4)
                        {
                            showBulletins = true;
                        }
                    }

                    string sAddress = string.Empty;
                    if (Convert.ToString(dt.Rows[i]["Profile_StreetAddress2"]) == string.Empty)
                        sAddress = Convert.ToString(dt.Rows[i]["Profile_StreetAddress1"]);
                    else
                        sAddress = Convert.ToString(dt.Rows[i]["Profile_StreetAddress1"]) + ", " + Convert.ToString(dt.Rows[i]["Profile_StreetAddress2"]);
                    string sEmailAddress = string.Empty;
                    // When User_email is empty, the Username column is used instead as the email.
                    // The value is not cleaned, so an apostrophe in it would end the attribute
                    // early.
                    if (Convert.ToString(dt.Rows[i]["User_email"]) == string.Empty)
                        sEmailAddress = Convert.ToString(dt.Rows[i]["Username"]);
                    else
                        sEmailAddress = Convert.ToString(dt.Rows[i]["User_email"]);

                    strResult += "<Prof PID='" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "' UID='" + Convert.ToString(dt.Rows[i]["User_ID"]) + "' P_PName='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_name"])) + "' P_BName='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_displayname"])) +
                                "' P_Logo='" + ConfigurationManager.AppSettings.Get("OuterRootURL") + "/Upload/Logos/" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "/" + Convert.ToString(dt.Rows[i]["Profile_ID"]) + "_thumb.jpg' P_Address='" + ReplaceSpecialCharacter(sAddress) + "' P_MobileNumber='" + Convert.ToString(dt.Rows[i]["Mobile_Number"]) +
                                "' P_EmailID='" + sEmailAddress + "' P_City='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Profile_City"])) + "' P_State='" + Convert.ToString(dt.Rows[i]["Profile_State"]) + "' P_Zipcode='" + Convert.ToString(dt.Rows[i]["Profile_Zipcode"]) + "' P_Country='" + Convert.ToString(dt.Rows[i]["Profile_County"]) +
                                "' P_Latitude='" + Convert.ToString(dt.Rows[i]["latitude1"]) + "' P_Longitude='" + Convert.ToString(dt.Rows[i]["longitude1"]) + "' " + HomeTabSettings(Convert.ToInt32(dt.Rows[i]["Profile_ID"])) + "  " + GetSelectedToolsSettings(Convert.ToInt32(dt.Rows[i]["User_ID"]),showBulletins) + " />";
                }
                // Only type "1" gets the BPDetails root. Other types return the bare Prof elements
                // joined together, which is a single element when one profile matches, as in
                // GetSelectedTools's type "2" call.
                if (pType == "1")
                {
                    strResult = "<BPDetails>" + strResult + "</BPDetails>";
                }
            }

            return strResult;
        }
        #endregion


        #region Insert  App device Details
        /// <summary>
        /// Insert  App device Details
        /// </summary>
        /// <param name="pDeviceID"></param>
        /// <param name="pProfileID"></param>
        /// <param name="pDeviceType"></param>
        /// <returns></returns>
        public string InsertAppDeviceDetails(string pDeviceID, int pProfileID, string pDeviceType, string pBusinessName, string pAddress)
        {
            // Passes straight through to the DAL and returns its string unchanged.
            return IRHMServiceDAL.InsertAppDeviceDetails(pDeviceID, pProfileID, pDeviceType, pBusinessName, pAddress);
        }
        #endregion


        #region Delete  App device Details
        /// <summary>
        /// Delete  App device Details
        /// </summary>
        /// <param name="pDeviceID"></param>
        /// <param name="pProfileID"></param>
        /// <returns></returns>
        public string DeleteAppDeviceDetails(string pDeviceID, int pProfileID)
        {
            // Passes straight through to the DAL with the same device and profile pairing that
            // insertion uses.
            return IRHMServiceDAL.DeleteAppDeviceDetails(pDeviceID, pProfileID);
        }
        #endregion

        #region Get Bulletins by profileid
        public string GetActiveBulletinsByProfileID(int pProfileID)
        {
            string strTotalBulletins = string.Empty;
            // Each active bulletin becomes a Details element with its title, call and contact
            // flags, and a link to the online bulletin page.
            DataTable dt = BulletinDAL.GetActiveBulletinsByProfileID(Convert.ToInt32(pProfileID));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The bulletin ID goes through the same encryption and "="/"+" token swap as the
                // update and event links, under BLID.
                string sUpdateUrl = ConfigurationManager.AppSettings.Get("OuterRootURL") + "/OnlineBulletin.aspx?BLID=" + EncryptDecrypt.DESEncrypt(Convert.ToString(dt.Rows[i]["Bulletin_ID"])).Replace("=", "irhmalli").Replace("+", "irhPASS");

                strTotalBulletins += "<Details BulletinID='" + Convert.ToString(dt.Rows[i]["Bulletin_ID"]) + "' Title='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Bulletin_Title"])) +
                     "' IsAlternatePhone='" + Convert.ToString(dt.Rows[i]["IsCall"]) + "'  IsContactUs='" + Convert.ToString(dt.Rows[i]["IsContactUs"]) +
                     "'  BulletinURL='" + sUpdateUrl + "'  />";
            }
            strTotalBulletins = "<Bulletins>" + strTotalBulletins + "</Bulletins>";
            return strTotalBulletins;
        }
        #endregion

        #region Get BulletinHTMLString
        public string GetBulletinHtmlStringByID(int pBulletinID)
        {
            // Returns an empty string when the bulletin ID matches no row, without reading the
            // template file.
            DataTable dt = BulletinDAL.GetBulletinDetailsByID(Convert.ToInt32(pBulletinID));
            if (dt.Rows.Count == 0)
                return string.Empty;
            // The stored bulletin HTML is placed where the "#BuildHtmlForForm#" marker appears in
            // the header template. Without that marker in the file, the template comes back with
            // no bulletin content.
            string strBulletinHtmlString = BuildHeader().Replace("#BuildHtmlForForm#", Convert.ToString(dt.Rows[0]["Bulletin_HTML"]));
            // Left margins of 20px are zeroed in both spacing forms, written with and without a
            // space after the colon. This applies to the template and the bulletin HTML alike.
            strBulletinHtmlString = strBulletinHtmlString.Replace("margin-left:20px;", "margin-left:0px;");
            strBulletinHtmlString = strBulletinHtmlString.Replace("margin-left: 20px;", "margin-left: 0px;");
            return strBulletinHtmlString;
        }
        #endregion

        /// <summary>
        /// Returns the message text unchanged.
        /// </summary>
        public string PushNotifications(string pMessage)
        {
            return pMessage;
        }
        #region Get Web Links by profileid
        public string GetWebLinks(string pProfileID)
        {
            string strWebLinks = string.Empty;
            // Titles are cleaned like other text. URLs only get SecurityElement.Escape, so
            // characters such as "&" in a query string become "&amp;" but stay intact.
            DataTable dt = BusinessDAL.GetWebLinks(Convert.ToInt32(pProfileID));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strWebLinks += "<Link Name='" + ReplaceSpecialCharacter(Convert.ToString(dt.Rows[i]["Link_Title"])) + "' URL='" + SecurityElement.Escape(Convert.ToString(dt.Rows[i]["Link_Url"])) + "' />";
            }
            strWebLinks = "<WebLinks>" + strWebLinks + "</WebLinks>";
            return strWebLinks;
        }
        #endregion

        public DataTable GetDevicesforNotifications(int profileID)
        {
            // Passes straight through to the DAL.
            return IRHMServiceDAL.GetDevicesforNotifications(profileID);
        }


        public void AddPushNotifications(string message, int profileID, int createdUser, int totalDevices, int sentDevices, string deviceIDs, int flag)
        {
            // Records a push-notification run by passing every argument unchanged to the DAL.
            IRHMServiceDAL.AddPushNotifications(message, profileID, createdUser, totalDevices, sentDevices, deviceIDs, flag);
        }

        private string BuildHeader()
        {
            string strTemplateBody = "";
            // Needs a live web request, because HttpContext.Current supplies the Server used to
            // map the site root. Called outside a request, this line throws.
            string path = System.Web.HttpContext.Current.Server.MapPath("~") + "\\BulletinPreview\\CommonHeaderM.txt";
            //Open StreamReader to read the template file
            System.IO.StreamReader sr = System.IO.File.OpenText(path);
            string line = string.Empty;
            // Lines are joined without any separator, so the template's line breaks disappear.
            // Text split across lines is glued together, which matters if the file has inline
            // scripts or words broken over lines.
            while ((line = sr.ReadLine()) != null)
            {
                strTemplateBody += line;
            }
            sr.Close();
            sr.Dispose();
            return strTemplateBody;
        }
    }
}
