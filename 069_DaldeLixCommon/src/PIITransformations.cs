/*
 * Holds one process-wide transformer that applies one-way hashing, two-way encryption or no change
 * to PII strings. It uses the company and service names captured when it is first initialised.
 */
using DaldeLix.Common.Interfaces;
using System.Runtime.Versioning;
using System;

namespace DaldeLix.Common;

public sealed class PIITransformations : IPIITransformations
{
    private static Lazy<PIITransformations>? _instance;
    private readonly PIIAnonymization _piiAnonymization;
    private readonly bool _preserveData;
    private readonly string _companyName;
    private readonly string _serviceName;

    public static PIITransformations? Instance => _instance?.Value;

    private PIITransformations() { }

    private PIITransformations(bool preserveData, string companyName = null, string serviceName = null)
    {
        _piiAnonymization = new PIIAnonymization();
        _preserveData = preserveData;
        _companyName = companyName;
        _serviceName = serviceName;
    }

    /// <summary>
    /// Only the first call's arguments take effect, and later calls return the existing instance
    /// and ignore their parameters. Instance stays null until this has run.
    /// </summary>
    public static PIITransformations InitInstance(bool preserveData, string companyName = null, string serviceName = null)
    {
        if (_instance == null)
        {
            _instance = new(() => new PIITransformations(preserveData, companyName, serviceName));
        }
        return _instance.Value;
    }

    /// <summary>
    /// With preserveData false every input becomes empty. On Windows, TwoWay throws
    /// ArgumentException if the stored company or service name is null or empty. Other types return
    /// data unchanged.
    /// </summary>
    public string ApplyTransformation(PIITransformationType transformation, string data) =>
        !_preserveData || string.IsNullOrEmpty(data)
            ? string.Empty
            : transformation switch
            {
                PIITransformationType.OneWay => _piiAnonymization.OneWay(data),
                PIITransformationType.TwoWay => _piiAnonymization.Protect(data, _companyName, _serviceName),
                _ => data,
            };
}
