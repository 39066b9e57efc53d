/*
 * Loads the Ani10Ripple prefab from Resources only on the first call and keeps it in a static
 * field shared by every caller. get then hands back the component of a fresh copy, and
 * EventCompleteAnimation destroys that copy.
 */
using UnityEngine;

public class Ani10Ripple : MonoBehaviour
{
    private const string res_Ripple = "Ani10Ripple";
    private static GameObject _resource = null;

    private void EventCompleteAnimation()
    {
        Destroy(gameObject);
    }

    public static Ani10Ripple get() {
		if (null == _resource)
        {
            _resource = Resources.Load(res_Ripple, typeof(GameObject)) as GameObject;
        }
		GameObject g = Instantiate(_resource) as GameObject;
		Ani10Ripple script = g.GetComponent<Ani10Ripple>();
		return script;
	}
}
