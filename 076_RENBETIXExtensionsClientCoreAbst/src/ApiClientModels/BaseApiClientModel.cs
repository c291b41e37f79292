using System;

namespace RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels
{
    /// <summary>
    /// Basisklasse für die Modelle der Client-Bibliotheken (gleiche Felder wie <see cref="v2.BaseApiClientModel"/>)
    /// </summary>
    public class BaseApiClientModel
    {
        public Guid Id { get; set; }

        public DateTimeOffset LastChange { get; set; }

        public string LastModifier { get; set; }

        public string Comment { get; set; }

        public Guid RefIdMandant { get; set; }
    }
}
