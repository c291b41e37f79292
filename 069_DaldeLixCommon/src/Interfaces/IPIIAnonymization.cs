/*
 * An internal contract with a one-way string transform and a protect call.
 */
namespace DaldeLix.Common.Interfaces
{
    interface IPIIAnonymization
    {
        string OneWay(string data);

        string Protect(string data, string companyName, string serviceName);
    }
}
