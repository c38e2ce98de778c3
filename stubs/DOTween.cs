// Stand-in for the DOTween tweening plug-in (DG.Tweening): GameTitleController imports the
// namespace but uses nothing of it.
namespace DG.Tweening
{
	public class Tween
	{
	}
}
