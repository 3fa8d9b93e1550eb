/*
 * Declares an empty internal class in the ServiceApps namespace.
 */
namespace ServiceApps
{
    class NewAnalLine
    {
    }
}
