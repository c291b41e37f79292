/*
 * Contract to edit, delete and read a KeyRsaModel; Delete and Get take no identifier.
 */
#region

using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

#endregion

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces;

public interface IKeyRsaService {
    KeyRsaModel Edit(KeyRsaModel editModel);

    bool Delete();

    KeyRsaModel Get();
}
