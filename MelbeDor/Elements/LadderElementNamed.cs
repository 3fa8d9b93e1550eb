namespace MelbeDor.Elements
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.IO;
   using System.Windows.Forms;

   using NCTlib;

   using MelbeDor.Commands;
   using MelbeDor.PlcInterpreter;
   using MelbeDor.Undo;


   /** Questa classe permette una visualizzazione dei segni contenente l'indirizzo interno e lo stato delle variabili sotto l'elemento
    * Ad  esempio il tempo di un timer attivo, il valore di una variabile intera ovvero lo stato di una variabile booleans
    */
   public abstract class LadderElementNamed : LadderElement
   {
      private System.Drawing.SolidBrush fPreviousBrush;

      /** Classe dell'argomento del segno di comando. Evidenzia anche il nome fisico della memoria usata */
      public PlcArg fName = new PlcArg();

      protected bool DirectActive
      {
         get
         {
            int result = 0;
            if (!CommandNumberOK())
            {
               return false;
            }
            try
            {
               result = AlnoTo.Direct.PLC.PLCStates.GetCmdOut(Convert.ToInt32(ParentDiagram.Channel), CommandNumber);
            }
            catch
            {
               return false;
            }
            return result != 0;
         }
      }

      public virtual bool Active
      {
         get
         {
            int BinCAO = fName.BinaryCodedAddressPlusOffset;
            if (BinCAO < 0)
            {
               return false;
            }

            if (fName.IsType(PlcArg.PlcArgTypeEnum.Register))
            {
               return AlnoTo.PLC.PLCStates.PlcMemory[BinCAO] != 0;
            }
            else if (fName.IsType(PlcArg.PlcArgTypeEnum.FromRegister))
            {
               int inc = 1 << AlnoTo.PLC.PLCStates.PlcMemory[fName.Mask];
               int test = AlnoTo.PLC.PLCStates.PlcMemory[BinCAO] & inc;
               return test != 0;
            }
            return (AlnoTo.PLC.PLCStates.PlcMemory[BinCAO] & fName.Mask) != 0;
         }
      }

      public override System.Drawing.SolidBrush TextBrush
      {
         get
         {
            if (fName.TypeEnable.JumpNumber)
            {
               return BlackBrush;
            }

            if (Active)
            {
               return RedBrush;
            }
            return BlackBrush;
         }
      }

      public override System.Drawing.SolidBrush PreviousTextBrush
      {
         get
         {
            return this.fPreviousBrush;
         }

         set
         {
            this.fPreviousBrush = value;
         }
      }

      protected override object CloneImpl(object clone)
      {
         if (clone == null)
         {
            throw new System.ApplicationException("clone == null");
         }

         base.CloneImpl(clone);
         ((LadderElementNamed)clone).fName = fName.Clone(this.ParentDiagram.GetIoPorts);

         return clone;
      }

      public override bool Compare(LadderElement le)
      {
         return base.Compare(le) && this.fName == ((LadderElementNamed)le).NakedName;
      }

      /// <summary>
      ///          Call all other specialisation of FindRef. And indicate that i'm present in the diagram also with my arguments
      ///          Chiama tutte le altre specializzazioni di FindRef. E indica che io sono presente nel diagram anche al mio argomento
      /// </summary>
      protected override void FindRef()
      {
         this.ParentDiagram.FindRef(this.fName.Arg);
         base.FindRef();
      }

      public string GotoName
      {
         get
         {
            return this.fName.PhysicalName;
         }
      }
      /// <summary>
      ///          Checks whether the new address is acceptable
      /// </summary>
      /// <param name="s"></param>
      /// <returns></returns>
      public override bool IsThisElemNameGood(string s)
      {
         return this.fName.IsNewAddressOk(s);
      }
      /// <summary>
      ///          Ladder attribute that calls arguments Bubble Text
      ///          Attributo Ladder che richiama i testi bubble degli argomenti
      /// </summary>
      public override PlcArg.BubbleTextStruct[] BubbleText
      {
         get
         {
            return this.fName.BubbleText;
         }
      }

      /// <summary>
      ///          Gets the name and any offset of the reference PLC of a diagram object
      ///          Prende il nome e l'eventuale offset dell'indirizzo di PLC di un elemento di un diagramma
      /// </summary>
      public override PlcArg NameArg
      {
         get
         {
            return this.fName;
         }
      }

      public override string ElemName
      {
         get
         {
            return this.fName.SymbolicName;
         }

         set
         {

            if (this.fName.SetAddress(ref value))
            {
               this.ElemNameStack.Push(value);
               return;
            }
            // If it actually exists in the symbol table => Returns the physical name, and reassigns it to the scheme instance
            // If value!= value returns the symbol exists, exit, in fact it not stores the new value
            // Se esiste effettivamente nella tabella dei simboli => Ridà il nome fisico, e le riassegna allo schema instance)
            // value != value significa che il simbolo c'è, esco, infatti non memorizzo il nuovo valore

            if (value != this.ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName(value))
            {
               this.ErrorSetElemName();
               return;
            }
            // If you do not pass the test above, proceed
            // ... An address

            VELRETORPopUpForm nf = new VELRETORPopUpForm((VELRETORFormBase)this.ParentDiagram.PlcProgram.ParentForm);
            nf.Font = this.ParentDiagram.PlcProgram.ParentForm.Font;
            nf.TextValue = value;
            nf.Caption = PLC_Language.create_symbool;
            nf.TextTitle = PLC_Language.new_symbol + "?";
            nf.TopMost = true;
            if (nf.ShowDialog() == DialogResult.OK)
            {
               ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).AddSymbolicNameBut_SubCommand(value, true);
            }
            else
            {
               this.ErrorSetElemName();
            }
         }
      }

      private void ErrorSetElemName()
      {
         PlcForm pf = (PlcForm)this.ParentDiagram.PlcProgram.ParentForm;
         VELRETORMessageBox.Show(pf, @"(34) "+PLC_Language.Err34 + this.myIndex.Y.ToString() + PLC_Language.ErrCol + this.myIndex.X.ToString());

         this.Invalidate();
         // ABORT in black/aborted. In the form Elementpopup ABORT2 / ABORT_2 gone if it passes sure through the INSERT
         throw new ApplicationException("ABORT");
      }

      public PlcArg NakedName
      {
         get
         {
            return this.fName;
         }

         set
         {
            this.fName = value;
         }
      }

      private UndoStack<string> ElemNameStack = new UndoStack<string>();

      public override void UndoElemName()
      {
         this.ElemName = this.ElemNameStack.Rollback();
         Update();
      }

      protected override void DrawName(Graphics g, Point current)
      {
         Point now = PaintLocation(current);
         SolidBrush brush = TextBrush;
         string Name1 = "";
         string Name2 = "";

         string nome = fName.SymbolicName;
         string[] res = nome.Split(':'); // Solo il separatore di operazione
         if (res.Length > 1)
         {
            Name1 = res[0];
            for (int i = 1; i < res.Length; i++)
            {
               Name2 += ":" + res[i]; // Risintetizzo
            }
         }
         else
         {
            res = nome.Split(','); // Solo il separatore di offset
            if (res.Length > 1)
            {
               Name1 = res[0];
               for (int i = 1; i < res.Length; i++)
               {
                  Name2 += "," + res[i]; // Risintetizzo
               }
            }
            else
            {
               Name1 = fName.SymbolicName;
            }
         }

         if (Name1 != "")
         {
            while (g.MeasureString(Name1, ldc.LittleFont).Width > this.ldc.bmpSize - ldc.StringPoint[0].X)
            {
               Name1 = Name1.Substring(0, Name1.Length - 1);
            }
            g.DrawString(Name1, ldc.LittleFont, brush, now.X + ldc.StringPoint[0].X, now.Y + ldc.StringPoint[0].Y);
         }
         if (Name2 != "")
         {
            while (g.MeasureString(Name2, ldc.LittleFont).Width > this.ldc.bmpSize - ldc.StringPoint[1].X)
            {
               Name2 = Name2.Substring(0, Name2.Length - 1);
            }
            g.DrawString(Name2, ldc.LittleFont, brush, now.X + ldc.StringPoint[1].X, now.Y + ldc.StringPoint[1].Y);
         }
         this.PreviousTextBrush = brush;
         base.DrawName(g, current);
      }

      public override void SetIsSelected(bool value)
      {
         base.SetIsSelected(value);
      }

      public override void SetIsSelected(bool value, bool shouldUpdate)
      {
         base.SetIsSelected(value, shouldUpdate);
         if (this.ParentDiagram.PlcProgram != null)
         {
            try
            {
               PlcForm PF = (PlcForm)this.ParentDiagram.PlcProgram.ParentForm;
               if (value && (PF != null))
               {
                  PF.myStatusBar.Text = "Selected: " + this.fName.ArgComment;
                  PF.myStatusBar.Refresh(); // Accelero l'Aggiornamento
               }
            }
            catch { }
         }
      }

      protected override void DrawSymbolComment(Graphics g, Point current)
      {
         Point now = PaintLocation(current);
         string phNamePlusOffset = fName.PhysicalNamePlusOffset;
         if (phNamePlusOffset != null)
         {
            string ph = phNamePlusOffset;
            if (phNamePlusOffset.Length > 10)
            {
               ph = phNamePlusOffset.Substring(0, 10);
            }
            g.DrawString(ph, ldc.LittleFont, CommentBrush, now.X + ldc.StringPoint[5].X, now.Y + ldc.StringPoint[5].Y);
         }
         base.DrawSymbolComment(g, current);
      }

      public override void Save(BinaryWriter bw)
      {
         base.Save(bw);
         this.fName.Save(bw);
      }

      public override void Open(BinaryReader br)
      {
         base.Open(br);
         this.fName.Open(br, this.FileVersion);
      }

      public override bool Tint(int tintColor, Direction dir)
      {
         if (dir == Direction.Left)
         {
            if (this.fLeftTintColor > 0) { return false; }
            this.fLeftTintColor = tintColor;
         }
         else
         {
            if (dir == Direction.Right)
            {
               if (this.fRightTintColor > 0) { return false; }
               this.fRightTintColor = tintColor;
            }
            else
            {
               throw new ApplicationException("Invalid direction in Tint(...) (" + this.myIndex.Y.ToString() + ")");
            }
         }
         // I'm not on the diffuse!
         this.Update();
         return false;
      }

      public override bool TintRest(int col)
      {
         if (this.fRightTintColor != 0) { return false; } // Very rare ... however..

         this.fRightTintColor = col;

         LadderElement next = this.GetNeighbour(Direction.Right);
         if (next != null)
         {
            next.Tint(col, Direction.Left);
         }
         // I'm not on the diffuse!
         this.Update();
         return true;
      }

      public virtual List<PlcCommand> CommandList
      {
         get
         {
            return null;
         }
      }

      public List<string> ArgumentNames = new List<string>();

      public LadderElementNamed(LadderDiagramCtrl par)
      : base(par)
      {
         this.fName.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(this.ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
         this.fName.FindSymbolComment += new PlcArg.FindPhysicalNameDelegate(this.ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment);
         this.fName.evIoport += new PlcArg.IoportDelegate(this.ParentDiagram.GetIoPorts);
      }

      public override void OnDoubleClick()
      {
         // If not enable =>Exit
         if (this.ParentDiagram.PlcProgram.ParentForm is LadderComp)
         {
            return;
         }
         if (!((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).MouseEventsEnable)
         {
            return;
         }

         this.ParentDiagram.YellowFocused = this;
         ElementPopUp epu = new ElementPopUp(this.ParentDiagram, this);
         epu.NameBox.Text = this.fName.SymbolicName;
         epu.RemarkBox.Enabled = true;
         if (this.Comment != null)
         {
            epu.RemarkBox.Text = this.Comment;
         }

         // Her PhysicalName
         epu.PhNameLab.Text = this.fName.PhysicalName;

         try
         {
            epu.NameLabel.Text = this.ArgumentNames[0] + ":";
         }
         catch
         {
         }

         epu.Closed += new EventHandler(this.epu_Closed);
         epu.Closing += new CancelEventHandler(this.epu_Closing);

         this.ParentDiagram.Modified = true;
         epu.Show();
         ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).mainMenu1.MenuItems[1].Enabled = false;
         ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).EditDisabled = true;

         base.OnDoubleClick();
      }

      private void epu_Closing(object sender, global::System.ComponentModel.CancelEventArgs e)
      {
         if (((ElementPopUp)sender).DialogResult == DialogResult.OK)
         {
            try
            {
               // Disables manually to passage of data
               ((ElementPopUp)sender).TopMost = false;
               ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).SetElemName(this, ((ElementPopUp)sender).NameBox.Text);
               if (this.Comment != null)
               {
                  string text = ((ElementPopUp)sender).RemarkBox.Text;
                  if (text == "")
                  {
                     text = this.ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment(((ElementPopUp)sender).NameBox.Text.Split(',')[0]);
                  }
                  ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).SetRemark(text);
               }
               ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).SetTail(((ElementPopUp)sender).Tail);

               this.Update(); // I not update with SetterWhit because if mine ABORT ... it does no gun (x the part Tail)
            }
            catch (ApplicationException ae)
            {
               if (ae.Message == "ABORT2")
               {
                  ((ElementPopUp)sender).TopMost = true;
                  ((CancelEventArgs)e).Cancel = true;
               }
            }
         }
      }

      private void epu_Closed(object sender, global::System.EventArgs e)
      {
         ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).mainMenu1.MenuItems[1].Enabled = true;
         ((PlcForm)this.ParentDiagram.PlcProgram.ParentForm).EditDisabled = false;
      }

      public virtual void CheckMsg(PlcForm pf)
      {

      }

      public void ResetRemark()
      {
         this.Comment = this.ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment(this.ElemName.Split(',')[0]);
         this.Invalidate();
      }
   }
}
