/*
 * A Panel subclass that behaves as a plain Windows Forms panel: its paint override only calls the
 * base, and it owns a components container that InitializeComponent creates and Dispose releases.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CalraDor
{
	/// <summary>
	/// TouchPanel の概要の説明です。
	/// </summary>
	public class TouchPanel : System.Windows.Forms.Panel
	{
        #region Component Designer generated code
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Component Designer generated code
        /// <summary> 
        ///  デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public TouchPanel()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}


		/// <summary>
		/// This only forwards to Panel, so the Paint event and background drawing happen exactly as
		/// for a standard panel.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
	}
}
