/*
 * Unit tests that drive TreadmillOptions against an in-memory TreadmillDevice, one fact per test.
 * Each test builds a fresh device and seeds it with options or lists through AddOption or AddList
 * before wrapping it in TreadmillOptions. The tests cover binding by service type and version,
 * type matching, load notices, reading and writing options, reading lists, and the version query.
 */
using System;
using System.Collections.Generic;
using CodeGenerator;
using Stubs;
using XDOP.schemas_galdevia_org.service;
using Xunit;

namespace TreadmillOptionsTests
{
    /// <summary>
    /// One test a job, each through TreadmillOptions on the stand-in TreadmillDevice.
    /// </summary>
    public class TreadmillOptionsTests
    {
        /// <summary>
        /// Service type prefix without its version number; each test appends one, such as "1" or
        /// "3".
        /// </summary>
        private const string Type = "urn:schemas-galdevia-org:service:TreadmillOptions:";

        [Fact]
        public void BindChecksServiceTypeAndVersion()
        {
            // Versions 1 and 3 both bind, and the wrapper reports the device's full service type
            // and its Id.
            foreach (string version in new[] { "1", "3" })
            {
                TreadmillDevice device = new TreadmillDevice(Type + version, "1.0");
                TreadmillOptions options = new TreadmillOptions(device);
                Assert.Equal(Type + version, options.ServiceType);
                Assert.Equal(device.Id, options.ServiceId);
            }
            // A different service name, version 0 and a version with trailing letters must each be
            // refused at construction with error code 1062.
            foreach (string serviceType in new[] { "urn:schemas-galdevia-org:service:Treadmill:1", Type + "0", Type + "1a" })
            {
                XDOPAPIException error = Assert.Throws<XDOPAPIException>(() => new TreadmillOptions(new TreadmillDevice(serviceType, "1.0")));
                Assert.Equal(1062, error.HResult);
            }
        }

        [Fact]
        public void IsServiceOfTypeNeedsSameTypeAndNoHigherVersion()
        {
            // With a device of version 3, a check for an equal or lower version of the same type
            // passes.
            TreadmillOptions options = new TreadmillOptions(new TreadmillDevice(Type + "3", "1.0"));

            Assert.True(options.IsServiceOfType(Type + "3"));
            Assert.True(options.IsServiceOfType(Type + "1"));
            // A higher version, another type, a non-numeric version, an empty string and a bare
            // name must all fail; the type is passed as the assert message so a failure shows
            // which case broke.
            foreach (string serviceType in new[] { Type + "4", "urn:schemas-galdevia-org:service:Treadmill:1", Type + "x", "", "TreadmillOptions" })
                Assert.False(options.IsServiceOfType(serviceType), serviceType);
        }

        [Fact]
        public void LoadServiceSendsStartAndFinishNotices()
        {
            TreadmillDevice device = new TreadmillDevice(Type + "1", "1.0");
            TreadmillOptions options = new TreadmillOptions(device);
            List<string> notices = new List<string>();
            options.ServiceLoading += (serviceId, startLoading) => notices.Add(serviceId + " " + startLoading);
            // Before LoadService the wrapper must report the service as not loaded, since the
            // device sets its flag only in LoadService or on its first action.
            Assert.False(options.ServiceLoaded);

            options.LoadService();

            // Order matters: the start notice (True) must come before the finish notice (False),
            // and each must carry the device Id.
            Assert.Equal(new[] { device.Id + " True", device.Id + " False" }, notices);
            Assert.True(options.ServiceLoaded);
        }

        [Fact]
        public void GetOptionReadsValueMinAndMax()
        {
            TreadmillDevice device = new TreadmillDevice(Type + "1", "1.0");
            device.AddOption('S', 1, 8, 1, 20);
            TreadmillOptions options = new TreadmillOptions(device);
            int value = 0, min = 0, max = 0;

            options.GetOption('S', 1, ref value, ref min, ref max);

            Assert.Equal((8, 1, 20), (value, min, max));
            // The device writes no out values for S2, which it lacks; xUnit's Assert.Throws needs
            // exactly the type Exception, not a subclass, and the message must contain the given
            // text.
            Exception error = Assert.Throws<Exception>(() => options.GetOption('S', 2, ref value, ref min, ref max));
            Assert.Contains("couldn't be mapped", error.Message);
        }

        [Fact]
        public void SetOptionIsReadBack()
        {
            TreadmillDevice device = new TreadmillDevice(Type + "1", "1.0");
            device.AddOption('I', 2, 0, 0, 15);
            TreadmillOptions options = new TreadmillOptions(device);
            int value = 0, min = 0, max = 0;

            // The last two arguments are min and max; the device ignores them and checks 5 against
            // the stored range 0..15, so a value such as 16 would throw
            // ArgumentOutOfRangeException.
            options.SetOption('I', 2, 5, 0, 0);

            options.GetOption('I', 2, ref value, ref min, ref max);
            Assert.Equal(5, value);
        }

        [Fact]
        public void GetListSizeAndEntriesReadTheList()
        {
            TreadmillDevice device = new TreadmillDevice(Type + "1", "1.0");
            device.AddList('S', 1, 4, 8, 12);
            TreadmillOptions options = new TreadmillOptions(device);
            byte size = 0;
            int value = 0;
            List<int> entries = new List<int>();

            // For list S1 holding 4, 8 and 12, the device reports size 3, so the loop reads
            // indexes 0, 1 and 2 in order.
            options.GetListSize('S', 1, ref size);
            for (byte index = 0; index < size; index++)
            {
                options.GetListEntry('S', 1, index, ref value);
                entries.Add(value);
            }

            Assert.Equal(new[] { 4, 8, 12 }, entries);
        }

        [Fact]
        public void GetVersionGivesOutArgumentAndReturnValue()
        {
            TreadmillOptions options = new TreadmillOptions(new TreadmillDevice(Type + "1", "2.4.1"));
            string version = null;

            // The device sets the out value and returns the same string, so both must equal the
            // version given to the device.
            Assert.Equal("2.4.1", options.GetVersion(ref version));
            Assert.Equal("2.4.1", version);
        }
    }
}
