// Stand-in for LeanTween's LeanTweenType: the easing curve of a tween.
public enum LeanTweenType
{
	notUsed,
	linear,
	easeOutCubic
}
