namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    /// <summary>
    /// Marks a policy class the policy providers deliver (GetPolicy&lt;T&gt;).
    /// </summary>
    public interface IPolicyObject
    {
    }
}
