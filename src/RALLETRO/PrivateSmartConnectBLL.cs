/*
 * Forwards a call-index item's new order number and modifying user to AddOnDAL.
 */
using System;

namespace RALLETRO
{
    public class PrivateSmartConnectBLL
    {
        public void UpdatePSCAddonOrder(int customID, int OrderNo, int ID)
        {
            WELMEVEXDAL.AddOnDAL.UpdateCallAddonOrder(customID, OrderNo, ID);
        }
    }
}
