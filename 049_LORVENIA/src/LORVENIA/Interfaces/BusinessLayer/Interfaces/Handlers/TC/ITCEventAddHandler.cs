/*
 * Declares adding a TCEventModel; the call returns a TCEventModel rather than nothing.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC
{
    public interface ITCEventAddHandler
    {
        TCEventModel Add(TCEventModel eventModel);
    }
}
