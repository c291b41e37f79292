using System;

namespace RENBETIX.Extensions.Authentication.Abstracts.Interfaces
{
    /// <summary>
    /// Finds the id of a tenant (Mandant) by its token; null when the token is unknown.
    /// </summary>
    public interface IMandantResolveHandler
    {
        Guid? Resolve(string mandantToken);
    }
}
