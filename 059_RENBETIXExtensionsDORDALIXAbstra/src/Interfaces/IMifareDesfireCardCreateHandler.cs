/*
 * Declares one method that builds a MifareDesfireCardModel from a csnHex string.
 */
using RENBETIX.Extensions.DORDALIX.Abstracts.Models;

namespace RENBETIX.Extensions.Dordalix.Abstracts.Interfaces
{
    public interface IMifareDesfireCardCreateHandler
    {
        MifareDesfireCardModel CreateForFormat(string csnHex);
    }
}
