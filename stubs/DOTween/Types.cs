// Small working replacement of DOTween's enums and delegates, with only the members the game's scripts use.
namespace DG.Tweening
{
	/// <summary>
	/// The curve a tween's value follows from its start to its end.
	/// </summary>
	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		InOutQuad,
		OutBounce
	}

	/// <summary>
	/// How a looping tween starts its next loop: from the start, backwards, or on from where it ended.
	/// </summary>
	public enum LoopType
	{
		Restart,
		Yoyo,
		Incremental
	}

	/// <summary>
	/// Fast takes the shortest way to absolute angles; FastBeyond360 turns the full difference;
	/// LocalAxisAdd turns the given angles on top of the current rotation, around its own axes.
	/// </summary>
	public enum RotateMode
	{
		Fast,
		FastBeyond360,
		LocalAxisAdd
	}

	/// <summary>
	/// The engine step a tween advances in: Update, the physics step or LateUpdate.
	/// </summary>
	public enum UpdateType
	{
		Normal,
		Fixed,
		Late
	}

	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T value);
}
