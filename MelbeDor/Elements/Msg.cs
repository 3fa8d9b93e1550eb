/*
 * Ladder element that raises an operator message: its four operands are packed into one MsgCmd
 * with the tail state and line number. CheckMsg lets the user edit the text of the message whose
 * number is the element's physical name.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlnoTo;
using Microsoft.Win32;

using MelbeDor.Commands;




#endregion

namespace MelbeDor.Elements
{
    public sealed class Msg : MessageBase
    {
        #region Constructor, destructor

        protected override object CloneImpl(object clone)
        {
            if (clone != null) throw new System.ApplicationException("clone != null");

            clone = new Msg(ParentDiagram);
            return base.CloneImpl(clone);
        }
        #endregion

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> commands = new List<PlcCommand>();
                commands.Add(new MsgCmd(
                    Tail.Value,
                    fName,
                    SV, SV2, SV3,
                    LineNumber
                    ));
                return commands;
            }
        }

        public Msg(LadderDiagramCtrl par)
            : base(par)
        {
            // Unlike MoveCommand, no TypeEnable flags are set here, so the operands keep the
            // MessageBase defaults.
            NeighBourEnabled = new bool[] { false, true, false, true };

            ArgumentNames.Clear();
            ArgumentNames.Add("Message Number"); // address
            ArgumentNames.Add("Channel Index");
            ArgumentNames.Add("Arbitrary Index");
            ArgumentNames.Add("Optional Variable");
        }

        public override void CheckMsg(PlcForm pf)
        {
            try
            {
                string name = this.PhysicalName;
                // A leading '#' is dropped before parsing, so "#12" and "12" both open message 12.
                if (name[0] == '#')
                    name = name.Substring(1);
                int index = Convert.ToInt32(name);
                RaldeRex.PlcMessageWriter pvf = new RaldeRex.PlcMessageWriter(pf.plcMessageView1, index);
                pvf.TopMost = true;
                // Language texts are written only when the editor closes with OK.
                if (pvf.ShowDialog() == DialogResult.OK)
                {
                    pvf.SetAllLanguageText();
                }
            }
            catch
            {
                // Any failure, such as an empty name (name[0] throws), a non-numeric index or an
                // error in the editor, shows the message prefixed "(37)", followed by myIndex.Y,
                // the ErrCol text and myIndex.X.
                NCTlib.VELRETORMessageBox.Show(ParentDiagram.PlcProgram.ParentForm,"(37) "+PLC_Language.Err37 + myIndex.Y+ PLC_Language.ErrCol + myIndex.X);
            }
        }
    }
}
