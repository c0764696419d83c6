using System;
using System.Collections.Generic;
using System.Management;
using System.IO.Ports;
using braroRia.Lib.Communication.ezSerialPort;
using System.Threading;
using System.Linq;

namespace braroRia.norbeLor
{
    /// <summary>
    /// Shares one serial port behind a semaphore with one slot, so that an IsolatedRequest opens
    /// the port, makes one exchange and closes it again.
    /// </summary>
    public class ezCommLink
    {
        private const int maxPortWait = 200;//mS
        private Semaphore commSema;
        public SafeSerialPort ssp;

        private ezRequestBuilder protocol;
        private byte sessionId;

        public ezCommLink()
        {
            commSema = new Semaphore(1,1);
            sessionId = 0;
        }

        /// <summary>
        /// Waits up to maxWait ms for the slot, then opens the port. Returns false, holding
        /// nothing, when the wait times out.
        /// </summary>
        public bool ReservePort(int maxWait = maxPortWait)
        {
            if (ssp != null)
            {
                if (!commSema.WaitOne(maxWait))
                    return false;
                try
                {
                    if (!ssp.IsOpen)
                        ssp.Open();
                }
                catch
                {
                    commSema.Release();
                    throw;
                }
            }
            return true;
        }
        /// <summary>
        /// Only the holder of a successful ReservePort may call this.
        /// </summary>
        public void ReleasePort()
        {
            if (ssp != null)
            {
                if (ssp.IsOpen)
                    ssp.Close();
                commSema.Release();
            }
        }

        /// <summary>
        /// Used when each request must run alone with the port open only for its length.
        /// </summary>
        public ezRequestTrame IsolatedRequest(ezRequestTrame request)
        {
            // A slot still held elsewhere reads as a reply that never came.
            if (!ReservePort(maxPortWait))
                return new ezRequestTrame(0);
            try
            {
                return Request(request);
            }
            finally
            {
                ReleasePort();
            }
        }

        public ezRequestTrame Request(ezRequestTrame request)
        {
            return ezRequestBuilder.manageGetRequest(ssp, request);
        }


        /// <summary>
        /// Methode permettant de rechercher sur les COM qui peuvent être allouée dynamiquement les port du type STMicroelectronics Virtual COM Port. 
        /// </summary>
        /// <param name="portNameList"></param>
        /// <returns></returns>
        static public int SearchUsbBoxPort(out List<string> portNameList)
        {
            portNameList = new List<string>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from WIN32_SerialPort"))
            using (ManagementObjectCollection results = searcher.Get())
            {
                foreach (ManagementObject queryObj in results)
                {
                    using (queryObj)
                    {
                        string descri = (string)queryObj.GetPropertyValue("Description");
                        if (descri == "STMicroelectronics Virtual COM Port")
                        {
                            portNameList.Add((string)queryObj.GetPropertyValue("DeviceID"));
                        }
                    }
                }
            }
            return portNameList.Count;
        }

        public static SerialPort initPort(string portName)
        {
            try
            {
                SerialPort sp = new SerialPort(portName);
                if (sp.IsOpen)
                {
                    sp.Close();
                }
                sp.BaudRate = 57600;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;
                sp.DataBits = 8;
                sp.Handshake = Handshake.None;
                return sp;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
