/*
 * Declares enums for playback direction, disable and enable conditions and the input or state
 * events that start playback. A separate namespace declares a parameterless delegate.
 */
using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Reverse and Forward are -1 and +1 with Toggle at 0.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// Follows the same -1, 0, +1 pattern as Direction, pairing each disable case with the
	/// direction that triggers it.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
	
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,

		OnHoverTrue,	// NGUI 3.0.3
		OnHoverFalse,	// NGUI 3.0.3
		OnPressTrue,	// NGUI 3.0.3
		OnPressFalse,	// NGUI 3.0.3

		OnActivate,
		OnActivateTrue,	// NGUI 3.0.3
		OnActivateFalse,	// NGUI 3.0.3

		OnDoubleClick,
		OnSelect,
		OnSelectTrue,	// NGUI 3.0.3
		OnSelectFalse,	// NGUI 3.0.3
	}
}

namespace CustomCode
{
	public delegate void EmptyEventHandler();

}
