/*
 * Holds shared vocabulary for the RALLETRO layer: numeric enums for roles, app kinds, approval
 * outcomes, subscription tiers and request form types, plus static classes of string and int
 * constants for module headers, invitation statuses, button types, page names, gallery kinds and
 * contact-group kinds. Nothing here has behavior or state; code elsewhere compares its own values
 * against these members. Enum members carry explicit numbers, so reordering them changes nothing.
 * Editing a number or a string changes which values match.
 */
namespace RALLETRO
{
    /// <summary>
    /// The list of Roles
    /// Roles: CaptainModerator, CaptainProfile, CitizenAssistant
    /// </summary>
    public enum Role
    {
        /// <summary>
        /// Values step by ten. C# allows casting any int to Role, but only 10, 20, 30 and 40 match
        /// a member, and default(Role) is 0.
        /// </summary>
        LTRoleID = 10,
        CMRoleID = 20,
        CPRoleID = 30,
        CARoleID = 40
    }

    /// <summary>
    /// Apps such as USPD are BrandedAppType,
    /// whereas apps such as MyYouthHub are not
    /// </summary>
    public enum BrandedAppType
    {
        /// <summary>
        /// Neither member is 0, so default(BrandedAppType) matches neither USPD nor PPD.
        /// </summary>
        USPD = 1,
        PPD = 2
    }

    /// <summary>
    /// An enumerated list of headers to be passed
    /// to ShowExportData() in CommonDAL
    /// </summary>
    public static class CommonModules
    {
        /// <summary>
        /// These are const, so the compiler copies each string into every assembly that uses it,
        /// and changing a value requires rebuilding those assemblies. Spelling and spacing vary by
        /// entry ("Manage Buttons" versus "BannerAds"), so ordinal comparisons must use the exact
        /// text.
        /// </summary>
        public const string ManageMessageReceipt = "Manage Message Receipt";
        public const string PrivateAddOnInvs = "Access Private AddOn Invitations";
        public const string PushNotifications = "Push Notifications";
        public const string ManageButtons = "Manage Buttons";
        public const string AppSettings = "App Settings";
        public const string Contacts = "Contacts";
        public const string ReceiveFeedbackTips = "Receive Feedback/Tips";
        public const string Downloads = "Downloads";
        public const string AccessMarketPlace = "Access Market Place";
        public const string ManageAssociates = "Manage Associates";
        public const string AppBackgroundImage = "App Background Image";
        public const string BannerAds = "BannerAds";
        public const string Home = "Home";
        public const string AboutUs = "AboutUs";
        public const string WebLinks = "WebLinks";
        public const string SocialMedia = "SocialMedia";
        public const string ReceiveTips = "Receive Tips";
        public const string Gallery = "Gallery";
        public const string BillingHistory = "Billing History";
        public const string ReleaseHistory = "Release History";
        public const string AppStatistics = "App Statistics";
        public const string PublicCallAddOns = "PublicCallAddOns";
        public const string SmartConnectCategories = "SmartConnectCategories";
    }

    public enum ApprovalProcessTypes
    {
        /// <summary>
        /// No member is 0, so an unset ApprovalProcessTypes field holds a value that is neither
        /// Approved nor Rejected.
        /// </summary>
        Approved = 1,
        Rejected = 2
    }

    /// <summary>
    /// An enumerated list of ProfileSubscriptionTypes
    /// </summary>
    public enum ProfileSubscriptionTypes
    {
        Premium = 101,
        PaidLite = 102,
        SponsoredLite = 103,
        /// <summary>
        /// Basic shares 102 with PaidLite, and Custom shares 103 with SponsoredLite, so each pair
        /// compares equal. A switch cannot list both names of a pair as separate cases, and
        /// ToString on 102 or 103 may return either name.
        /// </summary>
        Basic = 102,
        Custom = 103,
        /// <summary>
        /// Twovie Profile Types Start
        /// </summary>
        Premium_Twovie = 104,
        Basic_Twovie = 105,
        Custom_Twovie = 106,
        /// <summary>
        /// Twovie Profile Types End
        /// </summary>

        /// <summary>
        /// MyYouthHub Profile Types Start
        /// </summary>
        Premium_MyYouthHub = 107,
        Basic_MyYouthHub = 108,
        Custom_MyYouthHub = 109,
        /// <summary>
        /// MyYouthHub Profile Types End
        /// </summary>

        /// <summary>
        /// InSchoolHub Profile Types Start
        /// </summary>
        Premium_InSchoolHub = 110,
        Basic_InSchoolHub = 111,
        Custom_InSchoolHub = 112
        /// <summary>
        /// InSchoolHub Profile Types End
        /// </summary>
    }

    /// <summary>
    /// This should be maintained via MasterDB and Web - Live
    /// ROMDB.RequestTypes
    /// USPDHUB_DemoRequestTypes
    /// </summary>
    public enum RequestCustomFormTypes
    {
        /// <summary>
        /// Values fall into bands: 10000 to 10013 for registration and add-on requests, 20001 for
        /// SMS add-ons, 30001 for SMS setup, and 40001 upward for module setups. Because each value
        /// is explicit, the order of members in this list has no effect on any number.
        /// </summary>
        NewRegistration = 10000,
        SubscriptionRenewal = 10001,
        CustomForm = 10002,
        SubApps = 10003,
        BrandedApp = 10004,
        CustomLogo = 10005,
        CustomModule = 10006,
        AddOns = 10007,
        MemorySpace = 10008,
        CalendarAddOns = 10009,      
        PrivateAddOns = 10010,
        BannerAds = 10011,
        PrivateCallAddOns = 10012,
        PublicCallAddOns = 10013,
        /// <summary>
        /// Listed among the 1000x members, but it takes 40021, which follows EventCalendar's 40020
        /// in the 40000 band.
        /// </summary>
        PrivateSmartConnectAddOns = 40021,

        SMSAddOns = 20001,
        SMSSetup = 30001,
        ScheduleEmailsSetup = 40001,
        WebLinksSetup = 40002,
        SocialMediaAutoPostSetup = 40003,
        ImageGalleryAddOns = 40004,
        SurveySetup = 40005,
        ContactUs_BlockSenderSetup = 40006,
        ManageLoginsSetup = 40007,
        PushNotifications = 40008,
        Bulletins = 40009,
        Tips_BlockSenderSetup = 40010,
        SocialMedia = 40011,
        BrandedFee = 40012,
        Home = 40013,
        AboutUs = 40014,
        AppDisplayCustomization = 40015,
        OneTouchCallButton = 40016,
        WidgetsResources = 40017,
        Directions = 40018,
        ManageContacts_EmailReports = 40019,
        EventCalendar = 40020
    }

    public static class PackageIncludeSettingsAttributes
    {
        /// <summary>
        /// The text of each constant equals its own name.
        /// </summary>
        public const string IsLongLogo = "IsLongLogo";
        public const string GettingIsDescription = "GettingIsDescription";
    }

    #region USPD Hub DL

    public static class PrivateModule_InvitedStatus
    {
        public const string InvitedStatus = "Invited";
        public const string AcceptedStatus = "Accepted";
        /// <summary>
        /// The name says cancelled, but the text is "Declined". Compare against this constant, not
        /// against a literal "Cancelled".
        /// </summary>
        public const string CancelledStatus = "Declined";
        public const string EnabledStatus = "Enabled";
        public const string DisabledStatus = "Disabled";
    }

    public static class ButtonTypes
    {
        public const string Tips = "Tips";
        public const string ContactUs = "Contact";
        /// <summary>
        /// These values match the names of RequestCustomFormTypes members (PublicCallAddOns,
        /// PrivateCallAddOns, PrivateSmartConnectAddOns, PrivateAddOns), so ToString on those enum
        /// members gives the same text. SmartConnect also equals CommonModules.PublicCallAddOns.
        /// </summary>
        public const string SmartConnect = "PublicCallAddOns";
        public const string PrivateCall = "PrivateCallAddOns";
        public const string PrivateSmartConnect = "PrivateSmartConnectAddOns";
        public const string PrivateModule = "PrivateAddOns";
    }

    public static class Constants
    {        
        /// <summary>
        /// Each value is a distinct power of two, so several can be combined into one int without
        /// overlap. For example, BULLETINS | EVENTS | DOWNLOADS = 1 + 4 + 512 = 517, and (517 &amp;
        /// EVENTS) != 0 tests for EVENTS. The next free bit is 1024.
        /// </summary>
        public const int BULLETINS = 1;
        public const int UPDATES = 2;
        public const int EVENTS = 4;
        public const int NOTIFICATIONS = 8;
        public const int MBUTTONS = 16;
        public const int APPSETTINGS = 32;
        public const int CONTACTS = 64;
        public const int SURVEYS = 128;
        public const int BLOCKEDSENDERS = 256;
        public const int DOWNLOADS = 512;
    }

    public static class PageNames
    {
        /// <summary>
        /// Most values are lowercase, while BULLETIN, UPDATE and EVENT are capitalized singulars. A
        /// case-sensitive comparison treats "Bulletin" and "bulletin" as different, and EVENTS
        /// ("event calendar") is not the plural of EVENT.
        /// </summary>
        public const string BULLETINS = "bulletins";
        public const string UPDATES = "updates";
        public const string EVENTS = "event calendar";
        public const string APPSETTINGS = "mobile app";
        public const string CONTACTS = "contacts";
        public const string MESSAGES = "messages";
        public const string MEDIA = "gallery";
        public const string CPASSWORD = "change password";
        public const string CINFORMATION = "contact information"; 
        public const string BULLETIN = "Bulletin";
        public const string UPDATE = "Update";
        public const string EVENT = "Event";
        public const string CHMESSAGE = "chief's message";
        public const string MPERSON = "missing person";
        public const string SVEHICLE = "stolen vehicle";
        public const string PACTIVITY = "police activity";
        public const string SNOTIFICATION = "school notification";
        public const string TALERT = "traffice alert/bulletin";        
        public const string WANTED = "wanted";
        public const string PRELEASE = "press release";
        public const string PUSHNOTIFICATIONS = "push notifications";
        public const string SURVEYS = "surveys";
        public const string SURVEY = "survey";
        public const string BLOCKEDSENDERS = "blocked senders";
        public const string DOWNLOADS = "downloads"; 
        public const string CustomModule = "custom module";
        public const string CALENDARADDON = "calendar addon";
        public const string MBUTTONS = "app buttons";
        public const string ManageAssociates = "manage associates";
    }

    public static class ImageGalleryTypes
    {
        public const string MasterGalleryType = "mastergallery";
        public const string AppGalleryType = "appgallery";
        public const string ContentGalleryType = "contentgallery";
    }

    public static class ManageContactGroupTypes
    {
        public const string SystemGroup = "systemgroup";
        public const string CustomGroup = "customgroup";
        public const string PrivateModuleGroup = "privatemodulegroup";
    }

    public static class SmartConnectCategoryType
    {
        /// <summary>
        /// NotAssigned is stored as the text "System", not "NotAssigned".
        /// </summary>
        public const string NotAssigned = "System";
        public const string User = "User";
    }

    /// <summary>
    /// Implementing ISpatialCoordinate in order to apply logic for Maps
    /// </summary>
    public interface ISpatialCoordinate
    {
        /// <summary>
        /// Both coordinates are decimal rather than double, so they hold base-ten values exactly.
        /// Math functions such as Math.Sin take double, so distance or bearing math must convert
        /// first.
        /// </summary>
        decimal Latitude { get; set; }

        decimal Longitude { get; set; }
    }

    #endregion
}
