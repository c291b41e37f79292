using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace wscapiimp
{
    /// <summary>
    ///     The IWSCProductList enumerates Security Center (WSC) security products.
    /// </summary>
    [ComVisible(true)]
    [Guid("722A338C-6E8E-4E72-AC27-1417FB0C81C2")]
    [ComImport]
    public interface IWSCProductList
    {
        /// <summary>
        ///     Initializes the IWSCProductList object.
        /// </summary>
        /// <param name="provider">Value of the WSC_SECURITY_PROVIDER type to be initalized.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Initialize([In] uint provider);

        /// <summary>
        ///     Gets the total number of security products enrolled with the Security Center.
        /// </summary>
        /// <returns>
        ///     Returns the total number of products.
        /// </returns>
        [DispId(2)]
        int Count
        {
            // Declared as int but indexed with uint; callers compare the two directly.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }

        /// <summary>
        ///     Gets a security product of type IWscProduct.
        /// </summary>
        /// <param name="index">Index value of the requested security product.</param>
        /// <returns>
        ///     Returns a security product type IWscProduct
        /// </returns>
        [DispId(3)]
        IWscProduct this[[In] uint index]
        {
            // Index runs from 0 to Count - 1.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
