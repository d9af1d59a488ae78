/*
 * Declares three public values; Men is first, so it is the default (0).
 */
namespace MibeNor.Enums
{
    public enum OfferType
    {
        Men,
        Women,
        Kids
    }
}
