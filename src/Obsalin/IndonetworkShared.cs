/*
 * Declares two classes with no members in Obsalin.Shared.
 */
namespace Obsalin.Shared
{
    public class IndonetworkUserImages
    {
    }

    public class IndonetworkShowroomAddress
    {
    }
}
