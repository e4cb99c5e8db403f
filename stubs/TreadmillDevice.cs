// A plain stand-in for the treadmill device, not the device itself: it keeps its options and
// lists in memory and answers the TreadmillOptions service's actions from them.
using System;
using System.Collections.Generic;

namespace Stubs
{
    /// <summary>
    /// A stand-in treadmill device offering the TreadmillOptions service.
    /// </summary>
    public class TreadmillDevice : XDOPLib.IService
    {
        // An option is kept as { value, min, max }.
        private Dictionary<(char, byte), int[]> Options = new Dictionary<(char, byte), int[]>();
        private Dictionary<(char, byte), int[]> Lists = new Dictionary<(char, byte), int[]>();
        private string Version;

        public TreadmillDevice(string serviceTypeIdentifier, string version)
        {
            ServiceTypeIdentifier = serviceTypeIdentifier;
            Version = version;
            Id = Guid.NewGuid().ToString();
        }

        public string ServiceTypeIdentifier { get; private set; }
        public string Id { get; private set; }
        public bool ServiceLoaded { get; private set; }
        public event XDOPLib.ILoadServiceCallback ServiceLoading;

        public void AddOption(char level, byte number, int value, int min, int max)
        {
            Options[(level, number)] = new int[] { value, min, max };
        }

        public void AddList(char level, byte number, params int[] entries)
        {
            Lists[(level, number)] = entries;
        }

        public void LoadService()
        {
            ServiceLoading?.Invoke(Id, true);
            ServiceLoaded = true;
            ServiceLoading?.Invoke(Id, false);
        }

        public object InvokeAction(string actionName, Dictionary<string, object> inParams, ref Dictionary<string, object> outParams)
        {
            if (!ServiceLoaded)
                LoadService();

            int[] option;
            int[] list;
            switch (actionName)
            {
                case "GetOption":
                    if (Options.TryGetValue(Key(inParams), out option))
                    {
                        outParams["value"] = option[0];
                        outParams["min"] = option[1];
                        outParams["max"] = option[2];
                    }
                    return null;
                case "SetOption":
                    option = Options[Key(inParams)];
                    int value = (int)inParams["value"];
                    if (value < option[1] || value > option[2])
                        throw new ArgumentOutOfRangeException("value", value, "The option takes " + option[1] + " to " + option[2]);
                    option[0] = value;
                    return null;
                case "GetListSize":
                    if (Lists.TryGetValue(Key(inParams), out list))
                        outParams["size"] = (byte)list.Length;
                    return null;
                case "GetListEntry":
                    byte index = (byte)inParams["index"];
                    if (Lists.TryGetValue(Key(inParams), out list) && index < list.Length)
                        outParams["value"] = list[index];
                    return null;
                case "GetVersion":
                    outParams["version"] = Version;
                    return Version;
            }
            throw new ArgumentException("Unknown action: " + actionName, "actionName");
        }

        private static (char, byte) Key(Dictionary<string, object> inParams)
        {
            return ((char)inParams["level"], (byte)inParams["number"]);
        }
    }
}
