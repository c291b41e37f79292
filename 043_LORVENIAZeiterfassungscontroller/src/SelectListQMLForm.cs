/*
 * Shows a selectable list of lookup values for the current booking input and passes the chosen key
 * to the base input handling. Selecting the form builds the list once. It is filtered by the
 * previous parent selection, by validity dates and by categories, then sorted. The configured
 * default is moved to the top, and a skip entry is added for optional inputs. Every display update
 * pads the list, gives each item a color, and sends it as JSON through "set_selectListData". The
 * list is shared state: key presses and validation look up keys in it, refresh highlights the
 * chosen item in it, and deinit clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Newtonsoft.Json;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model
{
    public class SelectListQMLForm : BuchungValueQMLForm
    {
        /// <summary>
        /// Holds the displayed items in display order. The entries are the same objects as the
        /// input's LookupValues plus any added skip and padding entries. Color and selection flags
        /// written to them therefore stay on those objects until reset.
        /// </summary>
        private List<ZTBuchungLookupValueModel> _currentSelectLisItems;
        
        private readonly string _QmlSetPagePropertySelectListData = "set_selectListData";
        /// <summary>
        /// Written into every item that has no highlight color, so that each serialized item
        /// carries a color.
        /// </summary>
        private readonly string _QmlColorPreselectNotSelected = "transparent";

        public SelectListQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, "selectlist")
        {
            // This form uses a 20-second timeout instead of the base value.
            _TimeoutSeconds = 20;
        }
        
        protected override void OnKeyPressedBook(EreignisTasteModel ereignisTasteModel )
        {
            // An empty key value means the key has no assignment. The press is logged and dropped,
            // and no error is shown.
            if (ereignisTasteModel.TastenValue == string.Empty)
            {
                _logger.LORVENIADebug("OnEingabeBookKey Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Taste nicht belegt", 
                    FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name);
                return;
            }
            // When the scan option is Barcode, key entry is rejected before any value is checked.
            if (_currentScanOption == ZEScanOptionEnum.Barcode)
            {
                NotAllowed("Eingabe per Barcode notwendig");
                return;
            }
            // On a required input, the skip key is refused. The comparison ignores case.
            if(_currentBuchungValueUse == ZEBuchungValueUseEnum.Required && _SkipInputKey.Equals(ereignisTasteModel.TastenValue, StringComparison.OrdinalIgnoreCase) )
            {
                NotAllowed(BLDefaultText.BuchungValueQML_ErrorMessage_InputRequired);
                return;
            }
            OnEingabe(ereignisTasteModel.TastenValue);
        }
        protected override (bool, string) ValidateEingabe(string inputValue)
        {
            // Base validation runs first. If it fails, its message is returned as is and no error
            // form is shown here. Only a failed list lookup opens the error form, showing the
            // employee's display name or identifier.
            var (success, errorMessage) = base.ValidateEingabe(inputValue);
            if (!success)
            {
                return (success, errorMessage);
            }
            (success, errorMessage) = ValidateLookupList(inputValue);
            if (!success)
            {
                ShowErrorForm(errorMessage,GetMitarbeiterAnzeigenameOrText(_currentMitarbeiterIdentity, _currentEreignisTransponder?.IdentMedium));
                return (success, errorMessage);
            }
            return (success, null);
        }
        protected override void RefreshFormWithSelectedValue(string inputValue)
        {            
            // The chosen item is highlighted and the list is re-sent before the call-to-action
            // texts and the base refresh.
            RefreshFormWithSelectedListItems(inputValue);
            SetShowReplacementInputTextCallToAction();
            base.RefreshFormWithSelectedValue(inputValue);
        }
        protected override void SetSelectedShowReplacements(string qmlIdCallToActionText = null, bool isSelectable = false)
        {
            // The list JSON is sent every time the form is selected. The base then receives this
            // form's call-to-action id, with isSelectable set to true.
            SetShowListSelectListItems();
            base.SetSelectedShowReplacements("selectlistCallToAction_text", true);
        }
        
        private void SetShowReplacementInputTextCallToAction()
        {
            string callToActionText = string.Empty;
            // Only entries 1 and 2 are used here, and entry 0 is ignored. " ".PadLeft(10) gives
            // ten spaces, so ["A","B","C"] becomes "B" followed by ten spaces and "C".
            string[] callToActionDisplayMessage = GetCallToActionDisplayMessage(true);
            if (callToActionDisplayMessage?.Length > 1)
            {
                callToActionText = callToActionDisplayMessage[1];
            }
            if (callToActionDisplayMessage?.Length > 2)
            {
                callToActionText = callToActionText + " ".PadLeft(10) + callToActionDisplayMessage[2];
            }
            SetShowReplacement("selectlistCallToAction_text", callToActionText);
        }

        protected override void InitSelected(Dictionary<string, object> para = null)
        {
            // The base initialization runs before the list is built. The list then uses the
            // current input index and employee identity as they stand after it.
            base.InitSelected(para);
            InitSelectListItems();
        }

        protected override void DeinitSelected()
        {
            // Colors and selection flags are cleared before base deinit, because the items are
            // shared lookup objects and would otherwise keep their highlight.
            DeinitSelectListItems();
            base.DeinitSelected();
        }

        private void InitSelectListItems()
        {
            // The list starts empty, so an input without lookup values shows nothing and no
            // previous list is carried over.
            _currentSelectLisItems = new List<ZTBuchungLookupValueModel>();
            var lookupValues = _currentInputBuchungValues[_currentInputBuchungValueIndex]?.LookupValues;
            if (lookupValues != null)
            {
                // Steps run in this order: parent filter, then date and category filter with
                // sorting, then the default item moves to the front, then the skip entry goes in
                // front of everything. For example, a sorted list [X, Y, D] with default D on an
                // optional input becomes [Skip, D, X, Y].
                var lookupValuesForParentLookup = GetLookupValuesModelsForParentLookup();
                var lookupValuesForMitarbeiterList = GetBuchungLookupValuesModelsForMitarbeiter(_currentMitarbeiterIdentity, lookupValuesForParentLookup);
                if (!string.IsNullOrWhiteSpace(_currentInputBuchungValues[_currentInputBuchungValueIndex].DefaultValue))
                {
                    // The default is matched by key, ignoring case, and only among the visible
                    // items. If it is not found, the order stays unchanged and the log shows an
                    // empty color.
                    ZTBuchungLookupValueModel defaultLookupValue = lookupValuesForMitarbeiterList.FirstOrDefault(l => l.Key.Equals(_currentInputBuchungValues[_currentInputBuchungValueIndex].DefaultValue, StringComparison.OrdinalIgnoreCase));
                    if (defaultLookupValue != null)
                    {
                        lookupValuesForMitarbeiterList.Remove(defaultLookupValue);
                        var colorPreselect = CurrentBaseService.GetZTConfigModel().StyleSettings["listColorPreselect"];
                        defaultLookupValue.ColorPreselect = colorPreselect; 
                        lookupValuesForMitarbeiterList.Insert(0, defaultLookupValue);
                    }
                    _logger.LORVENIADebug("InitSelectListItems Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' DefaultValue '{4}' Color = '{5}'", 
                        FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex].Name, 
                        _currentInputBuchungValues[_currentInputBuchungValueIndex].DefaultValue, defaultLookupValue?.ColorPreselect);
                }
                if (_currentInputBuchungValues[_currentInputBuchungValueIndex].Use == ZEBuchungValueUseEnum.Optional)
                {
                    _logger.LORVENIADebug("InitSelectListItems Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' IsOptional", 
                        FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex].Name);
                    // The skip entry uses _SkipInputKey as its key, so choosing it goes through
                    // the same lookup and validation as any other item. Its display text is
                    // wrapped in italics.
                    lookupValuesForMitarbeiterList.Insert(0, new ZTBuchungLookupValueModel
                    {
                        Key = _SkipInputKey,
                        DisplayValue = "<i>" + BLDefaultText.SelectListQML_ZEBuchungValueLookup_SkipOptional_DisplayValue + "</i>"
                    }); 
                }
                _currentSelectLisItems = lookupValuesForMitarbeiterList;
                _logger.LORVENIADebug("InitSelectListItems Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Lookups '{4}'", 
                    FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex].Name, _currentSelectLisItems.Count.ToString());
            }            
        }
        private void DeinitSelectListItems()
        {
            ResetSelectLookupItems();
            // A new empty list replaces the old one after reset, so nothing from this input is
            // left for the next selection.
            _currentSelectLisItems = new List<ZTBuchungLookupValueModel>();
        }

        private void RefreshFormWithSelectedListItems(string inputData)
        {
            // A null input leaves both the highlight and the sent list unchanged.
            if (inputData == null)
            {
                return;
            }
            // An unknown key returns null, and SetSelectedLookupItem then changes nothing. The
            // list is still padded and re-sent.
            ZTBuchungLookupValueModel selectedLookupValue = GetLookupValueListItem(inputData);
            SetSelectedLookupItem(selectedLookupValue);
            SetShowListSelectListItems();
        }

        private List<ZTBuchungLookupValueModel> GetBuchungLookupValuesModelsForMitarbeiter(
            MitarbeiterIdentityModel mitarbeiterIdentityModel, List<ZTBuchungLookupValueModel> lookupValueModels)
        {
            if (lookupValueModels == null)
            {
                return new List<ZTBuchungLookupValueModel>(); 
            }
            // Only calendar dates are compared, so both bounds are inclusive. A missing start date
            // counts as the minimum date and a missing end date as the maximum. For example, an
            // item that ends today is still shown, and one that ended yesterday is not.
            DateTimeOffset now = DateTimeOffset.Now;
            var buchungLookupvalueModels = lookupValueModels
                .Where(v => v.GiltVonDate.GetValueOrDefault(DateTimeOffset.MinValue).Date <= now.Date)
                .Where(v => now.Date <= v.GiltBisDate.GetValueOrDefault(DateTimeOffset.MaxValue).Date);

            // For a known employee who has categories, an item is kept if it shares at least one
            // category with that employee. An employee without categories sees every item.
            if (mitarbeiterIdentityModel?.Mitarbeiter != null)
            {
                if (mitarbeiterIdentityModel.Mitarbeiter.Kategorien != null
                    && mitarbeiterIdentityModel.Mitarbeiter.Kategorien.Count > 0)
                {
                    buchungLookupvalueModels = buchungLookupvalueModels.Where(ba => ba.Kategorien.Any(bak => mitarbeiterIdentityModel.Mitarbeiter.Kategorien.Any(mak=>mak== bak)));
                }
            }
            else
            {
                // Hier Wildcardkategorien aus Profil holen
                string[] wildcardCategories = GetBookingWildcardCategory();
                // Without an employee, the profile's wildcard categories filter the list the same
                // way. A null array leaves the list unfiltered.
                if (wildcardCategories != null)
                {
                    buchungLookupvalueModels = buchungLookupvalueModels.Where(ba => ba.Kategorien.Any(bak => wildcardCategories.Any(mak => mak == bak)));                    
                }
            }
            
            
            // Sorting is by Sortierung and then by DisplayValue. ToList creates a new list, so
            // later inserts and removals do not change LookupValues itself.
            return buchungLookupvalueModels.OrderBy(v => v.Sortierung).ThenBy(v => v.DisplayValue).ToList();
        }

        private List<ZTBuchungLookupValueModel> GetLookupValuesModelsForParentLookup()
        {
            var lookupValues = _currentInputBuchungValues[_currentInputBuchungValueIndex].LookupValues;
            if (lookupValues == null)
            {
                return new List<ZTBuchungLookupValueModel>(); 
            }
            // Keine Filterung, Lookup ohne Parent
            if (!lookupValues.Any(lv => !string.IsNullOrEmpty(lv.ParentLookupName)))
            {
                _logger.LORVENIADebug("GetLookupValuesModelsForParentLookup No ParentLookupName. Input '{0}'", _currentInputBuchungValues[_currentInputBuchungValueIndex].Name);
                return lookupValues;
            }
            // Filterung, Lookup mit Parent
            // Letztes Event vom Aktuellen Profil-Buchungsvorgang
            ZTEventValueModel lastPreviousLookupEvent =
                _currentEvent.EventValuesV2.LastOrDefault(ev =>
                    ev?.BuchungValue?.InputControl == ZEBuchungValueInputControlEnum.SelectList);
            // If there is no earlier selection or its value is blank, nothing is filtered.
            if (lastPreviousLookupEvent?.BuchungValue == null || string.IsNullOrWhiteSpace(lastPreviousLookupEvent?.Value))
            {
                _logger.LORVENIADebug("GetLookupValuesModelsForParentLookup Filter no previous LookupEvent found Input '{0}'", _currentInputBuchungValues[_currentInputBuchungValueIndex].Name);
                return lookupValues;
            }
            string previousLookupValue = lastPreviousLookupEvent.Value;
            string previousLookupName = lastPreviousLookupEvent.BuchungValue.LookupName;
            
            // Kriterium: 1. Kein ParentLookupName, 2. das Lookupelement hat denselben Parent, 3. der Wert des Events wird im Parent gefunden
            lookupValues = lookupValues.Where(l =>
                    string.IsNullOrWhiteSpace(l.ParentLookupName) || l.ParentLookupName != previousLookupName || l.ParentLookupKeys.Contains(previousLookupValue))
                .ToList();
            _logger.LORVENIADebug("GetLookupValuesModelsForParentLookup Filter on ParentLookupName '{0}' Value '{1}' FoundItems '{2}' Input '{3}'", previousLookupName, previousLookupValue, lookupValues.Count.ToString(), _currentInputBuchungValues[_currentInputBuchungValueIndex].Name);

            return lookupValues;
        }

        private List<ZTBuchungLookupValueModel> AppendEmptySelectListItems(List<ZTBuchungLookupValueModel> selectListItems)
        {
            if (selectListItems == null)
            {
                return selectListItems;
            }
            // The number of blank entries comes from the base's GetFillItemCount for the current
            // count. Blank entries have an empty key and Sortierung int.MaxValue, and they are
            // added to the shared list itself.
            int fillCount = GetFillItemCount(selectListItems.Count);
            for (int i = 0; i < fillCount; i++)
            {
                selectListItems.Add(new ZTBuchungLookupValueModel{DisplayValue = "", Key = "", Sortierung = int.MaxValue});
            }
            return selectListItems;
        }


        private ZTBuchungLookupValueModel GetLookupValueListItem(string eingabe)
        {
            if (eingabe == null)
            {
                _logger.LORVENIADebug("GetLookupValueListItem Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Eingabe null", 
                    FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name);
                return null;
            }
            // The key is matched against the displayed list, ignoring case, so the skip entry and
            // the padding entries can match too.
            ZTBuchungLookupValueModel buchungLookupValue = _currentSelectLisItems.FirstOrDefault(e => e.Key.Equals(eingabe, StringComparison.OrdinalIgnoreCase));
            if (buchungLookupValue == null)
            {
                _logger.LORVENIADebug("GetLookupValueListItem Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Eingabe '{4}' ungueltig", 
                    FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name, eingabe);
                return null;
            }
            _logger.LORVENIADebug("GetLookupValueListItem Form '{0}' Identmedium '{1}' BuchungAktion '{2}' BuchungValue '{3}' Eingabe '{4}' DisplayValue '{5}'", 
                FormName, _currentEreignisTransponder?.IdentMedium, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name, eingabe, buchungLookupValue.DisplayValue);
            return buchungLookupValue;
        }

        private void ResetSelectLookupItems()
        {
            if (_currentSelectLisItems == null)
            {
                return;
            }
            _logger.LORVENIADebug("ResetSelectItems Form '{0}'", FormName);
            // Only items that have a color are reset. After a display update every item has at
            // least "transparent", so all highlights are cleared, including the default's
            // preselect color.
            foreach (var selectListItem in _currentSelectLisItems.Where(s => !string.IsNullOrWhiteSpace(s.ColorPreselect)))
            {
                selectListItem.ColorPreselect = null;
                selectListItem.IsSelected = false;
            }
        }
        
        /// <summary>
        /// Resetting before marking keeps at most one item highlighted with the active color.
        /// </summary>
        private void SetSelectedLookupItem(ZTBuchungLookupValueModel selectedBuchungLookupValue)
        {
            if (selectedBuchungLookupValue == null)
            {
                return;
            }
            string colorActive = CurrentBaseService.GetZTConfigModel().StyleSettings["globalColorActive"];
            _logger.LORVENIADebug("SetColorActivePreSelectLookupItem Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' SelectedLookup '{3}' Color '{4}'", 
                FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name, selectedBuchungLookupValue.DisplayValue, colorActive);
            ResetSelectLookupItems();
            selectedBuchungLookupValue.ColorPreselect = colorActive;
            selectedBuchungLookupValue.IsSelected = true;
        }

        private List<ZTBuchungLookupValueModel> SetColorPreselectSelectListItems(List<ZTBuchungLookupValueModel> selectListItems)
        {
            if (selectListItems == null)
            {
                return selectListItems;
            }

            foreach (var selectListItem in selectListItems)
            {
                if (string.IsNullOrWhiteSpace(selectListItem.ColorPreselect))
                {
                    selectListItem.ColorPreselect = _QmlColorPreselectNotSelected;
                }
            }
            return selectListItems;
        }

        private void SetShowListSelectListItems()
        {
            // "[]" is sent if the list is null, because the return inside try still runs the
            // finally block. It is also sent if padding or serialization throws; in that case the
            // exception continues after the send.
            string selectListItemsJson = "[]";
            try
            {
                if (_currentSelectLisItems == null)
                {
                    return;
                }
                _currentSelectLisItems = AppendEmptySelectListItems(_currentSelectLisItems);
                _currentSelectLisItems = SetColorPreselectSelectListItems(_currentSelectLisItems);
                // Null properties are left out of each item's JSON.
                JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                };
                selectListItemsJson = JsonConvert.SerializeObject(_currentSelectLisItems, jsonSerializerSettings);
            }
            finally
            {                
                _logger.LORVENIADebug("SetShowListSelectListItems JSON: '{0}'", selectListItemsJson);
                SetShowReplacement(_QmlSetPagePropertySelectListData, selectListItemsJson);                
            }
        }

        private (bool success, string errorMessage) ValidateLookupList(string inputValue)
        {
            // A null input fails with the same message as a key that is not in the list.
            if (inputValue == null)
            {
                return (false, BLDefaultText.SelectListQML_BarcodeInput_InvalidValue_DisplayValue);
            }
            if (GetLookupValueListItem(inputValue) == null)
            {
                _logger.LORVENIADebug("ValidateLookup Form '{0}' BuchungAktion '{1}' BuchungValue '{2}' Wert '{3}' nicht in Lookups gefunden.", 
                    FormName, _currentBuchungAktion?.Name, _currentInputBuchungValues[_currentInputBuchungValueIndex]?.Name, inputValue);
                return (false, BLDefaultText.SelectListQML_BarcodeInput_InvalidValue_DisplayValue);

            }
            return (true, null);
        }
    }
}
