/*
 * Declares an empty public class with no members or behavior.
 */
namespace ADXL367
{
    public class DefaultHolder
    {
    }
}
