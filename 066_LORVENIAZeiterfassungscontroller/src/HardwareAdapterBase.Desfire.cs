/*
 * Gives a default DESFire card write that reports success without writing anything, for derived
 * adapters to override.
 */
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using LORVENIA.Base.Service.Helpers;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;

public abstract partial class HardwareAdapterBase
{
    public virtual bool WriteCardDataDesfire(MifareDesfireCardDataModel mifareDesfireCardDataModel)
    {
        return true;
    }
}
