// Stand-in for the iTween tweening library: no tween runs, the object ends at the target scale.
using UnityEngine;

public static class iTween
{
	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		target.transform.localScale = scale;
	}
}
