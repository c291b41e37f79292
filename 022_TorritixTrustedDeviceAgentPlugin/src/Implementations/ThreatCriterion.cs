namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Agent.Plugin.IOA.Interfaces;
    using Common;
    using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

    /// <summary>
    /// Threat criterion implementation
    /// </summary>
    /// <seealso cref="IThreatCriterion" />
    public class ThreatCriterion : IThreatCriterion
    {
        /// <summary>
        /// Key format is Code:Value+Code:Value,Code:Value; a value containing ':', '+' or ',' would
        /// split wrongly when parsed back.
        /// </summary>
        private const char CodeValuePairDelimeter = '+';
        private const char CodeValueDelimeter = ':';
        private const char RequiredAttributeStatesDelimeter = ',';
        /// <summary>
        /// Gets/sets Bios attribute code
        /// </summary>
        public AttributeEnums.BIOSGeneratedEventCode AttributeCode { get; set; }
        /// <summary>
        /// Get/sets value to be changed by an Bios event
        /// </summary>
        public string UpdatedValue { get; set; }
        /// <summary>
        /// Gets/sets the state of the criterion
        /// </summary>
        public CriterionState State { get; set; }
        /// <summary>
        /// Gets/sets The attributes dictionary key
        /// </summary>
        public string DictionaryKey { get; set; }

        /// <summary>
        /// Gets the required attribute states.
        /// </summary>
        /// <value>
        /// The required attribute states.
        /// </value>
        public List<AttributeState> RequiredAttributeStates { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatCriterion" /> class.
        /// </summary>
        public ThreatCriterion()
        {
            this.AttributeCode = 0;
            this.UpdatedValue = string.Empty;
            this.State = CriterionState.Unset;

            this.UpdateDictionaryKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatCriterion" /> class.
        /// </summary>
        /// <param name="attributeCode">The attribute code.</param>
        /// <param name="updatedValue">The updated value.</param>
        public ThreatCriterion(AttributeEnums.BIOSGeneratedEventCode attributeCode, string updatedValue)
        {
            this.AttributeCode = attributeCode;
            this.UpdatedValue = updatedValue;
            this.State = CriterionState.Unset;

            this.UpdateDictionaryKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatCriterion" /> class.
        /// </summary>
        /// <param name="attributeCode">The attribute code.</param>
        /// <param name="updatedValue">The updated value.</param>
        /// <param name="reqAttribStates">The required state for all the attributes.</param>
        public ThreatCriterion(AttributeEnums.BIOSGeneratedEventCode attributeCode, string updatedValue, List<AttributeState> reqAttribStates)
        {
            this.AttributeCode = attributeCode;
            this.UpdatedValue = updatedValue;
            // This overload does not set State, so it keeps the default enum value; it is the only
            // constructor here that sets RequiredAttributeStates.
            this.RequiredAttributeStates = reqAttribStates;

            this.UpdateDictionaryKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatCriterion" /> class.
        /// </summary>
        /// <param name="attributeCode">The attribute code.</param>
        /// <param name="updatedValue">The updated value.</param>
        /// <param name="state">The state.</param>
        public ThreatCriterion(AttributeEnums.BIOSGeneratedEventCode attributeCode, string updatedValue, CriterionState state)
        {
            this.AttributeCode = attributeCode;
            // Only this overload lowercases the value, so keys built here can differ in case from
            // keys built by the others.
            this.UpdatedValue = updatedValue?.ToLowerInvariant();
            this.State = state;

            this.UpdateDictionaryKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatCriterion" /> class.
        /// </summary>
        /// <param name="dictionaryKey">The dictionary key.</param>
        /// <remarks>
        /// This is not design to roundtrip with UpdateDictionaryKey due to casing of the updated value
        /// </remarks>
        /// <exception cref="System.ArgumentNullException">dictionaryKey</exception>
        public ThreatCriterion(string dictionaryKey)
        {
            if (dictionaryKey == null)
            {
                throw new ArgumentNullException(nameof(dictionaryKey));
            }

            // Splitting at most twice on '+' keeps everything after the first '+' as the
            // requirement list.
            var criteriaList = dictionaryKey.Split(new[] { CodeValuePairDelimeter }, 2).ToList();
            var unreqCodeValue = criteriaList.First().Split(new[] { CodeValueDelimeter }, 2).ToList();

            // Enum.Parse accepts names or numbers; an unknown name throws, and a key with no ':'
            // fails on ElementAt(1).
            this.AttributeCode = (AttributeEnums.BIOSGeneratedEventCode)Enum.Parse(typeof(AttributeEnums.BIOSGeneratedEventCode), unreqCodeValue.First());
            this.UpdatedValue = unreqCodeValue.ElementAt(1);

            if (criteriaList.Count > 1)
            {
                this.RequiredAttributeStates = new List<AttributeState>();
                foreach (var reqCodeStates in criteriaList.ElementAt(1).Split(RequiredAttributeStatesDelimeter))
                {
                    var typeValue = reqCodeStates.Split(new[] { CodeValueDelimeter }, 2).ToList();
                    var attribState = new AttributeState((AttributeEnums.BIOSGeneratedEventCode)Enum.Parse(typeof(AttributeEnums.BIOSGeneratedEventCode), typeValue.First()), typeValue.ElementAt(1));
                    this.RequiredAttributeStates.Add(attribState);
                }
            }

            this.State = CriterionState.Unset;
            // The input key is stored as given rather than rebuilt, so enum formatting or casing
            // in it is kept.
            this.DictionaryKey = dictionaryKey;
        }

        /// <summary>
        /// Updates the dictionary key.
        /// </summary>
        public void UpdateDictionaryKey()
        {
            var key = new StringBuilder();
            // The enum is appended by its name, for example "Code:value", which the string
            // constructor can parse back.
            key.Append(this.AttributeCode);
            key.Append(CodeValueDelimeter);
            key.Append(this.UpdatedValue);
            if (this.RequiredAttributeStates?.Count > 0)
            {
                key.Append(CodeValuePairDelimeter);
                var requirementString = new StringBuilder();
                foreach (var reqState in this.RequiredAttributeStates)
                {
                    if (requirementString.Length > 0)
                    {
                        requirementString.Append(RequiredAttributeStatesDelimeter);
                    }
                    requirementString.Append(reqState.AttributeCode);
                    requirementString.Append(CodeValueDelimeter);
                    requirementString.Append(reqState.CurrentValue);
                }
                key.Append(requirementString);
            }

            this.DictionaryKey = key.ToString();
        }
    }
}
