/*
 * Marks a class or struct as a policy. It reuses PolicyPropertyAttribute's identifier checks, then
 * replaces that class's defaults with its own: Basic filter, Device enforcement, Common|Specific
 * scope and weight 0.
 */
namespace DaldeLix.Common.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = true)]
    public class PolicyAttribute : PolicyPropertyAttribute
    {
        private ManagementMode _EnforcementMode;
        private ManagementScope _Scope;

        public PolicyAttribute(string policyUuid) : base(policyUuid)
        {
            // Runs after the base constructor has applied its own Defaults (Advanced filter), so
            // the Basic filter set here is the one that remains.
            Defaults();
        }

        private void Defaults()
        {
            this.Filter = ViewFilter.Basic;
            _EnforcementMode = ManagementMode.Device;
            _Scope = ManagementScope.Common | ManagementScope.Specific;
            this.Weight = 0.0;
        }

        public ManagementMode Enforcement
        {
            get { return _EnforcementMode; }
            set 
            {
                // Rejects values that are not declared ManagementMode members with
                // InvalidEnumArgumentException and keeps the previous mode.
                if (Enum.IsDefined(typeof(ManagementMode), value))
                {
                    _EnforcementMode = value;
                }
                else
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException();
                }
            }
        }

        public ManagementScope Scope
        {
            get { return _Scope; }
            set
            {
                // A new scope is accepted only if all its flags are already in the current scope,
                // so scope can only narrow. Starting from Common|Specific, setting Common
                // succeeds; setting Specific afterwards throws.
                if (this.Scope.HasFlag(value))
                {
                    _Scope = value;
                }
                else
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException();
                }
            }
        }
    }
}
