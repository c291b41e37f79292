/*
 * Contract for a handler whose Get returns a PublicRsaKeyModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Berechtigung.Abstractions.Interfaces {
    public interface IZKMPublicRsaKeyGetHandler {
        PublicRsaKeyModel Get();
    }
}
