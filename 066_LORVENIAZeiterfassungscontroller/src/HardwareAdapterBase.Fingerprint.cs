/*
 * Loads employees' fingerprint templates into the sensor's cache. Nothing happens if no sensor is
 * connected. Otherwise the cache is cleared first, so afterwards it holds only templates from the
 * models passed in. Each employee with at least one FGR identity medium and a non-blank person
 * token then has a template added under that token. A failure on a single template is logged and
 * skipped, any other failure ends the loading, and the number of templates added is logged on
 * exit.
 */
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using System;
using System.Linq;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;

public abstract partial class HardwareAdapterBase
{
    /// <summary>
    /// Einlesen aller Fingertemplates
    /// </summary>
    public void FingerprintInitCache(MitarbeiterIdentityModel[] allMitarbeiterIdentityModels)
    {
        _logger.LORVENIATraceFormat("Enter {0}.FingerprintInitCache", GetType().Name);

        // Counts the templates FingerprintAddToCache accepted; it is logged in the finally block,
        // so it is reported even on an early return or an error.
        var result = 0;
        try
        {
            // Without a sensor the existing cache is left untouched, since the clear below is
            // skipped.
            if (!FingerprintIsSensorConnected())
                return;

            // Clearing comes before the null check, so a null array leaves the cache empty rather
            // than holding old templates.
            FingerprintClearCache();
            if (allMitarbeiterIdentityModels == null)
            {
                _logger.LORVENIADebug("FingerprintInitCache allMitarbeiterIdentityModels null");
                return;
            }

            try
            {
                // welche Mitarbeiter haben einen Fingerprint gespeichert
                var mitarbeiterWithFingerprintModels = allMitarbeiterIdentityModels
                                                       .Where(m => m.Identmedien != null && m.Identmedien.Any(id => id.Type == ZEIdentmediumTypeEnum.FGR))
                                                       .ToArray();
                // An empty array ends the loading with the cache left cleared.
                if (mitarbeiterWithFingerprintModels == null || mitarbeiterWithFingerprintModels.Length == 0)
                {
                    _logger.LORVENIADebug("FingerprintInitCache keine Mitarbeiter mit Fingerprints vorhanden");
                    return;
                }


                foreach (var mitarbeiterIdentityModel in mitarbeiterWithFingerprintModels)
                {
                    // Entries with no employee or a blank token are skipped, because the token is
                    // the id passed along with the template.
                    if (string.IsNullOrWhiteSpace(mitarbeiterIdentityModel.Mitarbeiter?.PersonToken))
                    {
                        _logger.LORVENIAWarn("FingerprintInitCache Persontoken null or empty");
                        continue;
                    }

                    // Collects only this employee's FGR media; other medium types never reach the
                    // sensor cache.
                    var idems = mitarbeiterIdentityModel.Identmedien
                                                        ?.Where(id => id.Type == ZEIdentmediumTypeEnum.FGR).ToArray();
                    if (idems == null || idems.Length == 0)
                    {
                        _logger.LORVENIATraceFormat("FingerprintInitCache Persontoken '{0}' Mitarbeiter '{1}' keine Fingertemplates zugeordnet",
                                                 mitarbeiterIdentityModel.Mitarbeiter.PersonToken,
                                                 mitarbeiterIdentityModel.Mitarbeiter?.VornameNachname);
                        continue;
                    }

                    _logger.LORVENIATraceFormat("FingerprintInitCache Persontoken '{0}' Mitarbeiter '{1}' Anzahl Fingertemplates '{2}' ...",
                                             mitarbeiterIdentityModel.Mitarbeiter.PersonToken,
                                             mitarbeiterIdentityModel.Mitarbeiter?.VornameNachname,
                                             idems.Length);

                    foreach (var identmediumModel in idems)
                    {
                        // The template id is the person token, so all templates of one employee
                        // would share the same id.
                        var id = mitarbeiterIdentityModel.Mitarbeiter?.PersonToken;
                        try
                        {
                            _logger.LORVENIATraceFormat("FingerprintInitCache.FingerprintAddToCache Persontoken '{0}' TemplateId '{1}' Mitarbeiter '{2}' Template '{3}' ...",
                                                     mitarbeiterIdentityModel.Mitarbeiter.PersonToken,
                                                     id,
                                                     mitarbeiterIdentityModel.Mitarbeiter.VornameNachname,
                                                     idems.Length);

                            // A false return is logged as an error and not counted; an exception
                            // goes to the catch below. Either way control moves on to the break
                            // check.
                            if (FingerprintAddToCache(id, identmediumModel.Data))
                            {
                                result++;
                                _logger.LORVENIATraceFormat("FingerprintInitCache success for Persontoken '{0}' TemplateId '{1}' Mitarbeiter '{2}' Template '{3}'",
                                                         mitarbeiterIdentityModel.Mitarbeiter.PersonToken,
                                                         id,
                                                         mitarbeiterIdentityModel.Mitarbeiter.VornameNachname,
                                                         identmediumModel.Data);
                            }
                            else
                            {
                                _logger.LORVENIAError("FingerprintInitCache failed for Persontoken '{0}' TemplateId '{1}' Mitarbeiter '{2}' Template '{3}'",
                                                   null,
                                                   mitarbeiterIdentityModel.Mitarbeiter.PersonToken,
                                                   id,
                                                   mitarbeiterIdentityModel.Mitarbeiter.VornameNachname,
                                                   identmediumModel.Data);
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.LORVENIAError("FingerprintInitCache Error for Persontoken '{0}' TemplateId '{1}' Mitarbeiter '{2}' Template '{3}'",
                                               e,
                                               mitarbeiterIdentityModel.Mitarbeiter?.PersonToken,
                                               id,
                                               mitarbeiterIdentityModel.Mitarbeiter?.VornameNachname,
                                               identmediumModel.Data);
                        }

                        // The break runs after the first template whether it succeeded or not. An
                        // employee with three FGR media therefore gets only the first one tried,
                        // and the other two are never passed to the sensor.
                        if (idems.Length > 1)
                        {
                            _logger.LORVENIAWarn("FingerprintInitCache Persontoken '{0}' mehr als ein Finger zugeordnet. Verwendet nur einen", mitarbeiterIdentityModel.Mitarbeiter.PersonToken);
                            break;
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // An exception outside the per-template catch, such as one from the filtering,
                // stops the loading here; templates added so far stay in the cache and in the
                // count.
                _logger.LORVENIAError("FingerprintInitCache", e);
            }
        }
        finally
        {
            _logger.LORVENIATraceFormat("Leave {0}.FingerprintInitCache cachedFingerCount '{1}'", GetType().Name, result);
        }
    }
}
