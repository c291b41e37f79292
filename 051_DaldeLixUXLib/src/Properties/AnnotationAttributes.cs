namespace DaldeLix.UXLib.Properties
{
    /// <summary>
    /// Marks a member whose return value callers should use. The attribute is internal to this
    /// assembly because the class has no public modifier.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments" )]
    [System.AttributeUsage( System.AttributeTargets.Method | System.AttributeTargets.Parameter | System.AttributeTargets.Property |
      System.AttributeTargets.ReturnValue, AllowMultiple = true )]
    sealed class MustUseReturnValueAttribute : System.Attribute
    {
        public MustUseReturnValueAttribute()
        {
        }
    }

    /// <summary>
    /// Kinds of implicit use, combined as bit flags, so each named member is a distinct power of
    /// two.
    /// </summary>
    [System.Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default combines Access, Assign and InstantiatedWithFixedConstructorSignature, which
        /// gives 1 | 2 | 4 = 7. InstantiatedNoFixedConstructorSignature (8) is left out of it.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Only entity marked with attribute considered used.</summary>
        Access = 1,
        /// <summary>  Indicates implicit assignment to a member.  </summary>
        Assign = 2,
        /// <summary> 
        /// Indicates implicit instantiation of a type with fixed constructor signature. 
        /// That means any unused constructor parameters won't be reported as such. 
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Sets which entities count as used when the attribute is applied, as bit flags.
    /// </summary>
    [System.Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself (1). WithMembers is 1 | 2 = 3.
        /// </summary>
        Default = Itself,
        Itself = 1,
        /// <summary> Members of entity marked with attribute are considered used. </summary>
        Members = 2,
        /// <summary> Inherited entities are considered used. </summary>
        WithMembers = Itself | Members
    }
}
