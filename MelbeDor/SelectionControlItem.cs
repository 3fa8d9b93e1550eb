using System.Windows.Forms;
using ScrollableControl;

namespace MelbeDor
{
	/// <summary>
	/// SelectionControlItem.
	/// </summary>
	public class SelectionControlItem : BubbleElement
	{
		private bool bIsSelected;

		/// <summary>
		/// SelectionControlItem.
		/// </summary>
		/// <param name="par"></param>
		public SelectionControlItem(MyScrollableControl par):base(par)
		{

		}

		/// <summary>
		/// ParentDiagram.
		/// </summary>
		public new SelectionControl ParentDiagram
		{
			get {return (SelectionControl) base.ParentDiagram;}
			set {base.ParentDiagram = value;}
		}

		/// <summary>
		/// On Click.
		/// </summary>
		public override void OnClick()
		{
			if (!(ParentDiagram.bMouseMove) || ParentDiagram.SelectedItems.Count == 1)
			{
				if (!PlcForm.SHIFTKey && !ParentDiagram.ContextMenuPoppedUp)
					ParentDiagram.YellowFocused = this; 
			}
			base.OnClick();
			if (ParentDiagram.ContextMenuPoppedUp) 
			{
				ParentDiagram.ContextMenuPoppedUp = false;
			}
		}
		
		/// <summary>
		/// On Mouse Down.
		/// </summary>
		public override void OnMouseDown()
		{
			if ((PlcForm.SHIFTKey && ParentDiagram.YellowFocused == null) || !PlcForm.SHIFTKey)
			{
				ParentDiagram.DownLocation = myIndex; 			//For Custom Select And Copy!
			}
			ParentDiagram.bMouseDown = true;
			base.OnMouseDown();
			
		}

		/// <summary>
		/// On MouseUp.
		/// </summary>
		public override void OnMouseUp()
		{
			if (PlcForm.SHIFTKey) 
			{
				ParentDiagram.RefreshSelection(myIndex);
			}
			ParentDiagram.bMouseDown = false;
			base.OnMouseUp();
		}		   
		
		/// <summary>
		/// On Mouse Move.
		/// </summary>
		public override void OnMouseMove() 
		{
			if (!PlcForm.SHIFTKey && ParentDiagram.bMouseDown) 
			{
				ParentDiagram.RefreshSelection(myIndex);
				ParentDiagram.bMouseMove = true;
			}
			base.OnMouseMove();
		}

		/// <summary>
		/// GetIsSelected
		/// </summary>
		/// <returns></returns>
		public bool GetIsSelected()
		{
			return bIsSelected;
		}

		/// <summary>
		/// Set is selected to value and update.
		/// </summary>
		/// <param name="value"></param>
		public virtual void SetIsSelected(bool value)
		{			
			SetIsSelected(value, false);
		}

		/// <summary>
		/// Set is selected.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="shouldUpdate"></param>
		public virtual void SetIsSelected(bool value, bool shouldUpdate)
		{			
			if (bIsSelected != value)
			{
				bIsSelected = value;
				if(shouldUpdate)
				{
					Update();
				}
				else
				{
					Invalidate();
				}
			}
		}
	}
}
