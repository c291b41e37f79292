/*
 * Plain mutable base model holding an identifier, a last-change timestamp, the last modifier, a
 * free-text comment and a RefIdMandant reference.
 */
using System;

namespace RENBETIX.Extensions.DomainCore.Abstracts.DomainModels
{
    public class BaseDomainModel
    {
        public Guid Id { get; set; }

        public DateTime LastChange { get; set; }

        public string LastModifier { get; set; }

        public string Comment { get; set; }

        public Guid RefIdMandant { get; set; }
    }
}
