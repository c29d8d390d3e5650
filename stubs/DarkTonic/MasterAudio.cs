// Replacement for the Master Audio plugin's bus API: the scene's busses, looked up by name.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public List<GroupBus> groupBuses;

        private static MasterAudio mInstance;

        private static MasterAudio Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = Object.FindObjectOfType<MasterAudio>();
                }
                return mInstance;
            }
        }

        public static List<string> RuntimeBusNames
        {
            get
            {
                List<string> names = new List<string>();
                foreach (GroupBus bus in Instance.groupBuses)
                {
                    names.Add(bus.busName);
                }
                return names;
            }
        }

        public static GroupBus GrabBusByName(string busName)
        {
            return Instance.groupBuses.Find(bus => bus.busName == busName);
        }

        public static void SetBusVolumeByName(string busName, float volume)
        {
            GrabBusByName(busName).volume = volume;
        }

        public static void PauseBus(string busName)
        {
            GrabBusByName(busName).isPaused = true;
        }

        public static void UnpauseBus(string busName)
        {
            GrabBusByName(busName).isPaused = false;
        }
    }
}
