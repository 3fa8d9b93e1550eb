using System.Windows.Forms;
using MelbeDor.Commands;

namespace MelbeDor.Elements
  {
  public abstract class JmpBase : RightHandElement
    {
    /// <summary>constructor</summary>
    public JmpBase(LadderDiagramCtrl par)
      : base(par)
      {
      fName.TypeEnable.JumpNumber = true;
      } // JmpBase
    /// <summary>JMPs are not affected by anything</summary>
    public override bool InvalidateValue()
      {
      return false;
      }
    } // class JmpBase
  }
