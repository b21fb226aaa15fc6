/*
 * Provides business-level helpers: sending HTML mail over SMTP, thin forwards to data-access
 * lookups for locations, configs, referrals and opt-outs, small string helpers, and sales
 * commission recording. The three mail senders resolve the SMTP host and credential the same way:
 * app settings are read first, then per-domain rows from CommonDAL.GetVerticalConfigsByType
 * override them, with the credential decrypted by EncryptDecrypt.DESDecrypt. Commission recording
 * starts in CreateCommissionReportForUser, which totals an order and computes the seller's cut,
 * then hands off to SalesReportRecursive, which walks up the Manager_ID chain, splits the amount
 * and writes a sales report row at each level it reaches. The class holds no state, so its methods
 * can be called in any order.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Configuration;
using System.Net;
using System.Web;
using WELMEVEXDAL;
using System.Net.Mail;
using System.Security.Cryptography;

namespace RALLETRO
{
    public class UtilitiesBLL
    {
        #region Enumerations

        /// <summary>
        /// Values are set explicitly from 1, so a default or zero RoleTypes value matches no named
        /// member.
        /// </summary>
        public enum RoleTypes
        {
            Consumer = 1,
            Business = 2,
            Admin = 3,
            AdminStaff = 4,
            Advertiser = 5,
            Developer = 6
        }

        public enum Statuses
        {
            /// <summary>
            /// Active is 0, so a default Statuses value reads as Active.
            /// </summary>
            Active = 0,
            InActive = 1,
            Suspend = 2,
            Hold = 3

        }

        #endregion Enumerations

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilitiesBLL"/> class.
        /// </summary>
        public UtilitiesBLL() { }

        #region public methods

        /// <summary>
        /// To send a mail to Tordero - Admin Manager
        /// </summary>
        /// <param name="fromEmail"></param>
        /// <param name="toEmail"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <returns><type>String</type></returns>
        public string SendTorderoEmail(string fromEmail, string toEmail, string subject, string message, string cCemail, string fromDisplayName, string domainName)
        {
            InBuiltDataBLL objInBuiltDataBLL;
            try
            {
                objInBuiltDataBLL = new InBuiltDataBLL();
                // Each per-domain row is read as a key in column 0 and a value in column 1. Rows
                // with other keys are ignored, and if a key repeats, the last row wins.
                DataTable dtconfigs = CommonDAL.GetVerticalConfigsByType(domainName, "SMTPServer");
                // These app setting values are the fallback used when the domain has no matching
                // row.
                string SmtpServerName = ConfigurationManager.AppSettings.Get("SmtpServerName");
                string SmtpServerCr = EncryptDecrypt.DESDecrypt(ConfigurationManager.AppSettings.Get("SmtpServer"));


                if (dtconfigs.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtconfigs.Rows)
                    {
                        if (dr[0].ToString() == "SmtpServerName")
                            SmtpServerName = dr[1].ToString();
                        else if (dr[0].ToString() == "SmtpServerCr")
                            SmtpServerCr = EncryptDecrypt.DESDecrypt(dr[1].ToString());

                    }
                }


                SmtpClient smc = new SmtpClient();
                smc.Host = SmtpServerName;

                // The user name and port come only from app settings, never from the domain rows.
                // Convert.ToInt32 turns a missing port setting into 0, which SmtpClient rejects,
                // so the call lands in the catch.
                string SMTPServer_Username = Convert.ToString(ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Username"));
                smc.Port = Convert.ToInt32(ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Port"));
                smc.Credentials = new System.Net.NetworkCredential(SMTPServer_Username, SmtpServerCr);

                MailMessage mm = new MailMessage();
                mm.From = new System.Net.Mail.MailAddress(fromEmail, fromDisplayName);
                // Recipients are comma separated and each piece is trimmed. An empty piece, such
                // as one left by a trailing comma, makes MailAddress throw, so the flow ends in
                // the catch with no mail sent.
                string[] mails = toEmail.Split(',');
                for (int i = 0; i < mails.Length; i++)
                {
                    mm.To.Add(new System.Net.Mail.MailAddress(mails[i].Trim()));
                }
                // Only the empty string means no CC. Otherwise the CC list is split and trimmed
                // the same way as the To list.
                if (cCemail != "")
                {
                    string[] Ccmails = cCemail.Split(',');
                    for (int i = 0; i < Ccmails.Length; i++)
                    {
                        mm.CC.Add(new System.Net.Mail.MailAddress(Ccmails[i].Trim()));
                    }
                }
                mm.Body = message;
                // The body is sent as HTML, so plain-text line breaks in message will not render
                // as breaks.
                mm.IsBodyHtml = true;
                mm.Priority = System.Net.Mail.MailPriority.Normal;
                mm.Subject = subject;

                smc.Send(mm);
                // Callers must test for the literal "SUCCESS"; any other return value is the text
                // of the exception that stopped the send.
                return "SUCCESS";
            }
            catch (Exception ex)
            {
                objInBuiltDataBLL = new InBuiltDataBLL();
                // The failure is logged through ErrorHandling before its message is returned to
                // the caller.
                objInBuiltDataBLL.ErrorHandling("ERROR", "UtilitiesBLL.cs", "SendTorderoEmail", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// To get all cities with respect to state
        /// </summary>
        /// <param name="statename"></param>
        /// <returns>Datatable</returns>
        public DataTable GetAllCitiesByState(string statename, string countyname)
        {
            // Both names are forwarded unchanged to Utilities, and its DataTable is returned as
            // is; the other lookups below follow the same pattern.
            return Utilities.GetAllCitiesByState(statename, countyname);
        }
        /// <summary>
        /// To get all states with respect to Country
        /// </summary>
        /// <param name="countyname"></param>
        /// <returns>Datatable</returns>
        public DataTable GetAllStatesByCountry(string countyname)
        {
            return Utilities.GetAllStatesByCountry(countyname);
        }

        public DataTable GetAllShortStatesByCountry(string countyname)
        {
            return Utilities.GetAllShortStatesByCountry(countyname);
        }
        /// <summary>
        /// To get all zipcodes with respect to city
        /// </summary>
        /// <param name="cityname"></param>
        /// <returns>DataTable</returns>
        public DataTable GetAllZipcodesByCities(string cityname)
        {
            return Utilities.GetAllZipcodesByCities(cityname);
        }
        /// <summary>
        /// Get the details from siteconfig file;based on name
        /// </summary>
        /// <param name="configName"></param>
        /// <returns></returns>
        public DataTable GetConfigDetailsbyName(string configName)
        {
            return Utilities.GetConfigDetailsbyName(configName);
        }

        /// <summary>
        /// Add the user details in the referaFriend Table
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="rFirstname"></param>
        /// <param name="rlastname"></param>
        /// <param name="ffirstname"></param>
        /// <param name="fLastname"></param>
        /// <param name="femail"></param>
        /// <param name="message"></param>
        /// <param name="conFlag"></param>
        /// <returns></returns>
        /// 
        public int AddReferAFriendDetails(int userID, string rFirstname, string rlastname, string ffirstname, string fLastname, string femail, string message, bool conFlag, int tempprofileid, int id)
        {
            return Utilities.AddReferAFriendDetails(userID, rFirstname, rlastname, ffirstname, fLastname, femail, message, conFlag, tempprofileid, id);

        }
        /// <summary>
        /// To get State name
        /// </summary>
        /// <param name="stateval"></param>
        /// <returns><type>String</type></returns>
        public string StateName(string stateval)
        {
            string State = string.Empty;
            // The full state table is loaded on every call, even when stateval is not a two-letter
            // code.
            DataTable dtState = Search.GetStateName();
            // Only two-character input is treated as a code; anything else, such as a full name,
            // comes back unchanged. A null stateval throws here because nothing catches it.
            if (stateval.Length == 2)
            {
                // For "tx" the filter becomes state_code='TX'. Doubling single quotes keeps a
                // quote in the input from breaking DataTable.Select's expression syntax.
                string filterExpression = "state_code='" + stateval.ToUpper().Replace("'", "''") + "'";
                DataRow[] dr = dtState.Select(filterExpression);
                // When no row matches, the result stays string.Empty rather than the input code.
                if (dr.Length > 0)
                    State = Convert.ToString(dr[0]["State_Name"]);
            }
            else { State = stateval; }

            return State;
        }

        /// <summary>
        /// To check given string is numeric or not
        /// </summary>
        /// <param name="myNumber"></param>
        /// <returns><type>boolean</type></returns>
        public bool CheckIfNumberic(string myNumber)
        {
            // Starting at true means an empty string counts as numeric.
            bool blnSt = true;
            for (int i = 0; i < myNumber.Length; i++)
            {
                // char.IsNumber accepts any Unicode numeric character, not just 0-9, while a sign,
                // a decimal point or a space fails. For "12a" the loop stops at index 2 and
                // returns false.
                if (!char.IsNumber(myNumber[i]))
                {
                    blnSt = false;
                    break;
                }
            }
            return blnSt;
        }

        public DataTable VaildateUserZipCode(string zipCode)
        {
            return Utilities.VaildateUserZipCode(zipCode);
        }

        /// <summary>
        /// Get Lattitude and Longitude by city
        /// </summary>
        /// <param name="city"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable Getlatitudeandlongitudebycity(string city, string state)
        {
            return Utilities.Getlatitudeandlongitudebycity(city, state);
        }

        /// <summary>
        /// To Update the user's Optout status
        /// </summary>
        public void UpdateOptoutstatusbyUserId(int userID, bool optoutFlag)
        {
            Utilities.UpdateOptoutstatusbyUserId(userID, optoutFlag);
        }

        public void UnsubscribeGeneralMail(string emailID, string optOutFlag)
        {
            Utilities.UnsubscribeGeneralMail(emailID, optOutFlag);
        }
        public DataTable GetUnsubscribeuserstatus(string emailID)
        {
            return Utilities.GetUnsubscribeuserstatus(emailID);
        }

        /// <summary>
        /// To remove Duplicate EmailIDs from the Existing Table
        /// </summary>
        /// <param name="dtUserdetails"></param>
        /// <returns><type>DataTable</type></returns>
        protected DataTable RemoveDuplicateEmailIDs(DataTable dtUserdetails)
        {
            // The output has its own fixed schema, and only these four columns are copied. The
            // input must have contactid, firstname, email and group columns, or the row lookups
            // throw.
            DataTable dtUnique = new DataTable();
            dtUnique.Columns.Add("contactid", typeof(int));
            dtUnique.Columns.Add("firstName", typeof(string));
            dtUnique.Columns.Add("email", typeof(string));
            dtUnique.Columns.Add("group", typeof(string));


            // Keeps the first row seen for each email, so for emails a, b, a the result holds
            // input rows 0 and 1. Every input row is compared against every kept row, so the work
            // grows with the square of the row count.
            for (int i = 0; i < dtUserdetails.Rows.Count; i++)
            {
                DataRow dr = dtUnique.NewRow();
                int IsExist = 0;
                if (dtUnique.Rows.Count > 0)
                {
                    for (int j = 0; j < dtUnique.Rows.Count; j++)
                    {

                        // Matching is exact, case-sensitive string equality, so addresses that
                        // differ only in case or spacing are both kept.
                        if (dtUnique.Rows[j]["email"].ToString() == dtUserdetails.Rows[i]["email"].ToString())
                        {
                            IsExist++;

                        }

                    }
                    if (IsExist == 0)
                    {
                        // The contactid column converts the string to int, and non-numeric text
                        // throws. "firstname" finds the "firstName" column because DataTable
                        // column lookup falls back to a case-insensitive match.
                        dr["contactid"] = dtUserdetails.Rows[i]["contactid"].ToString();
                        dr["firstname"] = dtUserdetails.Rows[i]["firstname"].ToString();
                        dr["email"] = dtUserdetails.Rows[i]["email"].ToString();
                        dr["group"] = dtUserdetails.Rows[i]["group"].ToString();
                        dtUnique.Rows.Add(dr);
                        // AcceptChanges marks each added row as unchanged, so the returned table
                        // reports no pending additions.
                        dtUnique.AcceptChanges();
                    }
                }

                else
                {
                    // The first input row is always kept, because there is nothing yet to compare
                    // it against.
                    dr["contactid"] = dtUserdetails.Rows[i]["contactid"].ToString();
                    dr["firstname"] = dtUserdetails.Rows[i]["firstname"].ToString();
                    dr["email"] = dtUserdetails.Rows[i]["email"].ToString();
                    dr["group"] = dtUserdetails.Rows[i]["group"].ToString();
                    dtUnique.Rows.Add(dr);
                    dtUnique.AcceptChanges();
                }

            }

            return dtUnique;
        }
        //To format phone numbers which will be (111-111-1111)
        public string FormatPhonenumber(string phonenumber)
        {
            string phonenumberfmt = string.Empty;

            // Only a string of exactly 10 characters is split 3-3-4, so "5551234567" becomes
            // "555-123-4567". Characters are not checked, so a 10-character value that already has
            // punctuation is split too. Any other length is returned unchanged, and null input
            // throws.
            if (phonenumber.Length == 10)
            {
                phonenumberfmt = phonenumber.Substring(0, 3) + "-" + phonenumber.Substring(3, 3) + "-" + phonenumber.Substring(6, 4);

            }
            else
            {
                phonenumberfmt = phonenumber.ToString();
            }


            return phonenumberfmt;
        }

        public DataTable GetCitySttateForZipCode(string zipCode)
        {
            return Utilities.GetCitySttateForZipCode(zipCode);
        }

        /// <summary>
        /// To send a mail to User
        /// </summary>
        /// <param name="fromEmail"></param>
        /// <param name="toEmail"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns><type>String</type></returns>
        public bool SendCompaignMail(string fromEmail, string toEmail, string subject, string body, string cCemail,
            string fromDisplayName, string domainName)
        {
            try
            {
                // Resolves the SMTP host and credential by the same settings-then-domain-rows rule
                // as SendTorderoEmail.
                DataTable dtconfigs = CommonDAL.GetVerticalConfigsByType(domainName, "SMTPServer");                

                string SmtpServerName = ConfigurationManager.AppSettings.Get("SmtpServerName");
                string SmtpServerCr = EncryptDecrypt.DESDecrypt(ConfigurationManager.AppSettings.Get("SmtpServer"));


                if (dtconfigs.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtconfigs.Rows)
                    {
                        if (dr[0].ToString() == "SmtpServerName")
                            SmtpServerName = dr[1].ToString();
                        else if (dr[0].ToString() == "SmtpServerCr")
                            SmtpServerCr = EncryptDecrypt.DESDecrypt(dr[1].ToString());

                    }
                }

                SmtpClient smc = new SmtpClient();
                smc.Host = SmtpServerName;

                string SMTPServer_Username = Convert.ToString(ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Username"));
                smc.Port = Convert.ToInt32(ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Port"));
                smc.Credentials = new System.Net.NetworkCredential(SMTPServer_Username, SmtpServerCr);
                
                MailMessage mm = new MailMessage();
                mm.From = new System.Net.Mail.MailAddress(fromEmail, fromDisplayName);
                // MailAddressCollection.Add(string) parses a comma-separated list, so several
                // recipients work here without the explicit split used in the other senders. CC is
                // added the same way.
                mm.To.Add(toEmail);
                if (cCemail != "") mm.CC.Add(cCemail);
                mm.Body = body;
                mm.IsBodyHtml = true;
                mm.Priority = System.Net.Mail.MailPriority.Normal;
                mm.Subject = subject;

                smc.Send(mm);
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a bad address or an unreachable server, returns false with
                // no logging and no detail.
                return false;
            }
        }

        /// <summary>
        /// To send a mail to Tordero - Admin Manager With Attachments
        /// </summary>
        /// <param name="fromEmail"></param>
        /// <param name="toEmail"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <returns><type>String</type></returns>
        public bool SendTorderoEmailWithAttachments(string fromEmail, string toEmail, string subject, string message, string cCemail,
            string attachment, string domainName)
        {
            try
            {
                DataTable dtconfigs = CommonDAL.GetVerticalConfigsByType(domainName, "SMTPServer");
                string SmtpServerName = ConfigurationManager.AppSettings.Get("SmtpServerName");
                string SmtpServerCr = EncryptDecrypt.DESDecrypt(ConfigurationManager.AppSettings.Get("SmtpServer"));

                if (dtconfigs.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtconfigs.Rows)
                    {
                        if (dr[0].ToString() == "SmtpServerName")
                            SmtpServerName = dr[1].ToString();
                        else if (dr[0].ToString() == "SmtpServerCr")
                            SmtpServerCr = EncryptDecrypt.DESDecrypt(dr[1].ToString());   
                    }
                }

                SmtpClient smc = new SmtpClient();
                smc.Host = SmtpServerName;

                string SMTPServer_Username = Convert.ToString(ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Username"));
                smc.Port = Convert.ToInt32(ConfigurationManager.AppSettings.Get("SendgridSMTPServer_Port"));
                smc.Credentials = new System.Net.NetworkCredential(SMTPServer_Username, SmtpServerCr);

                MailMessage mm = new MailMessage();
                // From carries no display name here, unlike the other two senders.
                mm.From = new System.Net.Mail.MailAddress(fromEmail);

                string[] mails = toEmail.Split(',');
                for (int i = 0; i < mails.Length; i++)
                {
                    mm.To.Add(new System.Net.Mail.MailAddress(mails[i].Trim()));
                }
                if (cCemail != "")
                {
                    string[] Ccmails = cCemail.Split(',');
                    for (int i = 0; i < Ccmails.Length; i++)
                    {
                        mm.CC.Add(new System.Net.Mail.MailAddress(Ccmails[i].Trim()));
                    }
                }

                //----------add BCC for InvoiceDetails on request-start--part-1--onlyFor WebsitePublicCall Wizard---
                var BCCMail = Convert.ToString(ConfigurationManager.AppSettings.Get("InvoiceBCC"));
                // Every mail from this method also gets the BCC list from the InvoiceBCC app
                // setting, split and trimmed like the other lists. An empty setting adds no BCC.
                if (BCCMail != "")
                {
                    string[] BccMails = BCCMail.Split(',');
                    for (int i = 0; i < BccMails.Length; i++)
                    {
                        mm.Bcc.Add(new System.Net.Mail.MailAddress(BccMails[i].Trim()));
                    }
                }
                //----------add BCC for InvoiceDetails on request-end---part-1----

                mm.Body = message;
                //---------attach File-Start-----------
                Attachment attachLogs = new Attachment(attachment);
                // The attachment argument is a file path, and the Attachment built above opens
                // that file. A missing or unreadable file throws into the catch, and the method
                // returns false.
                mm.Attachments.Add(attachLogs);
                //----------attach File-end----------                
                mm.IsBodyHtml = true;
                mm.Priority = System.Net.Mail.MailPriority.Normal;
                mm.Subject = subject;

                smc.Send(mm);
                return true;
            }
            catch (Exception ex)
            {
                InBuiltDataBLL objInBuiltDataBLL = new InBuiltDataBLL();
                // The exception detail goes only to the log; the caller sees just false.
                objInBuiltDataBLL.ErrorHandling("ERROR", "ManagePublicCallIndexAddOns.aspx.cs", "SmartConnectRequestEmail()", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
                return false;
            }
        }

        #region SalesCommission
        /// <summary>
        /// Computes and records the commission for one purchase order. Nothing is written when the
        /// order has no rows or the salesperson has no commission row. Every exception is logged
        /// and swallowed, so callers get no signal that recording failed.
        /// </summary>
        public void CreateCommissionReportForUser(int userID, int purchaseOrderID)
        {
            try
            {
                DataTable dtOrderDetails = BusinessDAL.GetPurchageOrderDetails(userID, purchaseOrderID);
                if (dtOrderDetails.Rows.Count > 0)
                {
                    // The salesperson and invoice date come from the first row only; the other
                    // rows only add to the totals.
                    int salesPerosonID = Convert.ToInt32(dtOrderDetails.Rows[0]["SalesPersonID"]);
                    DateTime t = Convert.ToDateTime(dtOrderDetails.Rows[0]["Created_Date"]); // Invoice date.
                    decimal r = 0.00M;
                    decimal s = 0.00M;
                    // r sums OrderBillable_Amt and s sums Total_Amount across all rows. The
                    // commission is computed from r, while s is only passed along to be stored.
                    for (int k = 0; k < dtOrderDetails.Rows.Count; k++)
                    {
                        r = r + (Convert.ToDecimal(dtOrderDetails.Rows[k]["OrderBillable_Amt"]));
                        s = s + (Convert.ToDecimal(dtOrderDetails.Rows[k]["Total_Amount"]));
                    }
                    DataTable dtSalesComms = BusinessDAL.GetSalesPersonCommission(salesPerosonID);
                    if (dtSalesComms.Rows.Count > 0)
                    {
                        int PersonID = Convert.ToInt32(dtSalesComms.Rows[0]["SalePerson_ID"]);
                        decimal returnAmt = 0.00M;
                        int percentage = 0;
                        // A non-empty Percentage wins even when it is 0, in which case the rate
                        // stays 0 and CPercentage is never read. CPercentage is used only when
                        // Percentage is empty. If both are empty, Convert.ToInt32 fails on the
                        // null value and the catch logs it.
                        if (!string.IsNullOrEmpty(dtSalesComms.Rows[0]["Percentage"].ToString()))
                            percentage = (Convert.ToInt32(dtSalesComms.Rows[0]["Percentage"]) == 0) ? percentage : Convert.ToInt32(dtSalesComms.Rows[0]["Percentage"]);
                        else
                            percentage = (Convert.ToInt32(dtSalesComms.Rows[0]["CPercentage"]) == 0) ? percentage : Convert.ToInt32(dtSalesComms.Rows[0]["CPercentage"]);


                        // Rates are whole percents, so r = 1234.50 at 10 gives 123.45. Math.Round
                        // on a decimal rounds halves to the even digit, so r = 0.25 at 10 gives
                        // 0.025, which becomes 0.02.
                        returnAmt = ((r * (percentage)) / 100);
                        returnAmt = Math.Round(returnAmt, 2);
                        // The salesperson's own commission row is passed so that the next step can
                        // read its Manager_ID.
                        SalesReportRecursive(r, s, returnAmt, dtSalesComms, t, purchaseOrderID, userID, PersonID, percentage);
                    }
                }
            }
            catch (Exception ex)
            {
                InBuiltDataBLL objInBuiltDataBLL = new InBuiltDataBLL();
                objInBuiltDataBLL.ErrorHandling("ERROR", "UtilitiesBLL.cs", "CreateCommissionReportForUser", ex.Message, Convert.ToString(ex.StackTrace), Convert.ToString(ex.InnerException), Convert.ToString(ex.Data));
            }

        }


        /// <summary>
        /// Records commsAmt for salesPersonID, less the manager's cut when there is an eligible
        /// manager, then repeats for that manager with the cut as the new amount. Each level writes
        /// its row before recursing, so rows go in from the seller upward. The chain stops at a
        /// person with no Manager_ID, at an ineligible manager, or when the amount is not positive.
        /// </summary>
        void SalesReportRecursive(decimal purchaseAmt, decimal totalAmt, decimal commsAmt, DataTable dtSalesComms, DateTime dtTrasanctionDate, int orderID, int userID, int salesPersonID, int percentage)
        {
            if (dtSalesComms.Rows.Count > 0)
            {
                // A zero or negative amount records nothing and ends the chain, so a manager whose
                // cut is 0 or rounds to 0 gets no row.
                if (commsAmt > 0)
                {
                    // With no manager, the whole amount goes to this person.
                    if (string.IsNullOrEmpty(dtSalesComms.Rows[0]["Manager_ID"].ToString()))
                    {
                        BusinessDAL.AddSalesReport(orderID, totalAmt, purchaseAmt, salesPersonID, commsAmt, userID, dtTrasanctionDate, percentage);

                    }
                    else
                    {
                        // t1 becomes 1 only when the split below is recorded. Otherwise the
                        // fallback after the block records the full amount, so exactly one row is
                        // written for this person either way.
                        int t1 = 0;
                        int managerID = Convert.ToInt32(dtSalesComms.Rows[0]["Manager_ID"].ToString());
                        DataTable dtMgr = BusinessDAL.GetSalesPersonCommission(managerID);
                        if (dtMgr.Rows.Count > 0)
                        {
                            // A manager counts only when IsActive is present and true and
                            // Effected_Date is present and not later than now. A missing manager
                            // row, an inactive manager or a future date leaves t1 at 0.
                            if (!string.IsNullOrEmpty(dtMgr.Rows[0]["IsActive"].ToString()) && Convert.ToBoolean(dtMgr.Rows[0]["IsActive"]) == true)
                            {
                                if (!string.IsNullOrEmpty(dtMgr.Rows[0]["Effected_Date"].ToString()) && DateTime.Compare(Convert.ToDateTime(dtMgr.Rows[0]["Effected_Date"]), DateTime.Now) <= 0)
                                {
                                    if (commsAmt > 0)
                                    {
                                        decimal returnAmt = 0.00M;
                                        int mgrPercentage = 0;
                                        // The same rule as the seller's rate applies: a non-empty
                                        // Percentage wins even at 0, and CPercentage is used
                                        // otherwise.
                                        if (!string.IsNullOrEmpty(dtMgr.Rows[0]["Percentage"].ToString()))
                                            mgrPercentage = (Convert.ToInt32(dtMgr.Rows[0]["Percentage"]) == 0) ? mgrPercentage : Convert.ToInt32(dtMgr.Rows[0]["Percentage"]);
                                        else
                                            mgrPercentage = (Convert.ToInt32(dtMgr.Rows[0]["CPercentage"]) == 0) ? mgrPercentage : Convert.ToInt32(dtMgr.Rows[0]["CPercentage"]);

                                        // For example, commsAmt 100.00 with a manager at 20 gives
                                        // the manager 20.00 and records 80.00 here. If that
                                        // manager's own manager takes 50, the next level records
                                        // 10.00 and passes 10.00 up.
                                        returnAmt = ((commsAmt * (mgrPercentage)) / 100);
                                        returnAmt = Math.Round(returnAmt, 2);

                                        decimal tAmt = commsAmt - returnAmt;

                                        // The row stores the amount net of the manager's cut, but
                                        // with this person's own percentage rather than the
                                        // effective share. The purchase and total amounts are the
                                        // same order totals at every level.
                                        BusinessDAL.AddSalesReport(orderID, totalAmt, purchaseAmt, salesPersonID, tAmt, userID, dtTrasanctionDate, percentage);
                                        t1 = 1;


                                        // The manager's row becomes the new dtSalesComms, so its
                                        // Manager_ID decides the next step up.
                                        SalesReportRecursive(purchaseAmt, totalAmt, returnAmt, dtMgr, dtTrasanctionDate, orderID, userID,
                                                                managerID, mgrPercentage);
                                    }
                                }
                            }
                        }
                        if (t1 == 0)
                            BusinessDAL.AddSalesReport(orderID, totalAmt, purchaseAmt, salesPersonID, commsAmt, userID, dtTrasanctionDate, percentage);
                    }
                }
            }
        }

        #endregion SalesCommission

        #endregion public methods
    }



}
