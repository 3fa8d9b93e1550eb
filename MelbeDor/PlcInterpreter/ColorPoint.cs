/*
 * Graph nodes used to assign commands to rungs. A ColorPoint holds its incoming and outgoing Edge
 * lists and a rung number. CreateCommandRungs walks back through input edges, which call back into
 * their left points, and stamps each unvisited node with the current rung. A point reached again
 * from a different rung gets a TemporaryRelayArg numbered from the parent schema's counter, or
 * compilation fails. TemporaryRelayArg only pairs that PlcArg with a source line.
 */
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.PlcInterpreter
{
    /// <summary>
    /// Is a point with a certain color.
    /// </summary>
    public class ColorPoint
    {
        /// <summary>
        /// rungNumber is -1 if not initialized.
        /// </summary>
        private int fRungNumber = -1;

        public int RungNumber
        {
            get
            {
                return fRungNumber;
            }
        }
        public void ClearRungNumber()
        {
            fRungNumber = -1;
        }
        public List<Edge> Inputs;
        public List<Edge> Outputs;

        public TemporaryRelayArg TRArg = null;

        public ColorPoint()
        {
            Inputs = new List<Edge>();
            Outputs = new List<Edge>();
        }
        public ColorPoint(int iRungNumber)
        {
            Inputs = new List<Edge>();
            Outputs = new List<Edge>();
            fRungNumber = iRungNumber;
        }

        /// <summary>
        /// rungNumber is passed by reference through Edge.CreateCommandRungs, so an increment here
        /// is seen by the rest of the walk. secondRound makes every input edge be followed.
        /// </summary>
        public void CreateCommandRungs(ref int rungNumber, bool secondRound)
        {
            if (fRungNumber < 0)
            {
                fRungNumber = rungNumber;
                // A point that already holds a temporary relay keeps the current rung, and the
                // edges behind it start the next rung.
                if (TRArg != null)
                    rungNumber++;

				foreach (Edge E in Inputs)
				{
					bool OutputIsDrainer = E.CommandList[0].DrainAndRightHand(E);
					// Because && binds tighter than ||, in the first round an input edge is
					// skipped when its first command is a right-hand drainer or an output-type
					// command. In the second round every edge is followed.
					if (OutputIsDrainer == false && !(E.CommandList[0] is OutTypeCommands)
						|| secondRound
						)
					{
						E.CreateCommandRungs(ref rungNumber, secondRound);
					}
				}
            }
            else if (TRArg == null && rungNumber != fRungNumber)
            {
                if (Outputs.Count == 0 || Outputs[0] == null)
                {
                    string mess = PLC_Language.Err_Compile_Temp_relay_needed;
                    if (Inputs != null && Inputs[0] != null)
                        mess += @"(" + Inputs[0] + @")";
                    throw new System.ApplicationException(mess);
                }
                else
                {
                    if (Outputs[0].ParentSchema.TheStartPoint != this)
                    {
                        // A relay is only created while the point's rung is below 100, and never
                        // for the schema's start point.
                        if (fRungNumber < 100)
                            TRArg = new TemporaryRelayArg(new PlcArg(Outputs[0].ParentSchema.TemporaryRelayCounter++), Outputs[0].NrLine);
                        else
                            throw new System.ApplicationException(PLC_Language.Err_Compile_Temp_relay_needed + " [" + Outputs[0].NrLine.ToString() + "]");
                    }
                }
            }
        }
    }

    public class TemporaryRelayArg
    {
        private PlcArg fThePlcArg;
        public PlcArg thePlcArg
        {
            get
            {
                return fThePlcArg;
            }
        }
        private int fNrLine = -1;

        public int nrLine
        {
            get
            {
                return fNrLine;
            }
        }
        public TemporaryRelayArg(PlcArg pa, int nrl)
        {
            fThePlcArg = pa;
            fNrLine = nrl;
        }
    }
}
