/*
 * Holds a single shared string constant naming a group.
 */
namespace RENBETIX.Extensions.IDM.Abstracts
{
    public class IDMConstants
    {
        public const string AllePersonenGroupName = "[Alle Personen]";
    }
}
