/*
 * Adds policy keys to Constants by inheritance, so every base key is also reachable through
 * PolicyConstants.
 */
namespace DaldeLix.Common.Annotations
{
    public class PolicyConstants : Constants
    {
        #region PARA keys constants
        public const string POLICIES_KEY = "policies";
        public const string MODE_KEY = "mode";
        public const string SCOPE_KEY = "scope";
        #endregion
    }
}
