/*
 * Reads business updates for a profile through DataAccess. The row lookup returns every column for
 * one UpdateId, and the feed query returns only the updates that are currently visible.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BusinessUpdatesDAL
    {
        public static DataTable UpdateBusinessUpdateDetails(int updateID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_BusinessUpdates WHERE UpdateId=@updateID", new { updateID });
        }

        public static DataTable GetActiveBusinessUpdates(int pProfileID)
        {
            // UpdateTime falls back to Created_Date when Publish_Date is null. A null Publish_Date
            // or Expiry_Date leaves that bound open, and a tie on time is broken by the newer
            // UpdateId.
            return DataAccess.GetDataTable("SELECT UpdateId, Profile_ID, UpdateTitle, UpdatedText, IFNULL(Publish_Date, Created_Date) AS UpdateTime, Order_No FROM T_BusinessUpdates"
                + " WHERE Profile_ID=@pProfileID AND IsPublished=1 AND IsDeleted=0 AND (Publish_Date IS NULL OR Publish_Date<=NOW()) AND (Expiry_Date IS NULL OR Expiry_Date>NOW())"
                + " ORDER BY UpdateTime DESC, UpdateId DESC", new { pProfileID });
        }
    }
}
