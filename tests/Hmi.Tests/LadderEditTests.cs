using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelbeDor;
using MelbeDor.Elements;
using MelbeDor.Icons;
using QuareLin;
using Xunit;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    public class LadderEditTests
    {
        static readonly string[] Groups = { "lineGroup", "outsGroup", "timGroup", "fixcompGroup", "floatcompGroup", "msgGroup",
            "movGroup", "adbGroup", "floatGroup", "convertGroup", "toolGroup", "sbsGroup" };

        // Answers the modal windows: Question (line/column count) gets 1; NewCustomBox gets the name "LIM" and one wire
        // picked through its PickForm; message boxes are noted and closed with OK.
        static Timer Answer(List<string> messages)
        {
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f is Question) { ((Question)f).NudLnNr.Text = "1"; Call(f, "OKButton_Click", f, EventArgs.Empty); }
                    else if (f is PickForm)
                    {
                        ((ListView)Field(f, "SymView")).Items[0].Selected = true;
                        Call(f, "OKButton_Click", f, EventArgs.Empty);
                    }
                    else if (f is NewCustomBox)
                    {
                        NewCustomBox box = (NewCustomBox)f;
                        if (box.NameBox.Text == "")
                        {
                            box.NameBox.Text = "LIM";
                            box.BeginInvoke((Action)(() => Call(box, "PickSymButton_Click", box, EventArgs.Empty)));
                        }
                        else if (box.wireBox.Items.Count > 0 && !Application.OpenForms.OfType<PickForm>().Any())
                            box.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "MessageForm")
                    {
                        messages.Add(string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                        ((Button)f.AcceptButton).PerformClick();
                    }
                }
            };
            t.Start();
            return t;
        }

        // a left click on a cell, as the mouse gives it
        static void Click(LadderDiagramCtrl l, int x, int y)
        {
            int b = l.bmpSize;
            MouseEventArgs m = new MouseEventArgs(MouseButtons.Left, 1, (x - l.AutoScrollPosition.X) * b + b / 2, (y - l.AutoScrollPosition.Y) * b + b / 2, 0);
            Call(l, "OnMouseDown", m);
            Call(l, "OnMouseUp", m);
        }

        // picks the icon in its palette group (as IconSelectionForm does), then clicks the cell
        static void Place(PlcForm form, ToolBarIcon icon, int x, int y)
        {
            GroupIcon group = Groups.Select(g => (GroupIcon)Field(form, g)).First(g => g.iconList.Contains(icon));
            group.Icon = icon;
            Call(group, "picBox_Click", group, EventArgs.Empty);
            Click(form.ActiveLadder, x, y);
        }

        static void Place(PlcForm form, Type elem, int x, int y)
        {
            Place(form, Groups.SelectMany(g => ((GroupIcon)Field(form, g)).iconList).First(i => i.Elem == elem), x, y);
        }

        static void SelectionMode(PlcForm form)
        {
            Call(Field(form, "panel1"), "SelectGroupIcon", Field(form, "selectionModeIcon1"));
        }

        // the operand dialog a double click opens, answered with OK
        static void EditOperand(LadderElement le, string name)
        {
            le.OnDoubleClick();
            ElementPopUp epu = Application.OpenForms.OfType<ElementPopUp>().Last();
            epu.NameBox.Text = name;
            Call(epu, "OKButton_Click", epu, EventArgs.Empty);
        }

        static string At(LadderDiagramCtrl l, int x, int y)
        {
            LadderElement le = l.Elements[x, y];
            return le == null ? null : le.GetType().Name + (le is LadderElementNamed ? " " + le.ElemName : "");
        }

        [Fact]
        public void EditALadderThroughThePlcFormCommands()
        {
            List<string> messages = new List<string>();
            PCForm form = new PCForm(new string[0]);
            form.PlcProgram.SymbolicView.AddItems("START", "0001.00", "start key", "", "", "");
            LadderDiagramCtrl ladder = form.ActiveLadder;
            Timer t = Answer(messages);
            try
            {
                // every icon of the 12 palette groups places its element (the custom icon: below)
                PCForm palette = new PCForm(new string[0]);
                palette.StartPosition = FormStartPosition.Manual;
                palette.Location = new Point(300, 200);
                palette.Show();
                GroupIcon tim = (GroupIcon)Field(palette, "timGroup");  // its drop-down opens just below it
                Call(tim, "comboBut_Click", Field(tim, "comboBut"), EventArgs.Empty);
                Assert.Equal(palette.PointToClient(tim.PointToScreen(new Point(0, tim.Height))), tim.isf.Location);
                palette.Hide();     // shown, it would be repainted and asked to save by later tests
                int y = 0;
                foreach (ToolBarIcon icon in Groups.SelectMany(g => ((GroupIcon)Field(palette, g)).iconList).Where(i => i.Elem != typeof(Custom)).ToList())
                {
                    Place(palette, icon, 1, y);
                    Assert.Equal(icon.Elem, palette.ActiveLadder.Elements[1, y].GetType());
                    y += 6;     // room for the pins of the largest boxes
                }

                Place(form, typeof(Opened), 1, 0);
                Place(form, typeof(Set), 2, 0);
                EditOperand(ladder.Elements[1, 0], "0001.00");
                EditOperand(ladder.Elements[2, 0], "0100.00");
                Assert.Equal("Set 0100.00", At(ladder, 2, 0));

                ladder.YellowFocused = ladder.Elements[1, 0];
                Call(form, "miInvertCondition_Command");
                ladder.YellowFocused = ladder.Elements[2, 0];
                Call(form, "SetResetConv_Command");
                Assert.Equal(new[] { "Closed 0001.00", "Reset 0100.00" }, new[] { At(ladder, 1, 0), At(ladder, 2, 0) });
                Call(form, "UndoButton_Command");
                Call(form, "UndoButton_Command");
                Assert.Equal(new[] { "Opened 0001.00", "Set 0100.00" }, new[] { At(ladder, 1, 0), At(ladder, 2, 0) });
                Call(form, "RedoButton_Command");
                Call(form, "RedoButton_Command");
                Assert.Equal(new[] { "Closed 0001.00", "Reset 0100.00" }, new[] { At(ladder, 1, 0), At(ladder, 2, 0) });

                // copy the rung, paste it two lines below (the system clipboard)
                ladder.SelectFromDialog(new Point(1, 0), new Point(2, 0));
                Call(form, "CopyButton_Command");
                SelectionMode(form);
                Click(ladder, 1, 2);
                Call(form, "PasteButton_Command");
                Assert.Equal(new[] { "Closed 0001.00", "Reset 0100.00" }, new[] { At(ladder, 1, 2), At(ladder, 2, 2) });

                ladder.YellowFocused = ladder.Elements[1, 2];
                Call(form, "NewLineButton_Command");                     // asks how many lines
                Assert.Equal("Right", At(ladder, 0, 2));
                Assert.Equal("Closed 0001.00", At(ladder, 1, 3));
                ladder.SelectFromDialog(new Point(1, 3), new Point(2, 3));
                Call(form, "miInsertColumn_Command");                    // asks how many columns
                Assert.Equal(new[] { null, "Closed 0001.00", "Reset 0100.00" }, new[] { At(ladder, 1, 3), At(ladder, 2, 3), At(ladder, 3, 3) });
                ladder.YellowFocused = ladder.Elements[0, 2];
                Call(form, "delLineButton_Command");
                Assert.Equal("Closed 0001.00", At(ladder, 2, 2));

                ladder.SelectFromDialog(new Point(2, 2), new Point(3, 2));
                Call(form, "miEditCut_Command");
                Assert.Null(At(ladder, 2, 2));
                Assert.Equal("Vertical", At(ladder, 0, 2));              // the emptied line gets its line start: a second action
                Call(form, "UndoButton_Command");
                Call(form, "UndoButton_Command");
                Assert.Equal("Reset 0100.00", At(ladder, 3, 2));

                // a custom box: the palette's custom icon opens NewCustomBox; the type is made by theCustomBuilder
                Place(form, typeof(Custom), 1, 8);
                Custom box = (Custom)ladder.Elements[1, 8];
                Assert.Equal("MelbeDor.Elements.Custom_LIM", box.GetType().FullName);
                Assert.Equal(new[] { "START" }, ((IEnumerable<string>)Field(box, "LeftFootName")).ToArray());
                Assert.Contains(((GroupIcon)Field(form, "toolGroup")).iconList, i => i.Elem == box.GetType());
            }
            finally { t.Stop(); }
            Assert.Empty(messages);
        }

        [Fact]
        public void UndoOfTheFirstOperandOrTailEditGoesBackToTheFirstValue()
        {
            PCForm form = new PCForm(new string[0]);
            LadderDiagramCtrl ladder = form.ActiveLadder;
            Place(form, typeof(Opened), 1, 0);
            form.SetElemName(ladder.Elements[1, 0], "0001.03");
            form.theUndoEngine.PerformUndo();
            Assert.Equal("0000.00", ladder.Elements[1, 0].ElemName);

            Place(form, typeof(Msg), 1, 4);
            LadderElement msg = ladder.Elements[1, 4];
            bool first = msg.Tail.Value;
            form.SetTail(!first);
            form.theUndoEngine.PerformUndo();
            Assert.Equal(first, msg.Tail.Value);

            Place(form, typeof(Rot), 1, 8);
            LadderElement rot = ladder.Elements[1, 8];
            string index = rot.ElemIndex;
            form.SetIndex(rot, "0007");
            form.theUndoEngine.PerformUndo();
            Assert.Equal(index, rot.ElemIndex);
        }

        [Fact]
        public void InsertingLinesWithTheLineStartSelectedKeepsTheClipboardReadable()
        {
            // the element at (0, 0) is saved without a command number; the private clipboard read one for it
            List<string> messages = new List<string>();
            PCForm form = new PCForm(new string[0]);
            Timer t = Answer(messages);
            try { form.InsertNewLine(1, true); } finally { t.Stop(); }
            Assert.Empty(messages);
            Assert.IsType<Right>(form.ActiveLadder.Elements[0, 1]);

            // a saved first line deleted brings a saved line start (a Vertical) to (0, 0); the file reads back past it
            string file = PlcEditorTests.TempPlc("top.plc");
            Place(form, typeof(Opened), 1, 2);
            PlcEditorTests.Save(form, file);
            form.ActiveLadder.DeleteLine(new MelbeDor.Undo.ReadOnlyInfo<int, int>(0, 1));
            PlcEditorTests.Save(form, file);
            t = Answer(messages);
            try { form = new PCForm(new[] { file }); } finally { t.Stop(); }
            Assert.Empty(messages);
            Assert.IsType<Opened>(form.ActiveLadder.Elements[1, 1]);
        }
    }
}
