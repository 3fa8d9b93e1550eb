using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MelbeDor;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using QuareLin;
using Xunit;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    public class ExcelSymbolTests
    {
        // Answers the modal windows that PCForm's own xls commands open: the file dialog gets the
        // file name, the layout dialog gets the sheet and layout and its button is pressed once,
        // and message boxes are answered Yes / OK.
        static Timer Answer(string file, int sheet, string layoutRadio)
        {
            bool pressed = false;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f is CalraDor.TouchOpenForm)
                    {
                        ((CalraDor.TouchOpenForm)f).InitialDirectory = Path.GetDirectoryName(file);
                        ((CalraDor.TouchOpenForm)f).FileName = Path.GetFileName(file);
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "MessageForm")
                    {
                        foreach (Control c in f.Controls)
                            if (c is Button && (c.Text == "Yes" || c.Text == "OK")) { ((Button)c).PerformClick(); break; }
                    }
                    else if ((f is ImportSymbolxls || f is ExportSymbolxls) && !pressed)
                    {
                        pressed = true;
                        if (f is ImportSymbolxls) ((ComboBox)Field(f, "comboBox1")).SelectedIndex = sheet;
                        ((RadioButton)Field(f, layoutRadio)).Checked = true;
                        Form d = f;     // pressed after this tick returns: a timer does not tick inside its own handler
                        d.BeginInvoke(new MethodInvoker(delegate { Call(d, "button1_Click", d, EventArgs.Empty); }));
                    }
                }
            };
            t.Start();
            return t;
        }

        static string MakeXls(string[][][] sheets)
        {
            string file = Path.Combine(Path.GetTempPath(), "symb-" + Guid.NewGuid().ToString("N") + ".xls");
            HSSFWorkbook wb = new HSSFWorkbook();
            for (int s = 0; s < sheets.Length; s++)
            {
                ISheet sh = wb.CreateSheet("S" + s);
                for (int r = 0; r < sheets[s].Length; r++)
                {
                    IRow row = sh.CreateRow(r);
                    for (int c = 0; c < sheets[s][r].Length; c++)
                        row.CreateCell(c).SetCellValue(sheets[s][r][c]);
                }
            }
            using (FileStream fs = File.Create(file)) wb.Write(fs);
            return file;
        }

        [Fact]
        public void ImportsEachOfTheThreeLayoutsFromXls()
        {
            PCForm form = new PCForm();
            SymbolicListView view = (SymbolicListView)Field(form, "fSymbolicView");
            string file = MakeXls(new[] {
                new[] { new[] { "0100.02", "EplanA", "first" }, new[] { "0100.03", "EplanB", "second" } },
                new[] { new[] { "Plc3", "0101.00", "three" } },
                new[] { new[] { "Plc6", "0102.05", "six", "", "", "" } } });
            string[] radios = { "radioButton1", "radioButton2", "radioButton3" };
            for (int s = 0; s < 3; s++)
            {
                Timer t = Answer(file, s, radios[s]);
                try { form.miImport_xls_Command(); } finally { t.Stop(); }
            }
            Assert.Equal("0100.03", view.GetSymb("EplanB").AddressRefStr);
            Assert.Equal("first", view.GetSymb("EplanA").Comment);
            Assert.Equal("0101.00", view.GetSymb("Plc3").AddressRefStr);
            Assert.Equal("0102.05", view.GetSymb("Plc6").AddressRefStr);
            Assert.Equal(4, view.Items.Count);
        }

        [Fact]
        public void ImportDialogCopesWithDeletedRowsAndALoneCell()
        {
            PCForm form = new PCForm();
            string file = MakeXls(new[] {
                new[] { new[] { "0100.02", "A", "" }, new[] { "0100.03", "B", "" }, new[] { "0100.04", "C", "" } },
                new[] { new[] { "one cell" } } });
            ImportSymbolxls d = new ImportSymbolxls(file, new Microsoft.Office.Interop.Excel.ApplicationClass(), (SymbolicListView)Field(form, "fSymbolicView"), 0, 0);
            Microsoft.Office.Interop.Excel.Range cells = ((Microsoft.Office.Interop.Excel.Worksheet)Field(d, "WorkSheet")).Cells;
            for (int c = 1; c <= 3; c++) cells[3, c] = null;     // the last row deleted in Excel, the boxes still say 3 rows
            Call(d, "button2_Click", d, EventArgs.Empty);
            Assert.Equal(2, ((ListView)Field(d, "listView1")).Items.Count);
            for (int c = 1; c <= 3; c++) cells[2, c] = null;     // and one more: Import shows the new bounds
            Timer t = Answer(null, 0, null);
            try { Call(d, "button1_Click", d, EventArgs.Empty); } finally { t.Stop(); }
            Assert.Equal("1", ((TextBox)Field(d, "RowEnd")).Text);
            ((ComboBox)Field(d, "comboBox1")).SelectedIndex = 1;   // a lone cell is no symbol row
            Assert.Equal("0", ((TextBox)Field(d, "RowEnd")).Text);
        }

        [Fact]
        public void ExportedXlsImportsBack()
        {
            PCForm form = new PCForm();
            SymbolicListView view = (SymbolicListView)Field(form, "fSymbolicView");
            view.PlcSymbTable.AddSymb("Motor", "0100.02", "the motor", "", "", "", PlcSymb.tPlcSymb.GroupEnum.Normal);
            view.PlcSymbTable.AddSymb("Lamp", "0100.10", "a lamp", "", "", "", PlcSymb.tPlcSymb.GroupEnum.Normal);
            view.SortBySym();
            string file = Path.Combine(Path.GetTempPath(), "symb-" + Guid.NewGuid().ToString("N") + ".xls");
            Timer t = Answer(file, 0, "radioButton2");
            try { form.miExport_xls_Command(); } finally { t.Stop(); }

            PCForm other = new PCForm();
            SymbolicListView back = (SymbolicListView)Field(other, "fSymbolicView");
            t = Answer(file, 0, "radioButton2");
            try { other.miImport_xls_Command(); } finally { t.Stop(); }
            Assert.Equal(2, back.Items.Count);
            Assert.Equal("0100.10", back.GetSymb("Lamp").AddressRefStr);
            Assert.Equal("the motor", back.GetSymb("Motor").Comment);
        }
    }
}
