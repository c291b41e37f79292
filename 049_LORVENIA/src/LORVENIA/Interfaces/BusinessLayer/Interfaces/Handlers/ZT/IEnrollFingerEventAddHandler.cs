/*
 * Declares adding an EnrollFingerEventModel; the call returns a model of the same type.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT
{
    public interface IEnrollFingerEventAddHandler
    {
        EnrollFingerEventModel Add(EnrollFingerEventModel eventModel);
    }
}
