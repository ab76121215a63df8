namespace AnimationOrTween
{
	/// <summary>
	/// Play animation on click.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Specify whether to play animations forward or in reverse.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signs, so negating Reverse or Forward flips it; Toggle is zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Whether the animation can be triggered when the object is disabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is zero, so an unset field defaults to it.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay,
	}

	/// <summary>
	/// What to do if the animation's target happens to be disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction's signs for the same play direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
