using System.Runtime.InteropServices;

namespace wscapiimp
{
    /// <summary>
    /// Use the values of this enumeration in the Security Center to define the signature status
    /// of a product enrolled with the Security Center.
    /// </summary>
    [ComVisible(true)]
    public enum _WSC_SECURITY_SIGNATURE_STATUS
    {
        /// <summary>
        /// Order gives OUT_OF_DATE=0 and UP_TO_DATE=1 to match the native values; reordering would
        /// swap the meanings.
        /// </summary>
        WSC_SECURITY_PRODUCT_OUT_OF_DATE,
        WSC_SECURITY_PRODUCT_UP_TO_DATE
    }
}
