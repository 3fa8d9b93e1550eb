/*
 * Relay variants whose tail is an AlwaysTail owned by each instance. DActive takes its Active
 * state from DirectActive, the command output for the diagram's channel, instead of PLC memory.
 */
namespace MelbeDor.Elements
{
    using MelbeDor.PlcInterpreter;
    using AlnoTo;
    public abstract class ObligateTailRelay : Relay
   {
      AlwaysTail fMyTail = new AlwaysTail();

      public ObligateTailRelay(LadderDiagramCtrl par)
      : base(par)
      {
      }

      public override TailBase Tail
      {
         get
         {
            return this.fMyTail;
         }
      }
   }

   /**
         Class of the "DActive" relay Allineated with what is the command DActive
   */
   public class DActive : ObligateTailRelay
   {
      public DActive(LadderDiagramCtrl par)
      : base(par)
      {
      }

      public override bool Active
      {
         get
         {
            return this.DirectActive;
         }
      }
   }
}
