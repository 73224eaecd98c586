/*
 * Creates one copy of the menuUI prefab when this object wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuSceneLoader : MonoBehaviour {




	public GameObject menuUI;

	private GameObject m_Go;
	// Use this for initialization
	void Awake () {
		if (m_Go == null )
		{
			m_Go = Instantiate(menuUI );

		}

	}
	

}
