/*
 * Guards page display and page-property calls before they reach adapter-specific hooks. ShowPage
 * rejects a null content list or an empty form name, logs before and after, and passes a copy of
 * the list to OnShowPage. SetPageProperty rejects a blank property name, turns a null value into
 * an empty string and calls OnSetPageProperty, which by default reports success without acting.
 */
using System;
using System.Collections.Generic;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;

public abstract partial class HardwareAdapterBase
{
    protected abstract bool OnShowPage(List<KeyValuePair<string, string>> contentValues, string formName);

    public bool ShowPage(List<KeyValuePair<string, string>> contentValues, string formName)
    {
        if (contentValues == null)
        {
            throw new ArgumentNullException(nameof(contentValues));
        }

        if (string.IsNullOrEmpty(formName))
        {
            throw new ArgumentNullException(nameof(formName));
        }

        _logger.LORVENIADebug("HardwareAdapter ShowPage '{0}' ...", formName);
        // The hook gets its own list, so an implementation that keeps or changes it does not touch
        // the caller's list.
        var newList = new List<KeyValuePair<string, string>>(contentValues);
        var result = OnShowPage(newList, formName);
        _logger.LORVENIADebug("HardwareAdapter ShowPage '{0}' completed Result '{1}'", formName, result.ToString());

        return result;
    }

    /// <summary>
    /// Setzen von spezifischen Eigenschaften zu der aktuell geladenen Seite
    /// </summary>
    public bool SetPageProperty(string propertyName, string propertyValue)
    {
        if (string.IsNullOrWhiteSpace(propertyName))
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        propertyValue ??= string.Empty;

        return OnSetPageProperty(propertyName, propertyValue);
    }

    protected virtual bool OnSetPageProperty(string propertyName, string propertyValue)
    {
        return true;
    }
}
