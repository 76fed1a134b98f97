/*
 * Numeric file status codes, with None as the zero default.
 */
namespace Mileren.Edr.Client
{
    public enum FileStatus
    {
        None = 0,
        Signed = 1,
        Created = 2,
        Deleted = 3
    }
}
