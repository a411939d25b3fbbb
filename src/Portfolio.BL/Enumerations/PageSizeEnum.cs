/*
 * Three members valued 10, 15 and 20, which GetAll uses as keys.
 */
namespace Portfolio.BL.Enumerations
{
    public enum PageSizeEnum
    {
        a = 10,
        b = 15,
        c = 20
    }
}
