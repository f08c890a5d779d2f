using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriroBex
{
	// TypeColumn
	// -----------
	public enum TypeColumn
	{
		LABEL = 0,
		EDIT,
		COMBO_BOX,
		CHECK_BOX,
		PROGRESS_BAR,
		CHECK_DRAW,	//없는 명령어일 경우 체크 피겨.
		IMAGE,		//그림 출력 	
		MAX_TYPE_COLUMN,
		NONE_TYPE
	};

	// EnSchemes
	// -----------
	public enum EnSchemes
	{
		Blue = 0,
		LightBlue,
		Yellow,
		DarkBlueEdge,
		SmallLITE,
		LargeLITE,
		SmallDARK,
		LargeDARK,
		SmallLITEBrown,
		LargeLITEBrown,
		SmallDarkBrown,
		LargeDarkBrown,
		Gray,
		DarkGray,
		GrayLong,
		DarkGrayLong
	}

	// EnShape
	// -------
	public enum EnShape
	{
		Rectangle = 0,	// 4-sided (no curves)
		RoundCorner		// 8-sided with curved corners
	}

	// EnState
	// -------
	public enum EnState
	{
		/// <summary>
		/// Numbering starts at 1, not 0.
		/// </summary>
		Normal = 1,	// Normal state
		MouseOver,	// Cursor over the control, but no mouse buttons down
		MouseDown,	// Primary mouse button down
		Disable,	// Disable
		Default	
	}


	// Delegates
	// -----------
	public delegate void ModifyDeleg(object sender);
	public delegate void SelectedIndexDeleg(object Item, int ItemIndex);
	public delegate void SelectedMouseDeleg(object sender, MouseEventArgs e);
	public delegate void SelectedClickDeleg(object sender, EventArgs e);
	public delegate void SelectedKeyDownDeleg(object sender, KeyEventArgs e);
	public delegate void SelectedDragDropDeleg(object sender, DragEventArgs e);
}
