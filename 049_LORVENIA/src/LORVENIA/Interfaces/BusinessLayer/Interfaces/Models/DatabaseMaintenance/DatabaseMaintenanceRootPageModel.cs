/*
 * Holds a named entry's type and integer root page for database maintenance.
 */
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance
{
    public class DatabaseMaintenanceRootPageModel
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public int RootPage { get; set; }
    }
}
