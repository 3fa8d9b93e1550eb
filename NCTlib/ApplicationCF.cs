/*
 * Application-wide settings of the touch screens: the numbers of the cursors that the PLC
 * editor's tool icons show while an element is being placed (index into its cursor list).
 */
namespace NCTlib
{
  public static class ApplicationCF
  {
    public enum TouchCursors
    {
      /// <summary>Cursor of a custom box element.</summary>
      Custom = 11,
    }
  }
}
