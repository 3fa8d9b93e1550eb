/*
 * Kinds of windows. The host opens a window of the asked kind when a form raises
 * EventNewWindowFire, and a form's kind decides how the host places it.
 */
namespace NCTlib
{
  public enum FormClassEnum
  {
    None = 0,
    modal,
    program,
    editor,
    Editor = editor,
    COMonitor,
    ConfigFormClass,
    ConfigTools,
    NewSymIO,
  }
}
