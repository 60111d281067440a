/*
 * Kinds of input value: int, unsigned int, double or text.
 */
namespace Plugin_DOPS_200.Forms.Components.Configuration
{
    public enum InputType
    {
        Int,
        UInt,
        Double,
        Text
    }
}
