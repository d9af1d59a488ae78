/*
 * Declares three steps valued 0 to 2, so Step1 is the default.
 */
namespace MibeNor.Enums
{
    internal enum ValidationProcedure
    {
        Step1,
        Step2,
        Step3
    }
}
