// A plain stand-in for the BitGym motion SDK, which reads a camera (a device); the host hands it readings.
using System.Collections.Generic;

namespace BitGymSDK {
}

namespace BitGymMotionSDK {
}

public interface IBGBodyReadingListener {

	void HandleReading (BGBodyReading reading);
}

public class BGBodyReading {

	public int player;
	public float x;

	public int GetPlayer () {
		return player;
	}

	public float GetX () {
		return x;
	}
}

public class BGMotionManager {

	static BGMotionManager instance = new BGMotionManager ();
	List<IBGBodyReadingListener> listeners = new List<IBGBodyReadingListener> ();

	public static BGMotionManager GetInstance () {
		return instance;
	}

	public void AddBodyReadingListener (IBGBodyReadingListener listener) {
		listeners.Add (listener);
	}

	public void SendReading (BGBodyReading reading) {
		foreach (IBGBodyReadingListener listener in listeners)
			listener.HandleReading (reading);
	}
}
