/*
 * Keeps one analytics object alive across scene loads. The first instance to wake starts the agent
 * session and logs launch and first-install events, and later copies destroy themselves. The
 * session ends when the wake counter falls back to zero on disable. The LogEvent overloads only
 * write formatted text to the log.
 */
using UnityEngine;

public class Analitics : MonoBehaviour
{
	public static string APP_INSTALLS = "APP_INSTALLS";
	public static string APP_LAUNCHES = "APP_LAUNCHES";

	public string android_id;
	public string ios_id;

	private static Analitics _instance;

	private static int instace_count;

	void Awake()
	{
		instace_count++;

		if (_instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
			OnStartSession();
			// The flag defaults to 1 when absent, so an install is logged only on the first run
			// against that stored preference; it is then set to 0.
			if(PlayerPrefs.GetInt(APP_INSTALLS, 1) == 1)
			{
				PlayerPrefs.SetInt(APP_INSTALLS, 0);
				LogEvent(APP_INSTALLS);
			}
			LogEvent(APP_LAUNCHES);
		}
	}
	
	void OnDisable()
	{
		instace_count--;
		
		if (instace_count == 0)
		{
			OnEndSession();
		}	
	}


	void OnStartSession()
    {
        FlurryAgent.Instance.OnStartSession(android_id, ios_id);
    } 
    void OnEndSession()
    {
        FlurryAgent.Instance.OnEndSession();
    }	

	public static void LogEvent(string name)
	{
		Log.e("EVENT: " + name);
	}

	public static void LogEvent(string name, string parameter, string value)
	{
		Log.e("EVENT: " + name + " | " + parameter + " : " + value);
	}

	public static void LogEvent(string name, string parameter1, string value1, string parameter2, string value2)
	{
		Log.e("EVENT: " + name + " | " + parameter1 + " : " + value1 + " | " + parameter2 + " : " + value2);
	}
}
