/*
 * Holds one entrance of a permission profile: token, name, optional DordalixId, region, and its
 * time rules, a list that starts empty.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    public class Eingang
    {
        public string Token { get; set; }
        public string GlobalName { get; set; }
        public int? DordalixId { get; set; }
        public string Region { get; set; }
        public List<EingangZeitRegel> EingangZeitRegeln { get; set; } = new List<EingangZeitRegel>();
    }
}
