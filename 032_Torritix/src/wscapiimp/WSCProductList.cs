using System.Runtime.InteropServices;

namespace wscapiimp
{
    /// <summary>
    /// The Security Center's product list (coclass 17072F7B-9ABE-4A74-A261-1EB76B55107A) as its IWSCProductList.
    /// </summary>
    [ComImport]
    [Guid("722A338C-6E8E-4E72-AC27-1417FB0C81C2")]
    public interface WSCProductList : IWSCProductList
    {
    }
}
