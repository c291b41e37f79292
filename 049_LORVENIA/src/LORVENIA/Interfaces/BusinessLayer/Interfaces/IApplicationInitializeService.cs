/*
 * Declares a single parameterless Initialize call that returns nothing.
 */
namespace LORVENIA.Interfaces.Businesslayer.Interfaces
{
    public interface IApplicationInitializeService
    {
        void Initialize();
    }
}
