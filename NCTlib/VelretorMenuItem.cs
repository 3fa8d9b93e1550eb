/*
 * A soft-key menu entry. Type tells how the soft-key bar treats it: a command key, a folder
 * that opens its sub-items, a switch that toggles Checked, or a radio key that checks itself and
 * unchecks the radio keys beside it. When the key is pressed, the bar calls PerformCommand:
 * the check state changes first, then Click and Command are raised, so a Command handler reads
 * the new Checked value. EscapePressed is raised when Escape leaves the item's sub-menu.
 * The enum holds every spelling of the modes used by the screens; spellings of one mode share
 * its value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VelretorMenuItem : MenuItem
  {
    public enum tItemMode
    {
      /// <summary>A key that runs its command.</summary>
      Button = 0,
      BUTTON = Button,
      button = Button,
      Command = Button,
      Normal = Button,
      Operate = Button,
      Enabled = Button,
      /// <summary>A key that opens its sub-items.</summary>
      Folder = 1,
      pop = Folder,
      Popup = Folder,
      MenuPopup = Folder,
      ItemSubMenu = Folder,
      /// <summary>A key that toggles Checked.</summary>
      Switch = 2,
      check = Switch,
      CheckBox = Switch,
      Checkbox = Switch,
      Toggle = Switch,
      /// <summary>A key that checks itself and unchecks the radio keys beside it.</summary>
      Radio = 3,
      radio = Radio,
      RadioBox = Radio,
      ItemRadioBtn = Radio,
      /// <summary>A key with no mode of its own: like Button, it runs its command.</summary>
      None = 4,
    }

    public delegate void tCommand();

    public VelretorMenuItem()
    {
    }

    public VelretorMenuItem(string text)
      : base(text)
    {
    }

    private tItemMode fType = tItemMode.Button;
    public tItemMode Type
    {
      get { return fType; }
      set
      {
        fType = value;
        RadioCheck = value == tItemMode.Radio;
      }
    }

    /// <summary>Raised when the key is pressed (after Click).</summary>
    public event tCommand Command;

    /// <summary>Raised when Escape leaves this item's sub-menu.</summary>
    public event tCommand EscapePressed;

    /// <summary>A number the owner gives the item (for example its channel).</summary>
    public int ItemIndex;

    /// <summary>Picture drawn on the key.</summary>
    public Image MenuImage;

    /// <summary>True when pressing the key opens sub-items.</summary>
    public bool IsFolder
    {
      get { return fType == tItemMode.Folder || MenuItems.Count > 0; }
    }

    /// <summary>Runs the key: toggles or checks it as its type says, then Click and Command.</summary>
    public void PerformCommand()
    {
      if (!Enabled) return;
      if (fType == tItemMode.Switch)
      {
        Checked = !Checked;
      }
      else if (fType == tItemMode.Radio)
      {
        Menu parent = Parent;
        if (parent != null)
        {
          foreach (MenuItem m in parent.MenuItems)
          {
            VelretorMenuItem v = m as VelretorMenuItem;
            if (v != null && v != this && v.Type == tItemMode.Radio) v.Checked = false;
          }
        }
        Checked = true;
      }
      PerformClick();
      tCommand c = Command;
      if (c != null) c();
    }

    /// <summary>Raises EscapePressed.</summary>
    public void PerformEscape()
    {
      tCommand c = EscapePressed;
      if (c != null) c();
    }
  }
}
