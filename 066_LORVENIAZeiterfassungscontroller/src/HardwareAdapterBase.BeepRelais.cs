/*
 * Supplies do-nothing defaults for beeping and relay switching that derived adapters can override;
 * the relay default reports success without acting.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;

public abstract partial class HardwareAdapterBase
{
    public virtual void EnableBeep(int count, PortAktionTypesEnum aktionType)
    {
    }

    public virtual bool EnableRelais(int count, PortAktionTypesEnum aktionType)
    {
        return true;
    }
}
