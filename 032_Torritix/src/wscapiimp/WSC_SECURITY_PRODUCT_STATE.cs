using System.Runtime.InteropServices;

namespace wscapiimp
{
    /// <summary>
    /// No ProductState value is defined when the SignatureStatus value is WSC_SECURITY_PRODUCT_OUT_OF_DATE;
    /// the product state in this case may be WSC_SECURITY_PRODUCT_STATE_SNOOZED,WSC_SECURITY_PRODUCT_STATE_EXPIRED,
    /// or WSC_SECURITY_PRODUCT_STATE_OFF.
    /// </summary>
    [ComVisible(true)]
    public enum WSC_SECURITY_PRODUCT_STATE
    {
        /// <summary>
        /// Declared order gives ON=0, OFF=1, SNOOZED=2, EXPIRED=3; this must match the native
        /// values because COM returns the raw integer.
        /// </summary>
        WSC_SECURITY_PRODUCT_STATE_ON,
        WSC_SECURITY_PRODUCT_STATE_OFF,
        WSC_SECURITY_PRODUCT_STATE_SNOOZED,
        WSC_SECURITY_PRODUCT_STATE_EXPIRED
    }
}
