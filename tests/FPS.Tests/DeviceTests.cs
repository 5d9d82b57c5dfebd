// clsFPS calls about the device: its registration with the FPS service, and the reason fingerprinted (RFP) kept per
// device and per device and user.
using System;
using Xunit;

namespace FPS.Tests
{
    /// <summary>
    /// Joins the xUnit collection "Server", so these tests share one ServerFixture with the other
    /// classes in that collection and do not run in parallel with them.
    /// </summary>
    [Collection ("Server")]
    public class DeviceTests
    {
        readonly clsFPS m_oFPS;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a device name made from a
        /// fresh GUID. Registrations and RFP settings that other tests leave on the shared server
        /// cannot reach these assertions.
        /// </summary>
        readonly string m_sDevice = "DEV-" + Guid.NewGuid ().ToString ("N");

        public DeviceTests (ServerFixture oServer)
        {
            m_oFPS = oServer.Client ();
        }

        [Fact]
        public void DeviceRegistration_ResultsAnswerForTheRegisteredMachineOnly ()
        {
            bool bPending = true;
            // The device has not been registered yet, so the call is expected to return 1 and
            // leave the reason in LastError.
            Assert.Equal (1, m_oFPS.DeviceRegistrationResults (m_sDevice, ref bPending));
            Assert.Equal ("Device " + m_sDevice + " is not registered.", m_oFPS.LastError ());

            Assert.Equal (0, m_oFPS.DeviceRegistration ("MACHINE-1", "Android", "FINGERS", m_sDevice, "Evolution"));
            Assert.Equal (0, m_oFPS.DeviceRegistrationResults (m_sDevice, ref bPending));
            Assert.False (bPending);

            // Reset to true so that the check after the Ex call shows that this call, and not the
            // earlier one, cleared the flag.
            bPending = true;
            Assert.Equal (0, m_oFPS.DeviceRegistrationResultsEx (m_sDevice, "MACHINE-1", ref bPending));
            Assert.False (bPending);
            // The device is registered to MACHINE-1, so asking for it under MACHINE-2 is refused.
            Assert.Equal (1, m_oFPS.DeviceRegistrationResultsEx (m_sDevice, "MACHINE-2", ref bPending));
            Assert.Equal ("Device " + m_sDevice + " is registered to another machine.", m_oFPS.LastError ());
        }

        [Fact]
        public void RFP_IsKeptPerDevice_AndPerDeviceAndUser ()
        {
            int iRFPNum = 0;
            string[] sRFPs = null;
            Assert.Equal (0, m_oFPS.SearchRFPs (ref iRFPNum, ref sRFPs));
            // The count, and the codes 001 to 016, come from the data the fixture's server loaded.
            Assert.Equal (16, iRFPNum);
            Assert.Equal (new[] { "001", "016" }, new[] { sRFPs[0], sRFPs[15] });

            string sRFP = null;
            Assert.Equal (0, m_oFPS.RFPGet (m_sDevice, ref sRFP));
            // A device that has never had an RFP set reads back 003.
            Assert.Equal ("003", sRFP);

            Assert.Equal (0, m_oFPS.RFPSet (m_sDevice, "005"));
            Assert.Equal (0, m_oFPS.RFPGet (m_sDevice, ref sRFP));
            Assert.Equal ("005", sRFP);
            // No per-user value has been set yet, so the device-and-user read gives the device's
            // value, 005.
            Assert.Equal (0, m_oFPS.RFPGetDU (m_sDevice, "FINGERS", ref sRFP));
            Assert.Equal ("005", sRFP);

            // Setting the per-user value changes only that pair: the user then reads 011, while
            // the device alone still reads 005.
            Assert.Equal (0, m_oFPS.RFPSetDU (m_sDevice, "FINGERS", "011"));
            Assert.Equal (0, m_oFPS.RFPGetDU (m_sDevice, "FINGERS", ref sRFP));
            Assert.Equal ("011", sRFP);
            Assert.Equal (0, m_oFPS.RFPGet (m_sDevice, ref sRFP));
            Assert.Equal ("005", sRFP);

            // A code outside the list of searchable RFPs is refused with 1.
            Assert.Equal (1, m_oFPS.RFPSet (m_sDevice, "099"));
            Assert.Equal ("Unknown RFP 099.", m_oFPS.LastError ());
        }
    }
}
