/*
 * Internal class whose only member is an empty parameterless constructor.
 */
namespace RalbeNix
{
    internal class Language
    {
        public Language()
        {
        }
    }
}
