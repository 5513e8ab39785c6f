/*
 * Form that takes the MDI parent, a title shown as its caption and a view type, and keeps the
 * parent and view type in fields.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll;

namespace Beaver.Forms
{
	/// <summary>
	/// settings of a child view
	/// </summary>
	public class ChildViewSettings : Office2007Form
	{
		private MDIParent mMdi;
		private eViewTypes mViewTyp;

		public ChildViewSettings(MDIParent mdi, string title, eViewTypes viewTyp)
		{
			mMdi = mdi;
			mViewTyp = viewTyp;
			this.Text = title;
		}
	}
}
