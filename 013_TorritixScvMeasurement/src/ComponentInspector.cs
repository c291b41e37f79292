/*
 * Collects TPM identity data and platform hardware data into a flat string dictionary, and turns
 * such a dictionary back into structured measured components for a certificate request.
 * GetRawMeasurements runs the Gather steps in a fixed order: the ECC and RSA endorsement-key
 * certificates, the SMBIOS table, the network adapters, the disks and a TPM-derived public key.
 * Each step writes under the key constants below, with binary values as Base64 and list items
 * under indexed keys. ProcessRawMeasurements reads the same keys, so both halves must agree on
 * every name. One TPM wrapper is shared by gathering, CSR generation and signing, and Dispose
 * releases it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using Torritix.Scv.Measurement.Common;
using Torritix.Scv.Measurement.Common.Exceptions;
using Torritix.Scv.Measurement.Interfaces;
using Torritix.Scv.Measurement.Wmi;
using Tpm2Lib;

namespace Torritix.Scv.Measurement;

/// <summary>
/// Owns the TPM wrapper it creates from the device; the injected platform sources are only read
/// here and are never disposed by this class.
/// </summary>
public class ComponentInspector : IComponentInspector, IDisposable
{
    // SMBIOS Result Attribute Dictionary Keys
    public const string SmBiosDictionaryName = "SMBiosData";

    // EK ECC Cert result attribute values
    public const string EccCert = "ecc";
    /// <summary>
    /// The issuer and subject fields of the ECC certificate go under these keys;
    /// ProcessEkEccCertificate requires serial, manufacturer, model and version, but never reads
    /// the issuer fields.
    /// </summary>
    public const string EccSerialNumber = "eccSerialNumber";
    public const string EccCommonName = "eccCommonName";
    public const string EccOrganization = "eccOrganization";
    public const string EccCountry = "eccCountry";
    public const string EccManufacturer = "eccManufacturer";
    public const string EccModel = "eccModel";
    public const string EccVersion = "eccVersion";
    /// <summary>
    /// Not a dictionary key: this value becomes the PublicKeyAlgorithm of the ECC certificate
    /// component.
    /// </summary>
    public const string EccPublicKeyAlgorithm = "eccEncryption";

    // EK RSA Cert
    public const string RsaCert = "rsa";
    public const string RsaSerialNumber = "rsaSerialNumber";
    public const string RsaCommonName = "rsaCommonName";
    public const string RsaOrganization = "rsaOrganization";
    public const string RsaCountry = "rsaCountry";
    public const string RsaManufacturer = "rsaManufacturer";
    public const string RsaModel = "rsaModel";
    public const string RsaVersion = "rsaVersion";
    /// <summary>
    /// Not a dictionary key: this value becomes the PublicKeyAlgorithm of the RSA certificate
    /// component.
    /// </summary>
    public const string RsaPublicKeyAlgorithm = "rsaEncryption";

    // Result attribute values
    public const string NetworkAdapterCount = "lom.count";
    public const string NetworkAdapterPrefix = "lom.";
    public const string NetworkAdapterManufacturerSuffix = ".manufacturer";
    public const string NetworkAdapterModelSuffix = ".model";
    public const string NetworkAdapterSerialSuffix = ".serial";
    public const string NetworkAdapterRevisionSuffix = ".revision";

    // Result attribute values
    public const string DiskDriveCount = "storage.count";
    public const string DiskDrivePrefix = "storage.";
    public const string DiskDriveManufacturerSuffix = ".manufacturer";
    public const string DiskDriveModelSuffix = ".model";
    public const string DiskDriveSerialSuffix = ".serial";

    /// <summary>
    /// Holds the Base64 of the bytes returned by the TPM's GetDdid(false).
    /// </summary>
    public const string ScvPublicKey = "scvpk";

    private readonly Tpm _tpm;
    private readonly IScvAttributeCertificateHelper _scvCertHelper;
    // Sources of the platform data; null reads them from WMI (Windows).
    private readonly ISMBiosReader? _smBiosReader;
    private readonly IWmiNetworkAdapters? _networkAdapters;
    private readonly IWmiDiskDrives? _diskDrives;
    /// <summary>
    /// Makes Dispose release the TPM wrapper at most once.
    /// </summary>
    private bool _disposedValue;

    public Tpm2Lib.Tpm2 Tpm2 { get => _tpm.Tpm2; }

    public ComponentInspector(Tpm2Device tpmDevice)
    {
        // A null device throws before any TPM wrapper exists; the platform sources stay null, so
        // every Gather step uses the Windows/WMI readers.
        _tpm = new Tpm(tpmDevice ?? throw new ArgumentNullException(nameof(tpmDevice)));
        _scvCertHelper = new ScvAttributeCertificateHelper();
    }

    /// <summary>
    /// Reads the SMBIOS table, the network adapters and the disks from the given sources instead of WMI.
    /// </summary>
    public ComponentInspector(Tpm2Device tpmDevice, ISMBiosReader smBiosReader, IWmiNetworkAdapters networkAdapters, IWmiDiskDrives diskDrives)
        : this(tpmDevice)
    {
        // These arguments are not null-checked; a null source falls back to the Windows/WMI reader
        // for that item, because the Gather methods use ??.
        _smBiosReader = smBiosReader;
        _networkAdapters = networkAdapters;
        _diskDrives = diskDrives;
    }

    /// <summary>
    /// Each step adds distinct keys, so Dictionary.Add does not collide. An exception from any
    /// step, such as a missing ECC or RSA certificate, ends the call without returning a partial
    /// dictionary.
    /// </summary>
    public IDictionary<string, string> GetRawMeasurements()
    {
        Dictionary<string, string> result = new Dictionary<string, string>();

        GatherEkEccCertificate(result);
        GatherEkRsaCertificate(result);
        GatherSmbiosTable(result);
        GatherWmiNetworkAdapters(result);
        GatherWmiDiskDrives(result);
        GatherScvPublicKey(result);

        return result;
    }

    private void GatherEkEccCertificate(Dictionary<string, string> result)
    {
        // P256 is tried first, and P384 is read only when P256 yields null.
        var ecc = _tpm.GetEkEccCertP256() ?? _tpm.GetEkEccCertP384();
        if (ecc == null)
            throw new ScvMeasurementException("Getting TPM Raw GatherEkEccCertificate() Measurements failed for P256 and P384.", (int)MeasurementErrorCode.ErrEkCertTpmQueryFailed);

        RetrieveInfoToResult(result, ecc);
    }

    /// <summary>
    /// Writes under the Ecc* keys whatever certificate it is given, so it serves only the ECC path.
    /// </summary>
    private static void RetrieveInfoToResult(Dictionary<string, string> result, X509Certificate2 ecc)
    {
        EkCertificateHelper.ParseIssuerData(ecc, out string issCommonName, out string issOrganization, out string issCountry);
        EkCertificateHelper.ParseSubjectData(ecc, out string subMan, out string subModel, out string subVersion);

        // The raw certificate bytes are stored as Base64 so they fit the string-only dictionary.
        result.Add(EccCert, Convert.ToBase64String(ecc.GetRawCertData()));
        result.Add(EccSerialNumber, ecc.GetSerialNumberString());
        result.Add(EccCommonName, issCommonName);
        result.Add(EccOrganization, issOrganization);
        result.Add(EccCountry, issCountry);
        result.Add(EccManufacturer, subMan);
        result.Add(EccModel, subModel);
        result.Add(EccVersion, subVersion);
    }

    private void GatherEkRsaCertificate(Dictionary<string, string> result)
    {
        // Unlike ECC, there is no fallback here, so a TPM must supply both certificates to produce
        // raw measurements.
        X509Certificate2? rsa = _tpm.GetEkRsaCert();

        if (rsa != null)
        {
            EkCertificateHelper.ParseIssuerData(rsa, out string issCommonName, out string issOrganization, out string issCountry);
            EkCertificateHelper.ParseSubjectData(rsa, out string subMan, out string subModel, out string subVersion);

            result.Add(RsaCert, Convert.ToBase64String(rsa.GetRawCertData()));
            result.Add(RsaSerialNumber, rsa.GetSerialNumberString());
            result.Add(RsaCommonName, issCommonName);
            result.Add(RsaOrganization, issOrganization);
            result.Add(RsaCountry, issCountry);
            result.Add(RsaManufacturer, subMan);
            result.Add(RsaModel, subModel);
            result.Add(RsaVersion, subVersion);
        }
        else
        {
            throw new ScvMeasurementException("Getting TPM Raw GatherEkRsaCertificate() Measurements failed.", (int)MeasurementErrorCode.ErrEkCertTpmIsEmpty);
        }
    }

    private void GatherSmbiosTable(Dictionary<string, string> result)
    {
        // Uses the injected reader when present; otherwise it builds a new Windows reader on each
        // call.
        ISMBiosReader smBiosReader = _smBiosReader ?? new SMBiosReaderWindows();
        var smBiosData = smBiosReader.GetBytes();

        result.Add(SmBiosDictionaryName, Convert.ToBase64String(smBiosData));
    }

    private void GatherWmiNetworkAdapters(Dictionary<string, string> result)
    {
        // A using statement skips disposal of a null variable. A WMI source is therefore created
        // and disposed here only when none was injected, and an injected source stays the caller's
        // to dispose.
        using (WmiNetworkAdapters? adapters = _networkAdapters == null ? new() : null)
        {
            NetworkAdapters networkAdapters = new(_networkAdapters ?? adapters);
            // Becomes the "lom.count" value; no adapters gives "0" and no indexed keys.
            var count = networkAdapters.GetNetworkAdapters().Count();

            result.Add(NetworkAdapterCount, count.ToString());

            // Add (manufacturer, model, serial, revision) for each network adapter
            foreach ((NetworkAdapterData networkAdapter, int i) in networkAdapters.GetNetworkAdapters().Select((x, i) => (x, i)))
            {
                // Select supplies zero-based indices, which match the loop in
                // ProcessWmiNetworkAdapters; two adapters produce lom.count "2" plus eight indexed
                // keys.
                result.Add($"{NetworkAdapterPrefix}{i}{NetworkAdapterManufacturerSuffix}", networkAdapter.Manufacturer);
                result.Add($"{NetworkAdapterPrefix}{i}{NetworkAdapterModelSuffix}", networkAdapter.Model);
                result.Add($"{NetworkAdapterPrefix}{i}{NetworkAdapterSerialSuffix}", networkAdapter.Serial);
                result.Add($"{NetworkAdapterPrefix}{i}{NetworkAdapterRevisionSuffix}", networkAdapter.Revision);
            }
        }
    }

    private void GatherWmiDiskDrives(Dictionary<string, string> result)
    {
        // Creates and disposes a WMI disk source only when none was injected, as for adapters.
        using (WmiDiskDrives? drives = _diskDrives == null ? new() : null)
        {
            DiskDrives diskDrives = new(_diskDrives ?? drives);
            var count = diskDrives.GetDiskDrives().Count();

            result.Add(DiskDriveCount, count.ToString());

            // Add (manufacturer: x, model: y, serial: z) for each disk drive
            foreach ((DiskDriveData diskDrive, int i) in diskDrives.GetDiskDrives().Select((x, i) => (x, i)))
            {
                // Adds three keys per drive; two drives produce storage.count "2" plus six indexed
                // keys.
                result.Add($"{DiskDrivePrefix}{i}{DiskDriveManufacturerSuffix}", diskDrive.Manufacturer);
                result.Add($"{DiskDrivePrefix}{i}{DiskDriveModelSuffix}", diskDrive.Model);
                result.Add($"{DiskDrivePrefix}{i}{DiskDriveSerialSuffix}", diskDrive.Serial);
            }
        }
    }

    private void GatherScvPublicKey(Dictionary<string, string> result)
    {
        byte[] pubKeyBytes = _tpm.GetDdid(false);
        result.Add(ScvPublicKey, Convert.ToBase64String(pubKeyBytes));
    }

    /// <summary>
    /// The input is expected in the shape of GetRawMeasurements' output. Missing required keys
    /// raise ArgumentException, a missing certificate raises ScvMeasurementException, and malformed
    /// Base64 or count text raises FormatException.
    /// </summary>
    public MeasuredComponents ProcessRawMeasurements(IDictionary<string, string> rawMeasurements)
    {
        MeasuredComponents measuredComponents = new();

        ProcessEkEccCertificate(rawMeasurements, measuredComponents);
        ProcessEkRsaCertificate(rawMeasurements, measuredComponents);
        ProcessScvPublicKey(rawMeasurements, measuredComponents);
        ProcessSmbiosTable(rawMeasurements, measuredComponents);
        ProcessWmiNetworkAdapters(rawMeasurements, measuredComponents);
        ProcessWmiDiskDrives(rawMeasurements, measuredComponents);

        // Runs after every component is filled, so it sees the TPM certificates, SMBIOS data,
        // adapters and disks together.
        _scvCertHelper.ExtractTpmCertMeasurements(measuredComponents);

        return measuredComponents;
    }

    private static void ProcessEkEccCertificate(IDictionary<string, string> rawMeasurements, MeasuredComponents measuredComponents)
    {
        if (rawMeasurements.ContainsKey(EccCert))
        {
            // Only serial, manufacturer, model and version are required; the issuer keys may be
            // absent.
            if (!rawMeasurements.ContainsKey(EccSerialNumber))
                throw new ArgumentException("Missing the eccSerialNumber key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(EccManufacturer))
                throw new ArgumentException("Missing the eccManufacturer key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(EccModel))
                throw new ArgumentException("Missing the eccModel key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(EccVersion))
                throw new ArgumentException("Missing the eccVersion key", nameof(rawMeasurements));

            CertificateComponent ekCert = new()
            {
                PublicKeyAlgorithm = EccPublicKeyAlgorithm,
                EKCertificate = Convert.FromBase64String(rawMeasurements[EccCert]),
                Serial = rawMeasurements[EccSerialNumber],
                Manufacturer = rawMeasurements[EccManufacturer],
                Model = rawMeasurements[EccModel],
                Version = rawMeasurements[EccVersion]
            };

            // ECC is processed before RSA, so the TPM list holds them in that order.
            measuredComponents.TPM.Add(ekCert);
        }
        else
        {
            throw new ScvMeasurementException("Processing ProcessEkEccCertificate() failed.", (int)MeasurementErrorCode.ErrEkCertTpmQueryFailed);
        }
    }

    private static void ProcessEkRsaCertificate(IDictionary<string, string> rawMeasurements, MeasuredComponents measuredComponents)
    {
        if (rawMeasurements.ContainsKey(RsaCert))
        {
            if (!rawMeasurements.ContainsKey(RsaSerialNumber))
                throw new ArgumentException("Missing the rsaSerialNumber key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(RsaManufacturer))
                throw new ArgumentException("Missing the rsaManufacturer key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(RsaModel))
                throw new ArgumentException("Missing the rsaModel key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(RsaVersion))
                throw new ArgumentException("Missing the rsaVersion key", nameof(rawMeasurements));

            // The count keys are checked here because the adapter and disk steps run later and
            // read them through the indexer, which throws KeyNotFoundException for a missing key.
            if (!rawMeasurements.ContainsKey(NetworkAdapterCount))
                throw new ArgumentException("Missing the lom.count key", nameof(rawMeasurements));

            if (!rawMeasurements.ContainsKey(DiskDriveCount))
                throw new ArgumentException("Missing the storage.count key", nameof(rawMeasurements));

            CertificateComponent ekCert = new()
            {
                PublicKeyAlgorithm = RsaPublicKeyAlgorithm,
                EKCertificate = Convert.FromBase64String(rawMeasurements[RsaCert]),
                Serial = rawMeasurements[RsaSerialNumber],
                Manufacturer = rawMeasurements[RsaManufacturer],
                Model = rawMeasurements[RsaModel],
                Version = rawMeasurements[RsaVersion]
            };

            measuredComponents.TPM.Add(ekCert);
        }
        else
        {
            throw new ScvMeasurementException("Processing ProcessEkRsaCertificate() failed.", (int)MeasurementErrorCode.ErrEkCertTpmIsEmpty);
        }
    }

    private static void ProcessScvPublicKey(IDictionary<string, string> rawMeasurements, MeasuredComponents measuredComponents)
    {
        // The key is optional; when it is absent, ScvPublicKey keeps its default.
        if (rawMeasurements.ContainsKey(ScvPublicKey))
        {
            measuredComponents.ScvPublicKey = Convert.FromBase64String(rawMeasurements[ScvPublicKey]);
        }
    }

    private static void ProcessSmbiosTable(IDictionary<string, string> rawMeasurements, MeasuredComponents measuredComponents)
    {
        if (!rawMeasurements.ContainsKey(SmBiosDictionaryName))
            throw new ArgumentException("Missing the SMBiosData key", nameof(rawMeasurements));

        // The stored SMBIOS string, which GatherSmbiosTable writes as Base64, goes to the string
        // reader, and the enumerator adds its components directly to measuredComponents.
        SMBiosEnumerator smEnumerator = new(reader: new SMBiosReaderString(rawMeasurements[SmBiosDictionaryName]));
        smEnumerator.GetMeasuredComponents(measuredComponents);
    }

    private static void ProcessWmiNetworkAdapters(IDictionary<string, string> rawMeasurements, MeasuredComponents measuredComponents)
    {
        // NumberStyles.None accepts only digits: "3" parses, but "-1", "+3" or " 3" throw
        // FormatException. The ?? "0" covers only a null value, and a count of 0 adds no adapters.
        var count = int.Parse(rawMeasurements[NetworkAdapterCount] ?? "0", NumberStyles.None);

        for (var i = 0; i < count; i++)
        {
            // Every index below the count needs all four keys or the indexer throws; indexed keys
            // at or beyond the count are ignored.
            measuredComponents.LOM.Add(new HardwareComponent
            {
                Manufacturer = rawMeasurements[$"{NetworkAdapterPrefix}{i}{NetworkAdapterManufacturerSuffix}"],
                Model = rawMeasurements[$"{NetworkAdapterPrefix}{i}{NetworkAdapterModelSuffix}"],
                Serial = rawMeasurements[$"{NetworkAdapterPrefix}{i}{NetworkAdapterSerialSuffix}"],
                Revision = rawMeasurements[$"{NetworkAdapterPrefix}{i}{NetworkAdapterRevisionSuffix}"]
            });
        }
    }

    private static void ProcessWmiDiskDrives(IDictionary<string, string> rawMeasurements, MeasuredComponents measuredComponents)
    {
        // Parsed with the same digit-only rule as the adapter count.
        var count = int.Parse(rawMeasurements[DiskDriveCount] ?? "0", NumberStyles.None);

        for (var i = 0; i < count; i++)
        {
            // Reads three keys per index, and Revision is left unset for disks.
            measuredComponents.Storage.Add(new HardwareComponent
            {
                Manufacturer = rawMeasurements[$"{DiskDrivePrefix}{i}{DiskDriveManufacturerSuffix}"],
                Model = rawMeasurements[$"{DiskDrivePrefix}{i}{DiskDriveModelSuffix}"],
                Serial = rawMeasurements[$"{DiskDrivePrefix}{i}{DiskDriveSerialSuffix}"]
            });
        }
    }

    public string GenerateCsr(MeasuredComponents processedMeasurements)
    {
        // The key is read again from the TPM, not taken from processedMeasurements.ScvPublicKey.
        byte[] pubKeyBytes = _tpm.GetDdid(false);

        return _scvCertHelper.BuildCsr(processedMeasurements, pubKeyBytes);
    }

    public byte[] CreateSignedDigest(byte[] data, byte[] nonce, out byte[] digest)
    {
        // Delegates to the TPM wrapper, which also returns the digest through the out parameter.
        return _tpm.CreateSignedDigest(data, nonce, out digest);
    }

    /// <summary>
    /// Releases only the TPM wrapper, and only when disposing is true; any later call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                _tpm.Dispose();
            }

            _disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        System.GC.SuppressFinalize(this);
    }
}
