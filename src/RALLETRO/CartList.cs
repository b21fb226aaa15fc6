/*
 * Holds one cart or subscription line as a plain mutable record. Each public property reads and
 * writes its own private backing field, with no checks, defaults or derived values, so every value
 * is whatever the last caller assigned. Amounts and dates are kept as strings, while identifiers,
 * quantity, request type and period are ints, so any arithmetic or date handling must parse them
 * outside this class.
 */
using Facebook;
using System;

namespace RALLETRO
{
    public class CartList
    {
        private int _SubscriptionID;

        public int Subscription_ID
        {
            get { return _SubscriptionID; }
            set { _SubscriptionID = value; }
        }

        private string _ItemTitle;

        public string ItemTitle
        {
            get { return _ItemTitle; }
            set { _ItemTitle = value; }
        }

        private string _ItemDescription;

        public string ItemDescription
        {
            get { return _ItemDescription; }
            set { _ItemDescription = value; }
        }

        /// <summary>
        /// Price is stored as free text with no number format imposed, so sorting or comparing it
        /// is a text comparison unless the caller parses it first.
        /// </summary>
        private string _Price;

        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private string _ImageUrl;

        public string ImageUrl
        {
            get { return _ImageUrl; }
            set { _ImageUrl = value; }
        }

        private string _Type;

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// A new instance starts at 0, and nothing here rejects zero or negative values.
        /// </summary>
        private int _Quantity;

        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        /// <summary>
        /// SubTotal is never computed from Price and Quantity, and setting either of them leaves it
        /// unchanged, so code that changes one must update SubTotal itself.
        /// </summary>
        private string _SubTotal;

        public string SubTotal
        {
            get { return _SubTotal; }
            set { _SubTotal = value; }
        }
         
        /// <summary>
        /// Like every bool property here, this starts false on a new instance.
        /// </summary>
        private bool _AllowMultiple;

        public bool AllowMultiple
        {
            get { return _AllowMultiple; }
            set { _AllowMultiple = value; }
        }

        private string _ModuleType;

        public string ModuleType
        {
            get { return _ModuleType; }
            set { _ModuleType = value; }
        }


        private bool _IsExpand;

        public bool IsExpand
        {
            get { return _IsExpand; }
            set { _IsExpand = value; }
        }

        private string _Group_Name;

        public string Group_Name
        {
            get { return _Group_Name; }
            set { _Group_Name = value; }
        } 
        private int _Request_Type;

        public int Request_Type
        {
            get { return _Request_Type; }
            set { _Request_Type = value; }
        }


        private string _ListName;

        public string ListName
        {
            get { return _ListName; }

            set { _ListName = value; }
        }

        private string  _AccessType;

        public string AccessType
        {
            get { return _AccessType; }
            set { _AccessType = value; }
        }

        private bool _IsPackageItem;

        public bool IsPackageItem
        {
            get { return _IsPackageItem; }
            set { _IsPackageItem = value; }
        }

        private bool _IsSelected;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        /// <summary>
        /// Annual_Price and Monthly_Price are independent strings; neither is derived from the
        /// other or from Price, so they can disagree if only one is set.
        /// </summary>
        private string _Annual_Price;

        public string Annual_Price
        {
            get { return _Annual_Price; }
            set { _Annual_Price = value ; }
        }

        private bool _IsDefaultItem;

        public bool IsDefaultItem
        {
            get { return _IsDefaultItem; }
            set { _IsDefaultItem = value; }
        }

        private int _OrderDetails_ID;

        public int OrderDetails_ID
        {
            get { return _OrderDetails_ID; }
            set { _OrderDetails_ID = value; }
        }

        private string _ToolTip;

        public string ToolTip
        {
            get { return _ToolTip; }
            set { _ToolTip = value; }
        }

        private int _UserModuleID;

        public int UserModuleID
        {
            get { return _UserModuleID; }
            set { _UserModuleID = value; }
        }

        private string _Monthly_Price;

        public string Monthly_Price
        {
            get { return _Monthly_Price; }
            set { _Monthly_Price = value; }
        }

        /// <summary>
        /// The date is held as a string and never parsed here, so its format is whatever the
        /// assigning code used.
        /// </summary>
        private string _Renewal_Date;

        public string Renewal_Date
        {
            get { return _Renewal_Date; }
            set { _Renewal_Date = value; }
        }

        /// <summary>
        /// Plain int with no unit or range enforced; 0 is also the default when it is never set.
        /// </summary>
        private int _Subscription_Period;

        public int Subscription_Period
        {
            get { return _Subscription_Period; }
            set { _Subscription_Period = value; }
        }


    }

}
