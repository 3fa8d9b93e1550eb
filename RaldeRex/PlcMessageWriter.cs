using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldeRex
{
    /// <summary>
    /// Edits the texts of one PLC message in every language (opened from the ladder's Msg element).
    /// SetAllLanguageText writes them back to the PlcMessageView.
    /// </summary>
    public class PlcMessageWriter : Form
    {
        const int RowHeight = 26;

        PlcMessageView fView;
        int fNumber;
        PlcMessageView.MessagesStruct fMessage;
        TextBox[] MsgIBoxes;
        TextBox[] MsgIIBoxes;
        Button ButtonOK = new Button();
        Button ButtonCancel = new Button();

        public PlcMessageWriter(PlcMessageView view, int index)
        {
            fView = view;
            fNumber = index;
            fMessage = view.GetAllLanguageText(index);

            int languages = view.comboBox1.Items.Count;
            MsgIBoxes = new TextBox[languages];
            MsgIIBoxes = new TextBox[languages];

            SuspendLayout();
            Text = MSG_Language.MSG_Number + " " + index.ToString("000");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            Label hI = new Label();
            hI.Text = MSG_Language.MSG_Text_I;
            hI.Location = new Point(80, 8);
            hI.Size = new Size(200, RowHeight);
            Controls.Add(hI);
            Label hII = new Label();
            hII.Text = MSG_Language.MSG_Text_II;
            hII.Location = new Point(290, 8);
            hII.Size = new Size(200, RowHeight);
            Controls.Add(hII);

            for (int i = 0; i < languages; i++)
            {
                int y = 8 + (i + 1) * RowHeight;
                Label lang = new Label();
                lang.Text = view.comboBox1.Items[i].ToString();
                lang.Location = new Point(8, y);
                lang.Size = new Size(70, RowHeight);
                Controls.Add(lang);

                MsgIBoxes[i] = new TextBox();
                MsgIBoxes[i].Location = new Point(80, y);
                MsgIBoxes[i].Size = new Size(200, RowHeight);
                MsgIBoxes[i].Text = (fMessage.MsgI != null && i < fMessage.MsgI.Length) ? fMessage.MsgI[i] : "";
                Controls.Add(MsgIBoxes[i]);

                MsgIIBoxes[i] = new TextBox();
                MsgIIBoxes[i].Location = new Point(290, y);
                MsgIIBoxes[i].Size = new Size(200, RowHeight);
                MsgIIBoxes[i].Text = (fMessage.MsgII != null && i < fMessage.MsgII.Length) ? fMessage.MsgII[i] : "";
                Controls.Add(MsgIIBoxes[i]);
            }

            int yButtons = 16 + (languages + 1) * RowHeight;
            ButtonOK.Text = "OK";
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Location = new Point(290, yButtons);
            ButtonCancel.Text = "Cancel";
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(400, yButtons);
            Controls.Add(ButtonOK);
            Controls.Add(ButtonCancel);
            AcceptButton = ButtonOK;
            CancelButton = ButtonCancel;
            ClientSize = new Size(500, yButtons + 36);
            ResumeLayout(false);
        }

        /// <summary>Stores the edited texts of every language in the message list.</summary>
        public void SetAllLanguageText()
        {
            PlcMessageView.MessagesStruct msg = new PlcMessageView.MessagesStruct();
            msg.Number = fNumber;
            msg.Prior = fMessage.Prior;
            msg.Variable = fMessage.Variable != null ? fMessage.Variable : PlcMessageView.VariableText[0];
            msg.MsgI = new string[MsgIBoxes.Length];
            msg.MsgII = new string[MsgIIBoxes.Length];
            for (int i = 0; i < MsgIBoxes.Length; i++)
            {
                msg.MsgI[i] = MsgIBoxes[i].Text;
                msg.MsgII[i] = MsgIIBoxes[i].Text;
            }
            fView.SetAllLanguageText(fNumber, msg);
        }
    }
}
