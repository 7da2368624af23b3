/*
 * Enumerations for tween playback: a signed direction (-1 reverse, 0 toggle, 1 forward), when to
 * disable or enable around playback, and which UI events trigger it.
 */
namespace AnimationOrTween
{
	public enum Direction  { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum DisableCondition  { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
	public enum EnableCondition  { DoNothing = 0, EnableThenPlay = 1, }
	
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
}
