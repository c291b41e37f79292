namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Workflow instance.
    /// </summary>
    public sealed class WorkflowId : GuidIdentifier<WorkflowId>
    {
        /// <summary>
        /// Constructs a new WorkflowId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public WorkflowId(string value)
            : base(value)
        { }
    }
}
