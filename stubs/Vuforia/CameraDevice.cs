// Stand-in for the Vuforia SDK's CameraDevice; the device records its calls in EngineHost.Log.
using UnityEngine;

namespace Vuforia
{
	public class CameraDevice
	{
		public static CameraDevice Instance { get; } = new CameraDevice();

		public bool Deinit()
		{
			EngineHost.Log.Add("CameraDevice Deinit");
			return true;
		}
	}
}
