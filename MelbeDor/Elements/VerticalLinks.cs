/*
 * Internal enum listing three vertical link kinds: Large, UpLink and DownLink.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements {
   internal enum VerticalLinks { Large, UpLink, DownLink }
}
