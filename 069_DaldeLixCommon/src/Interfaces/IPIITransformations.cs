/*
 * Applies a chosen PIITransformationType to a string and returns a string.
 */
namespace DaldeLix.Common.Interfaces
{
    public interface IPIITransformations
    {
        string ApplyTransformation(PIITransformationType transformation, string data);
    }
}
