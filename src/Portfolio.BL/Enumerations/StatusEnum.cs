/*
 * Three statuses numbered 0, 1 and 2 in declaration order.
 */
namespace Portfolio.BL.Enumerations
{
    public enum StatusEnum
    {
        Nieopublikowane = 0,
        Opublikowane = 1,
        Archiwalne = 2
    }
}
