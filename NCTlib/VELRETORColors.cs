/*
 * The colours that framework windows and controls take when they are made: caption, frame,
 * text, edit, header and selection colours. They start from the system colours and may be
 * changed by the program (for example when a style is chosen).
 */
using System.Drawing;

namespace NCTlib
{
  public static class VELRETORColors
  {
    public static Color ActiveCaptionColor = SystemColors.ActiveCaption;
    public static Color ActiveCaptionTextColor = SystemColors.ActiveCaptionText;
    public static Color ActiveBorderColor = SystemColors.ActiveBorder;
    public static Color InActiveCaptionColor = SystemColors.InactiveCaption;
    public static Color InActiveCaptionTextColor = SystemColors.InactiveCaptionText;
    public static Color InActiveBorderColor = SystemColors.InactiveBorder;

    public static Color ActiveBackColor = SystemColors.ControlLight;
    public static Color ActiveTextColor = SystemColors.WindowText;
    public static Color InActiveBackColor = SystemColors.ControlLight;
    public static Color InActiveTextColor = SystemColors.GrayText;
    public static Color EditBackColor = SystemColors.Window;
    public static Color EditTextColor = SystemColors.WindowText;
    public static Color SelectedBackColor = SystemColors.Highlight;
    public static Color SelectedTextColor = SystemColors.HighlightText;
    public static Color HeaderBackColor = SystemColors.Control;
    public static Color HeaderTextColor = SystemColors.WindowText;
    public static Color HeaderBorderColor = SystemColors.ControlDark;
    public static Color ErrorColor = Color.Red;
  }
}
