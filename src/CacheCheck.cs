using UnityEngine;

public class CacheCheck : MonoBehaviour {

	// переменные
	private GameObject temp;

	// Функция срабатывает при старте (до того как срабоатт Start)
	void Awake () {

		// проверяем - есть ли кэш
		if (GameObject.Find ("CacheHolder") == null) {
			temp = (GameObject)Instantiate (Resources.Load("CacheHolder"));

			// Renamed from the "(Clone)" suffix so the Find check matches in later scenes.
			temp.name = "CacheHolder";

			// не убивать!
			DontDestroyOnLoad (temp);
		}

	}

}
