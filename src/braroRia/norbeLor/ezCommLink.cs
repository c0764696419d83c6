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
        /// The port is opened before the wait. If the wait times out after maxWait ms, the result
        /// is ignored and the call goes ahead without holding the slot.
        /// </summary>
        public void ReservePort(int maxWait = maxPortWait)
        {
            if (ssp != null)
            {
                if (!ssp.IsOpen)
                    ssp.Open();
                commSema.WaitOne(maxWait);
            }
        }
        /// <summary>
        /// Release is called even when ReservePort timed out. If that raises the count past 1,
        /// Semaphore throws SemaphoreFullException.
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
            ReservePort(maxPortWait);
            ezRequestTrame result = Request(request);
            ReleasePort();
            return result;
        }

        public ezRequestTrame Request(ezRequestTrame request)
        {
            ezRequestTrame reqt_rsp = ezRequestBuilder.manageGetRequest(ssp, request);
            return reqt_rsp;
        }


        /// <summary>
        /// Methode permettant de rechercher sur les COM qui peuvent être allouée dynamiquement les port du type STMicroelectronics Virtual COM Port. 
        /// </summary>
        /// <param name="portNameList"></param>
        /// <returns></returns>
        static public int SearchUsbBoxPort(out List<string> portNameList)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from WIN32_SerialPort");

            portNameList = new List<string>();

            foreach (ManagementObject queryObj in searcher.Get())
            {
                string descri = (string)queryObj.GetPropertyValue("Description");
                if (descri == "STMicroelectronics Virtual COM Port")
                {
                    portNameList.Add((string)queryObj.GetPropertyValue("DeviceID"));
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
