// Stand-in for the Wwise audio engine's Unity events and RTPCs: it makes no sound, and keeps what
// was posted, stopped and set so that a program can read it.
using System.Collections.Generic;
using UnityEngine;

namespace AK.Wwise
{
    public class Event
    {
        public List<GameObject> posted { get; } = new List<GameObject>();

        public List<GameObject> stopped { get; } = new List<GameObject>();

        public void Post(GameObject gameObject) => posted.Add(gameObject);

        public void Stop(GameObject gameObject) => stopped.Add(gameObject);
    }

    public class RTPC
    {
        public float globalValue { get; private set; }

        public void SetGlobalValue(float value) => globalValue = value;
    }
}
