// Stand-in for Prime31's MonoBehaviourGUI base class: a plain MonoBehaviour here.
namespace Prime31
{
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour { }
}
