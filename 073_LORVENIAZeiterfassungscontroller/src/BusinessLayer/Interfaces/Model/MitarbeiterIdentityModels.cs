/*
 * Wraps an array of employee identities, each pairing one employee with that employee's
 * identification media, and finds one entry either by medium data and type or by person token.
 * Both lookups return the first match in array order. A null, empty or whitespace query is logged
 * as an error and returns null, and no match also returns null. Only the constructors set the
 * array.
 */
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model {
  /// <summary>
  /// Wird verwendet, um Mitarbeiter auf Identmedien-Daten abzubilden
  /// </summary>
  public class MitarbeiterIdentityModels {
    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);

    public MitarbeiterIdentityModel[] MitarbeiterIdentities { get; private set; }

    /// <summary>
    /// Counts the wrapped identities, which is 0 after the parameterless constructor.
    /// </summary>
    public int Count {
      get { return MitarbeiterIdentities.Length; }
    }

    public MitarbeiterIdentityModels()
    {
      MitarbeiterIdentities = [];
    }

    public MitarbeiterIdentityModels(MitarbeiterIdentityModel[] mitarbeiterIdentityModels)
    {
      // Rejecting null here lets Count and both lookups use the array without further null checks.
      MitarbeiterIdentities = mitarbeiterIdentityModels ?? throw new ArgumentNullException(nameof(mitarbeiterIdentityModels));
    }

    /// <summary>
    /// Sucht nach einem Mitarbeiter mit den angegebenen ZE-Identmedium-Daten.
    /// </summary>
    /// <param name="identmediumData">z.B. Barcode</param>
    /// <param name="zEIdentmediumType">z.B. Barcode</param>
#nullable enable
    public MitarbeiterIdentityModel? GetMitarbeiterByIdentmedium(string? identmediumData, ZEIdentmediumTypeEnum zEIdentmediumType)
    {
      if (string.IsNullOrWhiteSpace(identmediumData))
      {
        _logger.LORVENIAError($"{nameof(GetMitarbeiterByIdentmedium)} '{{0}}' null or empty", null, nameof(identmediumData));
        return null;
      }

      identmediumData = identmediumData.Trim();
      _logger.LORVENIADebug($"{nameof(GetMitarbeiterByIdentmedium)} {{0}} '{{1}}' ...", identmediumData, zEIdentmediumType.ToString());

      // An identity matches when any one of its media has equal data and the same type. Both sides
      // are trimmed and case is ignored, so " ab12 " finds a stored "AB12" of that type, but not a
      // stored "AB12" of another type. If several employees share the data, the first one wins.
      var ret = MitarbeiterIdentities.Where(w => w.Identmedien.Any(e => e.Data.Trim().Equals(identmediumData, StringComparison.OrdinalIgnoreCase)
                                                                        && e.Type == zEIdentmediumType)).FirstOrDefault();

      _logger.LORVENIADebug($"{nameof(GetMitarbeiterByIdentmedium)} {nameof(MitarbeiterIdentityModel)} for Identmedium '{{0}}' {{1}}", identmediumData, ret == null ? "not found" : "found");
      return ret;
    }
#nullable disable

    /// <summary>
    /// Sucht nach einem Mitarbeiter mit dem angegebenen Person-Token.
    /// </summary>
#nullable enable
    public MitarbeiterIdentityModel? GetMitarbeiterByPersonToken(string? personToken)
    {
      if (string.IsNullOrWhiteSpace(personToken))
      {
        _logger.LORVENIAError($"{nameof(GetMitarbeiterByPersonToken)} '{{0}}' null or empty", null, nameof(personToken));
        return null;
      }

      _logger.LORVENIADebug($"{nameof(GetMitarbeiterByPersonToken)} '{{0}}' ...", personToken);

      // Unlike the medium lookup, the token is not trimmed, so surrounding spaces cause a miss.
      // Case is ignored, and an employee whose PersonToken is null just does not match.
      return MitarbeiterIdentities.Where(w => personToken.Equals(w.Mitarbeiter.PersonToken, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
    }
#nullable disable
  }
}
