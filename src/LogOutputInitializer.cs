/*
 * On Start, initializes DebugHandler first, then the LogOutput utility.
 */
using UnityEngine;

public class LogOutputInitializer : MonoBehaviour {

	void Start ()
    {
        DebugHandler.Initialize();

        EvneLor.Unity.Utils.LogOutput.Initialize();
	}

}
