/*
 * Persistent manager that survives scene loads and exposes itself as GameManager.main. Its load
 * helpers first call the LevelEnder registered at the current level's index and then load the new
 * scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {


    private static LevelEnder[] LevelEnders = new LevelEnder[] { new Level0Ender() };
    public static GameManager main;

	// Use this for initialization
	void Start () {
       
        DontDestroyOnLoad(this);
        main = this;

	}

    private void LoadLevelAdditive(int index)
    {
        LevelEnders[Application.loadedLevel].EndLevel();
        Application.LoadLevelAdditive(index);
      
    }

    private void LoadLevel(int index)
    {
        LevelEnders[Application.loadedLevel].EndLevel();
        Application.LoadLevel(index);

    }
	// Update is called once per frame
	void Update () {
	}
}
