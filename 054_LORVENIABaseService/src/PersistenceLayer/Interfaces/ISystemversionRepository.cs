/*
 * Exposes a single read of the system version as a SystemversionEntry.
 */
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  public interface ISystemversionRepository
  {
    SystemversionEntry GetSystemversion();
  }
}
