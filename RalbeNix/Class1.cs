/*
 * Empty class with just a parameterless constructor and no members.
 */
namespace RalbeNix
{
	public class Class1 {
		// --------------
		public Class1() {}
	}
}
