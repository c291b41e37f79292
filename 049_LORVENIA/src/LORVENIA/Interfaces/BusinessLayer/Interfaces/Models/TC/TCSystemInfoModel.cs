/*
 * Pairs the TC type limits with the permission profile schema version string.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC
{
    public class TCSystemInfoModel
    {
        public TCTypConstraintModel TCTypConstraint { get; set; }
        public string BerechtigungprofilSchemaVersion { get; set; }
    }
}
