// Stand-ins for the outside effects the scenes hold, which are not here: the explosion that the
// Explode messages reach, and the camera's image effect that PauseCamera switches.
using UnityEngine;

public class ExplosionEffect : MonoBehaviour
{
	public void Explode()
	{
		Debug.Log(gameObject.name + " explodes");
	}
}

public class CameraEffect : MonoBehaviour
{
}
