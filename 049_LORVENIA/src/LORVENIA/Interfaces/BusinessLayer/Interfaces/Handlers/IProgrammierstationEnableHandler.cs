/*
 * Declares an Enable call that takes a zkmTuercontrollerToken string and returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IProgrammierstationEnableHandler
    {
        void Enable(string zkmTuercontrollerToken);
    }
}
