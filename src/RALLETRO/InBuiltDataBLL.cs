/*
 * Writes error records through CommonDAL, builds the HTML image tag for a profile's logo
 * thumbnail, and renders an item's HTML as plain text onto a 640×480 JPEG stored per profile. The
 * methods share no state and can be called in any order.
 */
using System;
using WELMEVEXDAL;

namespace RALLETRO
{
    public class InBuiltDataBLL
    {
        #region ErrorHandling
        /// <summary>
        /// Records an error in the error log
        /// </summary>
        public void ErrorHandling(string errorType, string pPageName, string methodName, string message, string strackTrace, string innerException, string data)
        {
            // The arguments are reordered for the DAL: the page and method names move after the
            // exception details.
            CommonDAL.InsertErrorLog(errorType, message, strackTrace, innerException, data, pPageName, methodName);
        }
        #endregion

        #region Logos and item images
        /// <summary>
        /// The image tag of the profile's logo thumbnail: a long logo spans the header, or half of it beside a weekly report's additional logo
        /// </summary>
        public string GetLogoPath(string logoPath, string rootPath, int profileID, bool isShortLogo, bool isWeeklyReport = false)
        {
            // Only the file name of logoPath is kept, with "_thumb" inserted before the extension:
            // "x/logo.png" becomes "logo_thumb.png".
            string thumb = System.IO.Path.GetFileNameWithoutExtension(logoPath) + "_thumb" + System.IO.Path.GetExtension(logoPath);
            string width = isShortLogo ? "" : isWeeklyReport ? " width='50%'" : " width='100%'";
            // A new Guid on each call changes the URL every time, so a cached copy of an older
            // logo is not reused.
            return "<img src='" + rootPath + "/Upload/Logos/" + profileID + "/" + thumb + "?Guid=" + Guid.NewGuid() + "' border='0'" + width + " />";
        }

        public void CreateImage(string folderPath, int profileID, int userID, int itemID, string htmlString)
        {
            // Block-ending tags become newlines before all other tags are stripped:
            // "<p>A</p><p>B</p>" ends as "A\nB" after trimming.
            string text = System.Text.RegularExpressions.Regex.Replace(htmlString, @"<\s*(br|/p|/div|/li|/tr|/h\d)[^>]*>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Web.HttpUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", "")).Trim();
            string folder = System.IO.Path.Combine(folderPath.Replace('\\', System.IO.Path.DirectorySeparatorChar), profileID.ToString());
            System.IO.Directory.CreateDirectory(folder);
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12))
            using (var bitmap = new System.Drawing.Bitmap(640, 480))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.Clear(System.Drawing.Color.White);
                graphics.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(20, 20, 600, 440));
                bitmap.Save(System.IO.Path.Combine(folder, itemID + ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
        #endregion
    }
}
