/*
 * Two-member enum valued 0 and 1, so Enumeration.GetAll can list it.
 */
namespace Portfolio.BL.Enumerations
{
    public enum ActiveEnum
    {
        Ukryte = 0,
        Widoczne = 1
    }
}
