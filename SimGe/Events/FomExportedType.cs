/*
 * A two-valued choice of exported format, with Fdd as 0 and Fed as 1.
 */
namespace SimGe.Events
{
    public enum FomExportedType
    {
        Fdd,
        Fed
    }
}
