/*
 * Declares adding a ZTEventModel; the call returns a model of the same type.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT
{
    public interface IZTEventAddHandler
    {
        ZTEventModel Add(ZTEventModel eventModel);
    }
}
