/*
 * An Edge is a list of PLC commands that links a left and a right ColorPoint index inside a
 * LogicalSchema, together with the source line it came from. CreateCommandRungs stamps the edge
 * with the current rung once and then continues at its left point, so edges and points together
 * assign rungs from the outputs back toward the inputs. Simplified folds neighbouring commands
 * with Merge, and Simplify stores that result.
 */
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.PlcInterpreter
{
    public class Edge
    {
		/// <summary>
		/// True when any command in the list is a counter-type command.
		/// </summary>
		public bool IsCounter
		{
			get
			{
				foreach (PlcCommand CmdItem in CommandList)
				{
					if (CmdItem is CounterTypeCommands)
						return true;
				}
				return false;
			}
		}
		public bool IsKamu
		{
			get
			{
				// Takes IsKamu from the last command; this needs a non-empty list.
				return CommandList[CommandList.Count - 1].IsKamu;
			}
		}

        private List<PlcCommand> fCommandList;
        private int fLeftPoint;
        private int fRightPoint;
        private LogicalSchema fParentSchema;

        public LogicalSchema ParentSchema
        {
            get
            {
                return fParentSchema;
            }
            set
            {
                // ParentSchema can be set only once. A second assignment throws with the source
                // line, even when it passes the same schema.
                if (fParentSchema == null)
                    fParentSchema = value;
                else
                    throw new System.ApplicationException(PLC_Language.Err_Compile_Parentschema_set_twice + " [" + NrLine.ToString() + "]");
            }
        }
        /// <summary>
        /// -1 marks an edge that has no rung yet. ClearCommandRung resets it so another pass can
        /// run.
        /// </summary>
        private int fCommandRung = -1;

        public int CommandRung
        {
            get
            {
                return fCommandRung;
            }
        }
        public void ClearCommandRung()
        {
            fCommandRung = -1;
        }
        public virtual void CreateCommandRungs(ref int rungNumber, bool secondRound)
        {
            // The -1 check keeps the walk from visiting an edge twice.
            if (fCommandRung < 0)
            {
                fCommandRung = rungNumber;
                fParentSchema.GetPoint(LeftPoint).CreateCommandRungs(ref rungNumber, secondRound);
            }
        }

        private int fNrLine = -1;
        public int LeftPoint
        {
            get
            {
                return fLeftPoint;
            }
            set
            {
                fLeftPoint = value;
            }
        }
        public int RightPoint
        {
            get
            {
                return fRightPoint;
            }
            set
            {
                fRightPoint = value;
            }
        }
        public List<PlcCommand> CommandList
        {
            get
            {
                return fCommandList;
            }
            set
            {
                fCommandList = value;
            }
        }
        public void Simplify()
        {
            fCommandList = Simplified;
        }
        public List<PlcCommand> Simplified
        {
            get
            {
                List<PlcCommand> ReturnList = new List<PlcCommand>();
                PlcCommand p1 = null;
                PlcCommand p2;
                // p1 holds the running merged command: each next command is merged into it, and
                // when Merge returns null, p1 is emitted and the new command starts a run.
                // Example: for A, B, C, where A and B merge into AB and AB does not merge with C,
                // the result is AB, C. An empty list gives an empty result.
                foreach (PlcCommand p in fCommandList)
                {
                    if (p1 == null)
                    {
                        p1 = p;
                    }
                    else
                    {
                        p2 = p1.Merge(p);
                        if (p2 == null)
                        {
 			ReturnList.Add(p1);
                            p1 = p;
                        }
                        else
                        {
                            p1 = p2;
                        }
                    }
                }
                if (p1 != null)
                {
                    ReturnList.Add(p1);
                }
                return ReturnList;
            }
        }

        public Edge(List<PlcCommand> commandList, int leftPoint, int rightPoint, int nrLine)
        {
            fLeftPoint = leftPoint;
            fRightPoint = rightPoint;
            fCommandList = commandList;
            fNrLine = nrLine;
        }
	public int NrLine
	{
		get
		{
			return fNrLine;
		}
	}
    }
}
