using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CodeGenerator;


namespace XDOP.schemas_galdevia_org.service
{
    /// <summary>
    /// The ISTreadmillOptions interface is a base interface, which every generated class must implement.
    /// If you want to program against a service in a generic way, then use this interface.
    /// However you cannot cast an object of this interface to a proxy class.
    /// </summary>
    public interface ISTreadmillOptions : IServiceObject
    {
                /// <summary>
        /// 
        /// </summary>
        /// <param name="level">
        /// </param>
        /// <param name="number">
        /// </param>
        /// <param name="index">
        /// </param>
        /// <param name="value">
        /// </param>
        /// <returns></returns>
        void GetListEntry(
				char level, byte number, byte index, ref int    _value
				);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="level">
        /// </param>
        /// <param name="number">
        /// </param>
        /// <param name="size">
        /// </param>
        /// <returns></returns>
        void GetListSize(
				char level, byte number, ref byte   size
				);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="level">
        /// </param>
        /// <param name="number">
        /// </param>
        /// <param name="value">
        /// </param>
        /// <param name="min">
        /// </param>
        /// <param name="max">
        /// </param>
        /// <returns></returns>
        void GetOption(
				char level, byte number, ref int    _value, ref int    min, ref int    max
				);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="version">
        /// </param>
        /// <returns></returns>
        string GetVersion(
				ref string version
				);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="level">
        /// </param>
        /// <param name="number">
        /// </param>
        /// <param name="value">
        /// </param>
        /// <param name="key1">
        /// </param>
        /// <param name="key2">
        /// </param>
        /// <returns></returns>
        void SetOption(
				char level, byte number, int    _value, byte   key1, byte   key2
				);
    }
    
    /// <summary>
    /// The TreadmillOptions class represents a TreadmillOptions service on a device
    /// It implements the ISTreadmillOptions interface.
    /// </summary>
    public class TreadmillOptions :  ISTreadmillOptions
    {
        private XDOPLib.ILoadServiceCallback _serviceLoading;
        private XDOPLib.IService MyService;
        private bool SubscribedToServiceEvents = false;
        private object LockSubscribedToServiceEvents = new object();
    
        /// <summary>
        /// Indicate that something is going on behind the scenes...
        /// If you are using a GUI, you might want to indicate in the GUI, that something is going on (e.g. star a progressbar)
        /// </summary>
        /// <param name="serviceId">The identifier of the service that is in the loading process</param>
        /// <param name="startLoading">If true the service start loading, otherwise loading has finished</param>
        public event XDOPLib.ILoadServiceCallback ServiceLoading
        {
            // Synchronized locks on the instance, so add and remove do not race when several
            // threads subscribe at once.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add 
            {
                _serviceLoading += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            {
                _serviceLoading -= value;
            }
        }

        private void MyLoadServiceCallback(string serviceId, bool startLoading)
        {
            _serviceLoading?.Invoke(serviceId, startLoading);
        }
        #region variables

		// Service variables
        private Dictionary<string, object> MyVariableValues = new Dictionary<string, object>();

        #endregion
    
        /// <summary>
        /// Construct a generated service.
        /// </summary>
        /// <param name="service">The service is loaded if not already done and a connection is established to the event source.</param>
        public TreadmillOptions(XDOPLib.IService service)
        {
            int Version = 1;
            int ActualVersion;
            
            // The type identifier must end in ":<integer>"; everything before the last colon must
            // match this service exactly, and the trailing number is the device's version. If
            // there is no colon, LastIndexOf gives -1 and Substring(0, -1) throws before any
            // version check runs.
            if(!service.ServiceTypeIdentifier.Substring(0, service.ServiceTypeIdentifier.LastIndexOf(":")).Equals("urn:schemas-galdevia-org:service:TreadmillOptions"))
                throw new XDOPAPIException(1062);
            // For "urn:schemas-galdevia-org:service:TreadmillOptions:3" the text after the last
            // colon is "3", so ActualVersion is 3. A non-numeric suffix such as ":1a" fails the
            // parse and is rejected with the same error code as a wrong type.
            if(!Int32.TryParse(service.ServiceTypeIdentifier.Substring(service.ServiceTypeIdentifier.LastIndexOf(":")+1), out ActualVersion))
                throw new XDOPAPIException(1062);
            // The device may offer a newer version than this wrapper expects, never an older one:
            // device version 3 with Version 1 passes, device version 0 throws.
            if(Version>ActualVersion)
                throw new XDOPAPIException(1062);
            
            // The service is stored only after all checks pass, so a rejected identifier leaves no
            // handler attached to the device service.
            MyService = service;
            // Forwards the device's load start and finish notices to subscribers of
            // ServiceLoading; the handler stays attached for the lifetime of the service object.
            MyService.ServiceLoading += new XDOPLib.ILoadServiceCallback(MyLoadServiceCallback);
        }
    
        /// <summary>
        /// This one just describes the service (e.g. urn:schemas-upnp-org:service:SwitchPower:1)
        /// </summary>
        public static string CodeGeneratorServiceType { get { return "urn:schemas-galdevia-org:service:TreadmillOptions:1"; } }
        /// <summary>
        /// This one describes the service on the actual device (e.g. urn:schemas-upnp-org:service:SwitchPower:1
        /// or a higher minor version if the device implements a newer one)
        /// </summary>
        public string ServiceType { get { return MyService.ServiceTypeIdentifier; } }
        /// <summary>
        /// This one describes the service uuid, which uniquely identifies a service on a device.
        /// However if the device is powered down and up again this id might change (this is because this framework
        /// creates randomly generated ids).
        /// </summary>
        public string ServiceId { get { return MyService.Id; } }

        /// <summary>
        /// Test if the service implements a given service type and in a certain minor version.
        /// </summary>
        /// <param name="serviceType">the service type, e.g. urn:schemas-upnp-org:service:SwitchPower:1 <br/>
        /// or urn:schemas-upnp-org:service:SwitchPower:2</param>
        /// <returns>True if the service on the device implements the given class in this minor version 
        /// (e.g. the 1 is allowed to be higher on the device than the minor version you've given in the minor version tag)</returns>
        public bool IsServiceOfType(string serviceType)
        {
            // A null serviceType throws here rather than returning false; only an empty string
            // returns false.
            if(serviceType.Length<=0)
                return false;
            
            int LastColon = serviceType.LastIndexOf(":");
            if(LastColon<0)
                return false;
            
            string serviceIDWithoutMinorVersion = serviceType.Substring(0, LastColon);
            // The part before the last colon must match the device's exactly, and the given
            // version must be a number no higher than the device's: ":1" matches a device
            // reporting ":3", ":2" does not match one reporting ":1".
            int DeviceLastColon = MyService.ServiceTypeIdentifier.LastIndexOf(":");
            int GivenVersion;
            return MyService.ServiceTypeIdentifier.Substring(0, DeviceLastColon).Equals(serviceIDWithoutMinorVersion)
                && Int32.TryParse(serviceType.Substring(LastColon+1), out GivenVersion)
                && GivenVersion <= Int32.Parse(MyService.ServiceTypeIdentifier.Substring(DeviceLastColon+1));
        }
    
        /// <summary>
        /// Tells the underlying layers to load the service description and other things.
        /// You are not forced to explicitly load the service in your code,
        /// because most methods will invoke this method if they find out that the service isn't loaded yet.
        /// </summary>
        public void LoadService()
        {
            // Throws a NullReferenceException with a message rather than letting the call fail on
            // a null reference.
            if(MyService == null)
                throw new NullReferenceException("You must first connect to a device!");
            MyService.LoadService();
        }

        /// <summary>
        ///  Tells you, if the service description is already loaded.
        /// </summary>
        public bool ServiceLoaded { 
            get { 
                if(MyService == null)
                    throw new NullReferenceException("You must first connect to a device!");
            
                return MyService.ServiceLoaded; 
            } 
        }

        /// <summary>
        /// The service version, the service implements, and which is used in the code generation process (i.e. ServiceXdoc -s in of the service here)
        /// </summary>
        public int MajorVersion { get { return 1; } }
        /// <summary>
        /// The service version, the service implements, and which is used in the code generation process (i.e. ServiceXdoc -s in of the service here)
        /// </summary>
        public int MinorVersion { get { return 1; } }

        #region actions



		/// <summary>
		/// 
		/// GetListEntry
		/// </summary>
		/// <param name="level">
		/// </param>
		/// <param name="number">
		/// </param>
		/// <param name="index">
		/// </param>
		/// <param name="value">
		/// </param>
        public void GetListEntry(
				char level, byte number, byte index, ref int    _value
				)
        {
	        Dictionary<string, object> inParams = new Dictionary<string, object>();
	        Dictionary<string, object> outParams = new Dictionary<string, object>();

            inParams.Add("level", level);
            inParams.Add("number", number);
            inParams.Add("index", index);
            
			MyService.InvokeAction("GetListEntry", inParams, ref outParams);

            if (!outParams.ContainsKey("value"))
                throw new Exception("An out argument couldn't be mapped, action was: GetListEntry, Argument: _value");            
            // The out value is unboxed straight to int; if the service returns it boxed as any
            // other numeric type the cast throws InvalidCastException.
            _value = (int)outParams["value"];
        }
		/// <summary>
		/// 
		/// GetListSize
		/// </summary>
		/// <param name="level">
		/// </param>
		/// <param name="number">
		/// </param>
		/// <param name="size">
		/// </param>
        public void GetListSize(
				char level, byte number, ref byte   size
				)
        {
	        Dictionary<string, object> inParams = new Dictionary<string, object>();
	        Dictionary<string, object> outParams = new Dictionary<string, object>();

            inParams.Add("level", level);
            inParams.Add("number", number);
            
			MyService.InvokeAction("GetListSize", inParams, ref outParams);

            if (!outParams.ContainsKey("size"))
                throw new Exception("An out argument couldn't be mapped, action was: GetListSize, Argument: size");            
            // Unboxing requires the boxed value to be exactly a byte, not an int holding a small
            // number.
            size = (byte)outParams["size"];
        }
		/// <summary>
		/// 
		/// GetOption
		/// </summary>
		/// <param name="level">
		/// </param>
		/// <param name="number">
		/// </param>
		/// <param name="value">
		/// </param>
		/// <param name="min">
		/// </param>
		/// <param name="max">
		/// </param>
        public void GetOption(
				char level, byte number, ref int    _value, ref int    min, ref int    max
				)
        {
	        Dictionary<string, object> inParams = new Dictionary<string, object>();
	        Dictionary<string, object> outParams = new Dictionary<string, object>();

            inParams.Add("level", level);
            inParams.Add("number", number);
            
			MyService.InvokeAction("GetOption", inParams, ref outParams);

            // Each out argument is checked and assigned in turn, so if a later one is missing the
            // earlier ref parameters have already been overwritten when the exception is thrown.
            if (!outParams.ContainsKey("value"))
                throw new Exception("An out argument couldn't be mapped, action was: GetOption, Argument: _value");            
            _value = (int)outParams["value"];
            if (!outParams.ContainsKey("min"))
                throw new Exception("An out argument couldn't be mapped, action was: GetOption, Argument: min");            
            min = (int)outParams["min"];
            if (!outParams.ContainsKey("max"))
                throw new Exception("An out argument couldn't be mapped, action was: GetOption, Argument: max");            
            max = (int)outParams["max"];
        }
		/// <summary>
		/// 
		/// GetVersion
		/// </summary>
		/// <param name="version">
		/// </param>
        public string GetVersion(
				ref string version
				)
        {
	        Dictionary<string, object> inParams = new Dictionary<string, object>();
	        Dictionary<string, object> outParams = new Dictionary<string, object>();

			object retVal = MyService.InvokeAction("GetVersion", inParams, ref outParams);

            if (!outParams.ContainsKey("version"))
                throw new Exception("An out argument couldn't be mapped, action was: GetVersion, Argument: version");            
            // Both the out argument and the action's return value are passed back; retVal must be
            // a string or null, otherwise the cast throws.
            version = (string)outParams["version"];
            return (string)retVal;
        }
		/// <summary>
		/// 
		/// SetOption
		/// </summary>
		/// <param name="level">
		/// </param>
		/// <param name="number">
		/// </param>
		/// <param name="value">
		/// </param>
		/// <param name="key1">
		/// </param>
		/// <param name="key2">
		/// </param>
        public void SetOption(
				char level, byte number, int    _value, byte   key1, byte   key2
				)
        {
	        Dictionary<string, object> inParams = new Dictionary<string, object>();
	        Dictionary<string, object> outParams = new Dictionary<string, object>();

            inParams.Add("level", level);
            inParams.Add("number", number);
            inParams.Add("value", _value);
            inParams.Add("key1", key1);
            inParams.Add("key2", key2);
            
			// No out arguments are read, so any reply content from the device is discarded and
			// only an exception from InvokeAction signals failure.
			MyService.InvokeAction("SetOption", inParams, ref outParams);

            
        }
        #endregion

        private void XDOPServiceCallback(string reason, XDOPLib.IService service, string varName, object value)
        {
            // Ignores notifications meant for any other service object.
            if (!service.Equals(MyService))
                return;
            
            // Removing first and then adding keeps one entry per variable name and replaces the
            // old value, since Add on an existing key would throw.
            if (MyVariableValues.ContainsKey(varName))
                MyVariableValues.Remove(varName);
            MyVariableValues.Add(varName, value);
        }

    }
}
