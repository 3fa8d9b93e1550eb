/*
 * Defines the argument variants of the Feet1 element. The Arg2 variant stores the element's parent
 * diagram in ldc. The Arg3, Arg4 and Arg5 variants set IndexPaintOffset to half of ldc.bmpSize
 * minus 11. The Scp variant also fills and shows a scope picker before its popup opens.
 */
namespace MelbeDor.Elements
{
	class Feet1AbstractArg2 : AbstractArg2
	{
		public Feet1AbstractArg2(LadderElementNamed iMyElement)
			: base(iMyElement)
		{
			ldc = iMyElement.ParentDiagram;
		}
	}
	class Feet1AbstractArg3 : AbstractArg3
	{
		public Feet1AbstractArg3(LadderElementNamed iMyElement)
			: base(iMyElement)
		{
			IndexPaintOffset = ldc.bmpSize / 2 - 11;
		}
	}

	class Feet1AbstractArg4 : AbstractArg4
	{
		public Feet1AbstractArg4(LadderElementNamed iMyElement)
			: base(iMyElement)
		{
			IndexPaintOffset = ldc.bmpSize / 2 - 11;
		}
	}
	class Feet1AbstractArg5 : AbstractArg5
	{
		public Feet1AbstractArg5(LadderElementNamed iMyElement)
			: base(iMyElement)
		{
			IndexPaintOffset = ldc.bmpSize / 2 - 11;
		}
	}
	class Feet1AbstractArg4Scp : Feet1AbstractArg4
	{
		public Feet1AbstractArg4Scp(LadderElementNamed iMyElement)
			: base(iMyElement)
		{
		}

		protected override void BeforeShowEpu(ElementPopUp epu)
		{
			base.BeforeShowEpu(epu);
			int scpId = -1;
			try
			{
				// Text in the label that is empty or not a number leaves scpId at -1, so no entry
				// is preselected unless a scope item has id -1.
				scpId = System.Convert.ToInt32(epu.PhIndexLab.Text);
			}
			catch
			{
				scpId = -1;
			}
			foreach (ScopeListItem sli in epu.ParentDiagram.ParentForm.PlcProgram.ScopeList)
			{
				epu.ScopeCombo.Items.Add(sli.text);
				// If several scope items share scpId, the last match becomes the combo text.
				if (scpId == sli.id)
				{
					epu.ScopeCombo.Text = sli.text;
				}
			}
			epu.ScopeCombo.Enabled = true;
			epu.ScopeCombo.Visible = true;
			epu.ScopeSymLabel.Enabled = true;
			epu.ScopeSymLabel.Visible = true;
		}
	}
}
