// Example: the TreadmillOptions service on the stand-in treadmill device from stubs/.
using System;
using Stubs;
using XDOP.schemas_galdevia_org.service;

// The service type ends in version 1, and "1.0.3" is the string that GetVersion later reports.
TreadmillDevice device = new TreadmillDevice("urn:schemas-galdevia-org:service:TreadmillOptions:1", "1.0.3");
// The arguments after level and number are value, min and max: option S1 starts at 8 within 1..20.
device.AddOption('S', 1, 8, 1, 20);
device.AddOption('I', 2, 0, 0, 15);
// List S1 gets three entries, so GetListSize below reports 3.
device.AddList('S', 1, 4, 8, 12);

TreadmillOptions options = new TreadmillOptions(device);
options.ServiceLoading += (serviceId, startLoading) =>
    Console.WriteLine("ServiceLoading " + serviceId + ": " + (startLoading ? "start" : "finish"));
// The handler is attached before this call so that it can print the notices sent while loading.
options.LoadService();

Console.WriteLine("ServiceType: " + options.ServiceType);
Console.WriteLine("ServiceId: " + options.ServiceId);
Console.WriteLine("ServiceLoaded: " + options.ServiceLoaded);
Console.WriteLine("IsServiceOfType(" + TreadmillOptions.CodeGeneratorServiceType + "): " + options.IsServiceOfType(TreadmillOptions.CodeGeneratorServiceType));

string version = null;
Console.WriteLine("GetVersion: " + options.GetVersion(ref version) + " (out " + version + ")");

int value = 0, min = 0, max = 0;
options.GetOption('S', 1, ref value, ref min, ref max);
Console.WriteLine("Option S1: " + value + " (" + min + ".." + max + ")");
options.GetOption('I', 2, ref value, ref min, ref max);
Console.WriteLine("Option I2: " + value + " (" + min + ".." + max + ")");
// The 0, 0 given for min and max are ignored by the device, which checks 5 against the stored
// range 0..15 and accepts it.
options.SetOption('I', 2, 5, 0, 0);
options.GetOption('I', 2, ref value, ref min, ref max);
Console.WriteLine("Option I2 after SetOption 5: " + value + " (" + min + ".." + max + ")");

byte size = 0;
options.GetListSize('S', 1, ref size);
// Entries are read by index from 0 up to size minus 1, here 0, 1 and 2.
for (byte index = 0; index < size; index++)
{
    options.GetListEntry('S', 1, index, ref value);
    Console.WriteLine("List S1[" + index + "]: " + value);
}
