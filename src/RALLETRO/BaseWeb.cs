/*
 * A base page for web forms that keeps the last result message and passes it to the browser as
 * script variables. It also hosts static page methods that client script calls. These methods load
 * help text into session state, search help entries, build a short alert-and-tip count string, and
 * save a new display order for three kinds of add-on lists. The order methods read the acting user
 * and profile from session state, so the session must already hold those values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

namespace RALLETRO
{
    /// <summary>
    /// Pages inherit from this class to get the message properties, the message script helper and
    /// the shared page methods.
    /// </summary>
    public class BaseWeb : System.Web.UI.Page
    {
        /// <summary>
        /// Message type codes, sent to the browser unchanged as the value of strMessage_type.
        /// </summary>
        public const string SuccessMessage = "S";
        public const string ErrorMessage = "E";
        public const string InsertMessageHeading = "Error while Inserting";
        public const string DeleteMessageHeading = "Error while Deleting";
        public const string UpdateMessageHeading = "Error while Updating";
        /// <summary>
        /// The last message set by ShowResultsMessage or the properties; the constructor starts
        /// them as a success type with empty title and text.
        /// </summary>
        string messagetype1;
        string messagetitle1;
        string messageDesc;
        private bool isRefresh1 = false;
        public BaseWeb()
        {
            messagetype1 = SuccessMessage;
            messagetitle1 = "";
            messageDesc = "";
        }

        public bool IsRefresh
        {
            get
            {
                return isRefresh1;
            }
            set
            {
                isRefresh1 = value;
            }
        }
        public string Messagetype
        {
            get
            {
                return messagetype1;
            }
            set
            {
                messagetype1 = value;
            }
        }
        public string Messagetitle
        {
            get
            {
                return messagetitle1;
            }
            set
            {
                messagetitle1 = value;
            }
        }
        public string Messagedescription
        {
            get
            {
                return messageDesc;
            }
            set
            {
                messageDesc = value;
            }
        }

        /// <summary>
        /// Uses only the exception's Message text, so the exception type and stack trace never
        /// reach the page.
        /// </summary>
        public void ShowResultsMessage(string messageType, string messageTitle, Exception exp)
        {
            string message = exp.Message;
            ShowResultsMessage(messageType, messageTitle, message);
        }
        /// <summary>
        /// Saves the message on the page and emits a script block that sets strMessage_type,
        /// strMessage_title and strMessage_Desc for client code to read.
        /// </summary>
        public void ShowResultsMessage(string messageType, string messageTitle, string strMessage)
        {
            string message = strMessage;
            // Single quotes become double quotes and CR/LF are removed, so "it's\r\nbad" is stored
            // as "it"sbad".
            message = message.Replace("'", "\"");
            message = message.Replace("\n", "");
            message = message.Replace("\r", "");
            messagetype1 = messageType;
            messagetitle1 = messageTitle;
            messageDesc = message.Replace("'", "\"");
            // The values are also JavaScript-string-encoded, so any quote left in them cannot end
            // the single-quoted literals early.
            string scriptString = "<script language=javascript>var strMessage_type;var strMessage_title;var strMessage_Desc; strMessage_type = '" + HttpUtility.JavaScriptStringEncode(messageType) + "'; strMessage_title = '" + HttpUtility.JavaScriptStringEncode(messageTitle) + "'; strMessage_Desc = '" + HttpUtility.JavaScriptStringEncode(message) + "';</script>";
            // The fixed key "MsgScript" registers only once per page type, so a second call in the
            // same request updates the fields but does not replace the script already registered.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "MsgScript", scriptString);
        }
        /// <summary>
        /// Returns the input string unchanged, with no parsing or time-zone conversion.
        /// </summary>
        public string GetUniversalDate(string date)
        {
            return date;
        }

        /// <summary>
        /// Returns the help HTML for one help ID and stores the ID, name, HTML and an optional
        /// video snippet in session state for later pages.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string GetHelpcontentbyHelpID(string helpID)
        {
            string helpContent = string.Empty;
            string helpName = string.Empty;
            ezSmartSiteWizard businessObj = new ezSmartSiteWizard();
            // int.Parse throws on an ID that is not numeric, and that exception reaches the
            // caller.
            DataTable helpDT = businessObj.GetHelpmenuDetailsbyHelpID(int.Parse(helpID));
            // With no matching row, the method returns an empty string and leaves the session
            // untouched, including any earlier help values.
            if (helpDT.Rows.Count > 0)
            {
                helpContent = helpDT.Rows[0]["Help_Content"].ToString();
                helpName = helpDT.Rows[0]["Help_Name"].ToString();
                // The stored help text is wrapped in a div, and the same wrapped string is both
                // saved and returned.
                helpContent = "<div>" + helpContent + "</div>";
                HttpContext.Current.Session["HelpID"] = helpID;
                HttpContext.Current.Session["HelpName"] = helpName;
                HttpContext.Current.Session["HelpText"] = helpContent;
                // An empty Video_File clears Helpvideo, so a video from an earlier help item is
                // not shown with this one.
                if (helpDT.Rows[0]["Video_File"].ToString() != "")
                {
                    string strvideofileName = helpDT.Rows[0]["Video_File"].ToString();
                    string strVideo = string.Empty;
                    if (strvideofileName != "")
                    {
                        // The player path is relative, and the video is looked up under
                        // HelpVideos/{helpID}/{file name}.
                        strVideo = "<embed src='../../mediaplayer.swf' width='320' height='220' allowscriptaccess='always' allowfullscreen='true' flashvars='width=320&height=220&file=HelpVideos/" + helpID + "/" + strvideofileName + "'></embed>";
                    }
                    HttpContext.Current.Session["Helpvideo"] = strVideo;
                }
                else
                {
                    HttpContext.Current.Session["Helpvideo"] = null;
                }
            }
            return helpContent;

        }
        /// <summary>
        /// Returns help search matches for the typed prefix, filtered by the lite-version flag.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static List<string> GetHelpItems(string prefixText, bool isLiteVersion)
        {
            CommonBLL Bllcommon = new CommonBLL();
            List<string> sFBNames = new List<string>();
            try
            {
                sFBNames = Bllcommon.GetHelpSearchDetails(prefixText, isLiteVersion);
            }
            catch (Exception ex)
            {
                // The new exception keeps only the original message, so the caller loses the
                // original type and stack trace.
                throw new Exception(ex.Message);
            }
            return sFBNames;
        }

        /// <summary>
        /// Builds a compact count string for the user's mobile alerts and tips, or returns an empty
        /// string when both counts are zero or an error occurs.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string ServerSidefill(string userid)
        {
            BusinessBLL businessObj = new BusinessBLL();
            string iTemcount = "";
            // An empty user ID skips the lookups and returns an empty string; a non-numeric ID
            // throws inside the try and is turned into an empty string.
            if (userid.Length > 0)
            {
                try
                {
                    DataTable getAlertDT = new DataTable();
                    getAlertDT = businessObj.GetMobileAppAlerts(false, Convert.ToInt32(userid), null, 0);
                    int iAlertsCount = getAlertDT.Rows.Count;

                    DataTable getTipsDT = new DataTable();
                    getTipsDT = businessObj.GetMobileTips(false, Convert.ToInt32(userid), null, 0);
                    int iTipsCount = getTipsDT.Rows.Count;

                    // Example: 3 alerts and 0 tips give "M.3", 0 alerts and 2 tips give "T.2", and
                    // 3 alerts with 2 tips give "MT.3.2".
                    if ((iAlertsCount > 0) && (iTipsCount == 0))
                        iTemcount = "M." + Convert.ToString(iAlertsCount);
                    else if ((iAlertsCount == 0) && (iTipsCount > 0))
                        iTemcount = "T." + Convert.ToString(iTipsCount);
                    else if ((iAlertsCount > 0) && (iTipsCount > 0))
                        iTemcount = "MT." + Convert.ToString(iAlertsCount) + "." + Convert.ToString(iTipsCount);
                }
                catch
                {
                    iTemcount = "";
                }
            }
            return iTemcount;

        }

        /// <summary>
        /// Takes a comma-separated list of private call add-on IDs in their new order and returns
        /// "success" or "failed".
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string UpdateCallItemsOrder(string itemOrder)
        {
            string status = "failed";
            try
            {
                AddOnBLL Bllcall = new AddOnBLL();
                BusinessBLL Bllbusiness = new BusinessBLL();
                if (itemOrder.Length > 0)
                {
                    if (HttpContext.Current.Session["UserID"] != null)
                    {
                        int iuserID = Convert.ToInt32(HttpContext.Current.Session["UserID"].ToString());
                        // A non-empty C_USER_ID in the session takes the place of UserID as the
                        // user the order updates are saved for.
                        if (HttpContext.Current.Session["C_USER_ID"] != null && HttpContext.Current.Session["C_USER_ID"].ToString() != "")
                            iuserID = Convert.ToInt32(HttpContext.Current.Session["C_USER_ID"]);

                        // Each ID gets its 1-based position, so "12,7,9" sets 12 to 1, 7 to 2 and
                        // 9 to 3; a blank or non-numeric entry throws and stops the loop.
                        string[] arr = itemOrder.Split(',');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            Bllcall.UpdateCallAddonOrder(Convert.ToInt32(arr[i]), i + 1, iuserID);
                        }
                        // A missing ProfileID throws here after every order update has already
                        // been written, and the method then returns "failed".
                        Bllbusiness.Insert_SilentPushMessages(Convert.ToInt32(HttpContext.Current.Session["ProfileID"].ToString()), DateTime.Now, false, 0, "PrivateCallAddOns", "OrderNumberUpdate");
                        status = "success";
                    }
                }
            }
            catch (Exception) { }

            // Any exception in the block is caught without logging, so "failed" is the caller's
            // only sign of an error.
            return status;

        }
        /// <summary>
        /// Same flow as UpdateCallItemsOrder, but it writes public call add-on order and sends the
        /// silent push message under "PublicCallAddOns".
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string UpdatePublicCallItemsOrder(string itemOrder)
        {
            string status = "failed";
            try
            {
                AddOnBLL Bllcall = new AddOnBLL();
                BusinessBLL Bllbusiness = new BusinessBLL();
                if (itemOrder.Length > 0)
                {
                    if (HttpContext.Current.Session["UserID"] != null)
                    {
                        int iuserID = Convert.ToInt32(HttpContext.Current.Session["UserID"].ToString());
                        if (HttpContext.Current.Session["C_USER_ID"] != null && HttpContext.Current.Session["C_USER_ID"].ToString() != "")
                            iuserID = Convert.ToInt32(HttpContext.Current.Session["C_USER_ID"]);

                        string[] arr = itemOrder.Split(',');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            Bllcall.UpdatePublicCallAddonOrder(Convert.ToInt32(arr[i]), i + 1, iuserID);
                        }
                        Bllbusiness.Insert_SilentPushMessages(Convert.ToInt32(HttpContext.Current.Session["ProfileID"].ToString()), DateTime.Now, false, 0, "PublicCallAddOns", "OrderNumberUpdate");
                        status = "success";
                    }
                }
            }
            catch (Exception) { }

            return status;

        }
        /// <summary>
        /// Same flow again, but it writes through the private smart connect layer and sends the
        /// silent push message under "PrivateSmartConnectCallAddOns".
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string UpdatePSCItemsOrder(string itemOrder)
        {
            string status = "failed";
            try
            {
                PrivateSmartConnectBLL BllPSC = new PrivateSmartConnectBLL();
                BusinessBLL Bllbusiness = new BusinessBLL();
                if (itemOrder.Length > 0)
                {
                    if (HttpContext.Current.Session["UserID"] != null)
                    {
                        int iuserID = Convert.ToInt32(HttpContext.Current.Session["UserID"].ToString());
                        if (HttpContext.Current.Session["C_USER_ID"] != null && HttpContext.Current.Session["C_USER_ID"].ToString() != "")
                            iuserID = Convert.ToInt32(HttpContext.Current.Session["C_USER_ID"]);

                        string[] arr = itemOrder.Split(',');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            BllPSC.UpdatePSCAddonOrder(Convert.ToInt32(arr[i]), i + 1, iuserID);
                        }
                        Bllbusiness.Insert_SilentPushMessages(Convert.ToInt32(HttpContext.Current.Session["ProfileID"].ToString()), DateTime.Now, false, 0, "PrivateSmartConnectCallAddOns", "OrderNumberUpdate");
                        status = "success";
                    }
                }
            }
            catch (Exception) { }

            return status;

        }
    }
}
