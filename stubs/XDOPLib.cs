// A replacement for the device library (namespace XDOPLib), which no package registry serves.
// It holds only the members that src/TreadmillOptions.cs uses.
using System.Collections.Generic;

namespace XDOPLib
{
    /// <summary>
    /// Tells that a service starts (startLoading true) or has finished (false) loading.
    /// </summary>
    public delegate void ILoadServiceCallback(string serviceId, bool startLoading);

    /// <summary>
    /// A service on a device, as the generated service classes talk to it.
    /// </summary>
    public interface IService
    {
        string ServiceTypeIdentifier { get; }
        string Id { get; }
        event ILoadServiceCallback ServiceLoading;
        void LoadService();
        bool ServiceLoaded { get; }
        object InvokeAction(string actionName, Dictionary<string, object> inParams, ref Dictionary<string, object> outParams);
    }
}
