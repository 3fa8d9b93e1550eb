/*
 * A TextBox that an on-screen keyboard can feed. The keyboard hands a KeyPressEventArgs to
 * KeypressDelegate, which focuses the box and raises the key events in turn so that handlers
 * attached to this box see the key.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Cryptography;

using NCTlib;

namespace CalraDor
{
    public class TouchEditBox : System.Windows.Forms.TextBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public TouchEditBox()
        {
            InitializeComponent();
        }

        public TouchEditBox(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Focus comes first so the box is the active control before its events fire. KeyDown and
        /// KeyUp carry Keys.C only to bracket KeyPress in the order a physical key produces, so
        /// handlers must take the character from KeyPress, not from the Keys value.
        /// </summary>
        public void KeypressDelegate(KeyPressEventArgs e)
        {
            this.Focus();
            OnKeyDown(new KeyEventArgs(Keys.C)); // dummy
            OnKeyPress(e);
            OnKeyUp(new KeyEventArgs(Keys.C)); // dummy
            Invalidate();
        }

    }
}
