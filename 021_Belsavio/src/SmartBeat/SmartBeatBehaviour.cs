using UnityEngine;

namespace SmartBeat
{
	public class SmartBeatBehaviour : MonoBehaviour
	{

		private const string APP_KEY = "YOUR_SMARTBEAT_APP_KEY"; // need to modify according to the application

		/// <summary>
		/// Crash reporting is set up in Awake, before screenshots and log capture are enabled in
		/// init.
		/// </summary>
		void Awake()
		{
			SmartBeat.init (APP_KEY, enabled ());
			init ();
		}

		private void init()
		{
			SmartBeat.enableScreenshot (); // take screenshot when app crash
			SmartBeat.enableLog ();
		}
		
		private bool enabled()
		{
			bool flag = true; // you can set the flag according to you want

			return flag;
		}

		/// <summary>
		/// Passes the app's pause state on to SmartBeat.
		/// </summary>
		void OnApplicationPause(bool pauseStatus)
		{
			SmartBeat.onPause (pauseStatus);
		}
	}
}
