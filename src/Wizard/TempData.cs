/*
 * Empty singleton component; its generic base takes this class as the type argument.
 */
namespace Wizard
{
	public class TempData : SingletonMonoBehaviour<TempData> {
	}
}
