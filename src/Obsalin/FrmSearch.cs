/*
 * Declares FrmSearch, a class with no members and no base type.
 */
namespace Obsalin
{
    public class FrmSearch
    {
    }
}
