/*
 * Compiles a ladder graph of numbered points joined by edges, where each edge carries a command
 * list, into a flat mnemonic list. CreateIndex builds the points array with each point's Inputs
 * and Outputs and must run before any method reads points; the list constructor calls it, but the
 * empty constructor does not. TransformAndElliminate splits temporary relays into OUT and LD
 * edges, adds drain edges, numbers the rungs and builds one schema per rung. Each rung's
 * Eliminate then merges serial pairs with AND LD and parallel pairs with OR LD until one
 * condition edge and one right-hand edge remain, and joins their commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeDor.Commands;

namespace MelbeDor.PlcInterpreter
{
	public class LogicalSchema
	{
		#region Data
		public List<Edge> Edges = new List<Edge>();
		private ColorPoint[] points;
		public int TemporaryRelayCounter;

        #endregion

        #region Constructors
        public LogicalSchema()
		{ 
		}

        /// <summary>
        /// The start point must have number 1; TransformAndElliminate rejects a graph whose first
        /// input-free point has any other number.
        /// </summary>
        public ColorPoint TheStartPoint
        {
            get { return points[1]; }
        }

		public LogicalSchema(List<Edge> e)
		{
			this.Edges = e;
			this.CreateIndex();
		}
		#endregion

		public ColorPoint GetPoint(int tintNumber)
		{
			return points[tintNumber];
		}

		public void AddTemporaryRelay(int tintColor, TemporaryRelayArg arg)
		{
			points[tintColor].TRArg = arg;
		}

		#region Index

		/// <summary>
		/// The array is sized by the highest point number, so unused numbers stay null; for
		/// example, edges 1→2 and 2→3 give length 4 with points[0] null.
		/// </summary>
		public void CreateIndex()
		{
			int maxIndex = 0;
			foreach (Edge e in Edges)
			{
				if (maxIndex < e.LeftPoint)
					maxIndex = e.LeftPoint;
				if (maxIndex < e.RightPoint)
					maxIndex = e.RightPoint;
			}
            points = new ColorPoint[maxIndex + 1];
			foreach (Edge e in Edges)
			{
				if (points[e.LeftPoint] == null)
					points[e.LeftPoint] = new ColorPoint();
				if (points[e.RightPoint] == null)
					points[e.RightPoint] = new ColorPoint();
				points[e.LeftPoint].Outputs.Add(e);
				points[e.RightPoint].Inputs.Add(e);
			}
		}
		/// <summary>
		/// Grows the array by one slot, which stays null until the caller fills it; callers then
		/// use points.Length - 1 as the new point number.
		/// </summary>
		private void IncPoints()
		{
			ColorPoint[] newPoints = new ColorPoint[points.Length + 1];
			Array.Copy(points, newPoints, points.Length);
			points = newPoints;
		}

		private int CreateCommandRungs(bool secondRound)
		{ 
			int rungCount = 0;
			bool b;
			foreach (Edge e in Edges)
			{

				// At this stage every edge must hold exactly one command; otherwise compilation
				// stops and reports that edge's line number.
				if (e.CommandList.Count != 1)
					throw new ApplicationException("Count of commandlist is not 1 (" + e.NrLine.ToString()+")");

                b = e.CommandList[0].DrainAndRightHand(e);

                // The first round numbers edges that report DrainAndRightHand, plus counter-type
                // commands. The second round numbers only DrainAndRightHand edges that are not
                // Kamu. Each numbered edge uses up one rung number.
                if ((secondRound && b && !e.CommandList[0].IsKamu) ||
                    (!secondRound && (b || e.CommandList[0] is CounterTypeCommands)))
                {
                    e.CreateCommandRungs(ref rungCount, secondRound);
                    rungCount++;
                }

            }
			return rungCount;
		}

		#endregion

		#region Transformation

		private void DFS_TR(
			List<ColorPoint>    TRpoints,
			List<ColorPoint>	pointsExplored,
			ColorPoint			p
			)
		{
            /**
             * Depth First Search collecting the points that carry a temporary relay.
             * 'TRpoints'        the container we would like to fill
             * 'pointsExplored'  the points already traversed
             * 'p'               the currently analysed point
             * 
             * Query: TRpoints empty, pointsExplored empty, p = start point
             */
			if (pointsExplored.Contains(p))
				return;
			pointsExplored.Add(p);
			// Every point follows all of its outputs; a point with a temporary relay is also
			// collected.
			if (p.Outputs.Count > 0)
            {
                if (p.TRArg != null)
                {
                    TRpoints.Add(p);
                    DFS_TR(TRpoints, pointsExplored, points[p.Outputs[0].RightPoint]);
                     
                    if (p.Outputs.Count > 1)
                    {
                        for (int i = 1; i < p.Outputs.Count; i++)
                        {
                            DFS_TR(TRpoints, pointsExplored, points[p.Outputs[i].RightPoint]);
                        }
                    }
                }
                else
                {
                    foreach (Edge e in p.Outputs)
                        DFS_TR(TRpoints, pointsExplored, points[e.RightPoint]);
                }
			}
		}

        /// <summary>
        /// Merge Ldcmd, OrLd, AndLd, (Not), Drain, (Not)
        /// </summary>
        /// <returns></returns>
		public List<PlcCommand> TransformAndElliminate()
		{
			TemporaryRelayCounter = 0;
			// The first
			// Create PlcCommand containers
			CreateCommandRungs(false);
			// Find the startpoint of the diagram
			ColorPoint start = null;
			// The start is the first non-null point, in index order, that has no inputs.
			foreach (ColorPoint p in points)
			{
				if (p == null)
					continue;
				if (p.Inputs.Count != 0)
					continue;
				start = p;
				break;
			}
			if (start == null)
				throw new ApplicationException(PLC_Language.Err_Compile_Startpoint_not_found);
			int begPoint = Array.IndexOf(points, start);
			if (start != TheStartPoint)
				throw new ApplicationException(PLC_Language.Err_Compile_Invalid_StartPoint);
			List<ColorPoint> TRpoints = new List<ColorPoint>();
			List<ColorPoint> pointsExplored = new List<ColorPoint>();
			DFS_TR(TRpoints, pointsExplored, start);
			
			// pX counts the OUT edges placed at the front of Edges, so they keep the order of
			// their relay points.
			int pX = 0;
			foreach (ColorPoint p in TRpoints)
			{
				if (p == null || p.TRArg == null)
					continue;
				// Push all outputs on a new edge
				int prevCmdRung = -1;
                int newPoint = begPoint;

				// Outputs that come in a row with the same CommandRung share one new LD edge and
				// point. For example, outputs in rungs 3, 3 and 5 create two LD edges, the first
				// serving both rung-3 outputs.
				foreach (Edge e in p.Outputs)
				{
					if (e.CommandRung != prevCmdRung)
					{
						prevCmdRung = e.CommandRung;
						List<PlcCommand> someCommands = new List<PlcCommand>();
						someCommands.Add(new LdCmd(p.TRArg.thePlcArg,p.TRArg.nrLine));
						// The right point is points.Length before IncPoints, which is the new slot
						// after it; for example, length 10 gives an edge to point 10 and an array
						// of length 11.
						Edge newEdge = new Edge(someCommands, begPoint, points.Length, p.TRArg.nrLine);
						newEdge.ParentSchema = this;
						Edges.Add(newEdge);
						IncPoints();
						newPoint = points.Length - 1;
						points[newPoint] = new ColorPoint();
						points[newPoint].Inputs.Add(newEdge);
					}
					e.LeftPoint = newPoint;
					points[newPoint].Outputs.Add(e);
				}
				// The relay point keeps only one OUT edge, which leads to a fresh end point.
				// Clearing TRArg marks the relay as handled.
				p.Outputs.Clear();
				List<PlcCommand> commands = new List<PlcCommand>();
				commands.Add(new OutCmd(p.TRArg.thePlcArg, p.TRArg.nrLine));
				IncPoints();
				Edge newTREdge = new Edge(commands, Array.IndexOf(points, p), points.Length - 1, p.TRArg.nrLine);
				points[points.Length - 1] = new ColorPoint();
				points[points.Length - 1].Inputs.Add(newTREdge);
				newTREdge.ParentSchema = this;
				Edges.Insert(pX++,newTREdge);
				p.Outputs.Add(newTREdge);
				p.TRArg = null;
			}
			// The second

			foreach (ColorPoint p in points)
			{
				if (p == null)
					continue;
				// Rung numbers are cleared and assigned again after the drain edges are added,
				// because the graph has changed.
				p.ClearRungNumber();
			}
	
			this.InsertDrain_AfterCounterTypeCommands();

			foreach(Edge e in Edges)
			{
				if(e!= null)
				    e.ClearCommandRung();
			}
			
			int rungCount = this.CreateCommandRungs(true);

			LogicalSchema[] clones = new LogicalSchema[rungCount];
			for (int n = 0; n < rungCount; n++)
			{
				List<Edge> es = new List<Edge>();
				foreach (Edge e in Edges)
				{
					if (e == null || e.CommandRung != n)
						continue;
					// Each rung gets new Edge objects that keep their global point numbers, so the
					// rung's own index may have null gaps, which the later loops skip.
					es.Add(new Edge(e.CommandList, e.LeftPoint, e.RightPoint,e.NrLine));
				}
				clones[n] = new LogicalSchema(es);
				foreach (Edge e in clones[n].Edges)
				{
					if (e != null)
						e.ParentSchema = clones[n];
				}
			}
			List<PlcCommand> res = new List<PlcCommand>();

			foreach (LogicalSchema s in clones)
			{
						// Drains after tailless InsertDrainIfNoTailCmd edges are added per rung,
						// inside each clone's own graph.
						s.InsertDrain_AfterInsertDrainIfNoTailCmd();
			}
			
			foreach (LogicalSchema s in clones)
			{
				// Instruction lists are appended in rung order.
				res.AddRange(s.Eliminate());
			}
			return res;
		}

		#region Insert Drain
		public void InsertDrain_AfterInsertDrainIfNoTailCmd()
		{
			// The count is taken first, so drain edges appended during the loop are not visited.
			int edgeCount = Edges.Count;
			for (int i = 0; i < edgeCount; i++)
			{
				Edge e = Edges[i];
				if (!(e.CommandList[0] is InsertDrainIfNoTailCmd && !e.CommandList[0].Tail))
					continue;
				PerformInsertDrain(e);
			}
	
		}
		public void InsertDrain_AfterCounterTypeCommands()
		{
			int edgeCount = Edges.Count;
			for (int i = 0; i < edgeCount; i++)
			{
				Edge e = Edges[i];
				if(!(e.CommandList[0] is CounterTypeCommands && !e.CommandList[0].Tail))
					continue;
				PerformInsertDrain(e);
			}
	
		}
		private void PerformInsertDrain(Edge e)
		{
			// Adds a drain edge from e's right point to a new point with no outputs, and registers
			// it on both of its points.
			ColorPoint tmpP = new ColorPoint();
			IncPoints();
			int tmpN = points.Length - 1;
			points[tmpN] = tmpP;

			Edge newEdge = new Edge(new List<PlcCommand>(), e.RightPoint, tmpN, e.NrLine);
			newEdge.ParentSchema = this;
			newEdge.CommandList.Add(new DrainCmd(new PlcArg(), e.NrLine));
			Edges.Add(newEdge);
			points[newEdge.LeftPoint].Outputs.Add(newEdge);
			points[newEdge.RightPoint].Inputs.Add(newEdge);
        }
		#endregion

        /// <summary>
        /// 1
        /// LD<br/>AND<br/>OR.<br/>
        /// etc
        /// </summary>
        /// <returns></returns>
		public List<PlcCommand> Eliminate()
		{
			if (Edges.Count == 0)
				return new List<PlcCommand>();
			if (Edges.Count == 1)
			{
				// A single-edge rung starting with JME, END, SBN or SEC is returned as it is,
				// without reduction.
				if (Edges[0].CommandList[0].MnemonicCommandName == "JME")
					return Edges[0].CommandList;
				if (Edges[0].CommandList[0].MnemonicCommandName == "END")
					return Edges[0].CommandList;
				if (Edges[0].CommandList[0].MnemonicCommandName == "SBN")
					return Edges[0].CommandList;
				if (Edges[0].CommandList[0].MnemonicCommandName == "SEC")
					return Edges[0].CommandList;
			}

			/// We do mask transformations 
			/// (Merge Ldcmd, OrLd, AndLd, (Not), Drain, (Not))
			bool retry = true;
			bool counterEllimination;

			// After each join the scan starts again from the first edge, because Edges has
			// changed. The outer loop then tries counter and Kamu joins and repeats while any of
			// them succeed.
			while (retry && Edges.Count > 1)
			{
				while (retry && Edges.Count > 1)
				{
					retry = false;
					for (int i = 0; i < Edges.Count; i++)
					{
						Edge e = Edges[i];

						e.Simplify();
						if (SerialEllimination(e))
						{
							retry = true;
							break;
						}
						if (ParallelEllimination(e))
						{
							retry = true;
							break;
						}
					}
				}
				//Retry with Counter
				for (int i = 0; i < Edges.Count; i++)
				{
					Edge e = Edges[i];
					counterEllimination = CounterAndKamuEllimination(e);
					if (counterEllimination)
						retry = true;
				}
			}
			// A reduced rung must have exactly two edges: a condition edge and an edge whose first
			// command is right-hand.
			if (Edges.Count != 2)
				throw new ApplicationException(PLC_Language.Err_Compile_elliminated_graph_large);
			Edge edge0 = null;
			Edge edge1 = null;
			if (Edges[0].CommandList[0].IsRightHandCommand)
			{
				edge0 = Edges[0];
				edge1 = Edges[1];
			}
			else if (Edges[1].CommandList[0].IsRightHandCommand)
			{
				edge0 = Edges[1];
				edge1 = Edges[0];
			}
			else
				throw new ApplicationException(PLC_Language.Err_Compile_no_righthand_command);
			// The right-hand edge must start where the condition edge ends; its commands are then
			// added after the condition commands.
			if (edge0.LeftPoint != edge1.RightPoint)
				throw new ApplicationException(PLC_Language.Err_Compile_invalid_righthand_element);
			/// Add the output with the a list of economized PlcCommandItems (out of reductive steps)
			edge1.CommandList.AddRange(edge0.CommandList);
			/// Point connections remove (?)
			points[edge1.RightPoint].Outputs.Remove(edge0);
			points[edge0.RightPoint].Inputs.Remove(edge0);
			Edges.Remove(edge0);
			return Simplify();
		}
		private string newArg_FindPhysicalName(string inp)
		{
			return inp;
		}
		/// <summary>
		/// Flattens the simplified command lists of the remaining edges.
		/// </summary>
		private List<PlcCommand> Simplify()
		{
			List<PlcCommand> res = new List<PlcCommand>();
			foreach (Edge e in Edges)
			{
				if (e == null)
					continue;
				res.AddRange(e.Simplified);
			}
			return res;
		}
        /// <summary>
        /// Edges that begin with a counter, a non-right-hand MOV type or AndType, or that are Kamu,
        /// are skipped by SerialEllimination and are joined here instead.
        /// </summary>
        private bool CounterAndKamuEllimination(Edge e1)
        {
			bool wasAction = false;
            if (e1.CommandList[0] is CounterTypeCommands ||
                e1.CommandList[0] is MovTypeButNotRightHandCmd ||
                e1.IsKamu ||
                e1.CommandList[0] is AndType
                )
            {
                ColorPoint p1 = this.points[e1.LeftPoint];
                // When the left point has exactly one input and one output, the single input edge
                // is joined in front without adding AND LD.
                if (p1.Outputs.Count == 1 && p1.Inputs.Count == 1)
				{
                    ExecuteSerialJoin(e1, p1.Inputs[0], false);
					wasAction = true;
				}
           }
			// An edge ending in RightFeetCmd is merged with every edge that shares both of its end
			// points, without adding OR LD; the loop runs backwards over the collected list.
			if (e1.CommandList[e1.CommandList.Count-1] is RightFeetCmd)
			{
				List<Edge> parallelCommands = new List<Edge>();
				FindPartners(e1, parallelCommands);
				for (int i = parallelCommands.Count - 1; i >= 0; i--)
				{
					Edge e0 = parallelCommands[i];
					if (e1 == e0)
						continue;
					ExecuteParallelJoin(e1, e0, false);
					wasAction = true;
				}
			}
            return wasAction;
        }
        /// <summary>
        /// Repeatedly absorbs the single predecessor while the left point has one input and one
        /// output. It stops when the predecessor starts with a right-hand, counter, MOV-type or
        /// AndType command.
        /// </summary>
        private bool SerialEllimination(Edge e1)
        {
			bool work = false;
			bool wasAction = false;
            if (e1.CommandList[0].IsRightHandCommand ||
                e1.CommandList[0] is CounterTypeCommands ||
                e1.CommandList[0] is MovTypeButNotRightHandCmd ||
                e1.CommandList[0] is AndType
                )
                return wasAction;
            // For example, edges a (1→2) and e1 (2→3): point 2 has one input and one output, so e1
            // becomes a's commands, then e1's commands, then AND LD, and it now spans 1→3.
            do
            {
                work = false;
                ColorPoint p0 = this.points[e1.RightPoint];
                ColorPoint p1 = this.points[e1.LeftPoint];
                if (p1.Outputs.Count == 1 && p1.Inputs.Count == 1)
                {
                    Edge e0 = p1.Inputs[0];
                    if (e0.CommandList[0].IsRightHandCommand||
                        e0.CommandList[0] is CounterTypeCommands ||
                        e0.CommandList[0] is MovTypeButNotRightHandCmd ||
                        e0.CommandList[0] is AndType
                        )
                        return wasAction;
                    ExecuteSerialJoin(e1, e0, true);
                    wasAction = true;
                    work = true;
                }
            } while (work);
            return wasAction;
        }

        /// <summary>
        /// The right edge takes over the left edge's start point and its extended command list,
        /// which is now shared by both; the left edge is unlinked from both points and removed.
        /// </summary>
        private void ExecuteSerialJoin(Edge rightEdge, Edge leftEdge, bool andLd)
        {
            this.points[leftEdge.LeftPoint].Outputs.Add(rightEdge);
            this.points[leftEdge.LeftPoint].Outputs.Remove(leftEdge);
            this.points[leftEdge.RightPoint].Inputs.Remove(leftEdge);
            this.points[rightEdge.LeftPoint].Outputs.Remove(rightEdge);
            leftEdge.CommandList.AddRange(rightEdge.CommandList);
            rightEdge.CommandList = leftEdge.CommandList;
            if (andLd)
                rightEdge.CommandList.Add(new AndLdCmd(rightEdge.NrLine));
            rightEdge.LeftPoint = leftEdge.LeftPoint;
            this.Edges.Remove(leftEdge);
        }

        /// <summary>
        /// Partners are collected into a separate list first, so removing edges from Outputs does
        /// not disturb the loop. Kamu edges are never joined here.
        /// </summary>
        private bool ParallelEllimination(Edge e1)
        {
			bool wasAction = false;
            List<Edge> partners = new List<Edge>();
            FindPartners(e1, partners);
            foreach (Edge e0 in partners)
            {
                if (e1 == e0)
                    continue;
                if (e1.IsKamu || e0.IsKamu)
                    continue;
                ExecuteParallelJoin(e1, e0, true);
                wasAction = true;
            }
            return wasAction;
        }
        /// <summary>
        /// Partners are the other edges with the same left point and the same right point.
        /// </summary>
        private void FindPartners(Edge e1, List<Edge> partners)
        {
            foreach (Edge e0 in this.points[e1.LeftPoint].Outputs)
            {
                if (e0 == e1)
                    continue;
                if (e1.LeftPoint != e0.LeftPoint)
                    continue;
                if (e1.RightPoint != e0.RightPoint)
                    continue;
                partners.Add(e0);
            }
        }
        /// <summary>
        /// Compilation stops if a TmrCmd or TmdCmd would be placed inside a parallel join.
        /// </summary>
        private void CheckTimerInParallel(Edge e)
        {
            foreach (var item in e.CommandList)
            {
                if(item is TmrCmd||item is TmdCmd)
                    throw new ApplicationException(PLC_Language.Err_Timer_In_Parallel);
            }
        }
        /// <summary>
        /// The upper edge's commands come first, then the lower edge's commands, then OR LD; the
        /// lower edge survives and the upper edge is removed.
        /// </summary>
        private void ExecuteParallelJoin(Edge downEdge, Edge upEdge, bool orLd)
        {
            CheckTimerInParallel(downEdge);
            CheckTimerInParallel(upEdge);
            upEdge.CommandList.AddRange(downEdge.CommandList);
            downEdge.CommandList = upEdge.CommandList;
            if (orLd)
                downEdge.CommandList.Add(new OrLdCmd(downEdge.NrLine));
            this.points[upEdge.LeftPoint].Outputs.Remove(upEdge);
            this.points[upEdge.RightPoint].Inputs.Remove(upEdge);
            this.Edges.Remove(upEdge);
        }
        #endregion


    }
}
