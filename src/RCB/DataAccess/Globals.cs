/*
 * Holds process-wide settings in static fields exposed through plain get/set properties, so any
 * code in the process reads whatever value was last assigned. Nothing here sets or validates them;
 * until assigned, the flags read false, IsCurrencyOK reads 0 and ItemID reads null.
 */
namespace RCB.DataAccess
{
    public class Globals
    {
        #region Private Variables
        
        private static bool _IsMCTransaction;
        private static bool _EnableContractActivityTracking;
        private static bool _DefaultItemClass;
        private static bool _IsEBSKitItemAllowed;
        private static bool _IsMCRegister;
        private static bool _IsMCForItem;
        private static int _IsCurrencyOK;
        private static string _ItemID;

        #endregion

        #region Public Properties

        public static bool IsMCTransaction { get { return _IsMCTransaction; } set { _IsMCTransaction = value; } }
        public static bool EnableContractActivityTracking { get { return _EnableContractActivityTracking; } set { _EnableContractActivityTracking = value; } }
        public static bool DefaultItemClass { get { return _DefaultItemClass; } set { _DefaultItemClass = value; } }
        public static bool IsEBSKitItemAllowed { get { return _IsEBSKitItemAllowed; } set { _IsEBSKitItemAllowed = value; } }
        public static bool IsMCRegister { get { return _IsMCRegister; } set { _IsMCRegister = value; } }
        public static bool IsMCForItem { get { return _IsMCForItem; } set { _IsMCForItem = value; } }

        /// <summary>
        /// An int, not a bool like its neighbours, so it can hold any integer; its default is 0.
        /// </summary>
        public static int IsCurrencyOK { 
            get { return _IsCurrencyOK; } 
            set { _IsCurrencyOK = value; } 
        }

        public static string ItemID { get { return _ItemID; } set { _ItemID = value; } }

        #endregion
    }
}
