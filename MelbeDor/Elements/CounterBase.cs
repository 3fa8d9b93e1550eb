/*
 * Abstract serializable ladder element base whose constructor passes the owning ladder control to
 * Feet2Arg2 and sets fIsFlowSource.
 */
using System;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using NCTlib;

namespace MelbeDor.Elements
{
    [Serializable]
    public abstract class CounterBase : Feet2Arg2
    {
        public CounterBase(LadderDiagramCtrl par) : base(par) { fIsFlowSource = true; }
    }
}
