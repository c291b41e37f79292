/*
 * Holds one entrance group of a permission profile. RefEingangTokens, which starts empty, lists
 * the Eingang tokens the group refers to.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public class EingangGruppe
    {
        public string Token { get; set; }
        public string GlobalName { get; set; }
        public int? DordalixId { get; set; }
        public string Region { get; set; }
        public List<string> RefEingangTokens { get; set; } = new List<string>();
    }
}
