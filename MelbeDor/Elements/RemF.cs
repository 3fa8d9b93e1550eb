namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using MelbeDor.Commands;
	using PlcInterpreter;

	/// <summary>
	/// Klasse der REMF-Message (Send Error-Handling REMF-message with floating point numbers), implementiert einen Blockkontakt
	/// </summary>
    public sealed class Remf : MessageBaseFloat
    {
        /// <summary>
        /// Create a Clone.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
            {
                throw new ApplicationException("clone != null");
            }
            clone = new Remf(ParentDiagram);
            return base.CloneImpl(clone);
        }

		#region Kommandofunktion
		/// <summary>
		/// Uebersetzen in PLC-Kommando-Offset,Name ,Operatoren
		/// </summary>
		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> commands = new List<PlcCommand>();
				commands.Add(new RemfCmd(Tail.Value, fName, SV, SV2, SV3, LineNumber));
				return (commands);
			}
		}
		#endregion

        #region Konstruktor
        /// <summary>
        /// erstellen der Instanz des Mnemonic-Kommandos
        /// </summary>
        public Remf(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Message Number");
            ArgumentNames.Add("Channel Index");
            ArgumentNames.Add("Arbitrary Index");
            ArgumentNames.Add("Optional Variable");
            NeighBourEnabled = (bool[])(new bool[] { false, true, false, true }).Clone();
        }
        #endregion
    } // Remf
}
