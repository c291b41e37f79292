/*
 * Generic contract for objects whose Build method produces a finished T.
 */
namespace Torritix.Model.Phi.Types
{
    public interface IBuilder<T>
    {
        T Build();
    }
}
