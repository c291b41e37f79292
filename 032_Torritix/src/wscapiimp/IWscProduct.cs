using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace wscapiimp
{
    /// <summary>
    ///     The IWscProduct interface gets the properties of a Windows Security product.
    /// </summary>
    [ComVisible(true)]
    [Guid("8C38232E-3A45-4A27-92B0-1A16A975F669")]
    [ComImport]
    public interface IWscProduct
    {
        /// <summary>
        ///     Gets the name of a security product enrolled with the Security Center.
        /// </summary>
        /// <returns>
        ///     Returns the status code.
        /// </returns>
        [DispId(1)]
        string ProductName
        {
            // Member order defines the vtable layout of this ComImport interface; adding, removing
            // or reordering members breaks the calls.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        ///     Gets the state of a security product enrolled with the Security Center.
        /// </summary>
        /// <returns>
        ///     Returns the status code.
        /// </returns>
        [DispId(2)]
        WSC_SECURITY_PRODUCT_STATE ProductState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }

        /// <summary>
        ///     Gets the signature status of a product enrolled with the Security Center.
        /// </summary>
        /// <returns>
        ///     Returns the status code.
        /// </returns>
        [DispId(3)]
        _WSC_SECURITY_SIGNATURE_STATUS SignatureStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }

        // placeholder for the unused vtable slot between SignatureStatus and ProductStateTimestamp
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _VtblGap1_1();

        /// <summary>
        ///     Gets the product state from a timestamp that represents when the state was last reported by the product.
        /// </summary>
        /// <returns>
        ///     Returns the product state.
        /// </returns>
        [DispId(5)]
        string ProductStateTimestamp
        {
            // Returned as a string; callers parse it with the invariant culture and treat empty or
            // "NULL" as the current time.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        ///     Gets the globally unique identifier (GUID) of a registered security product.
        /// </summary>
        /// <returns>
        ///     Returns the GUID.
        /// </returns>
        [DispId(6)]
        string ProductGuid
        {
            // Used as the deduplication key against WMI instanceGuid values.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
