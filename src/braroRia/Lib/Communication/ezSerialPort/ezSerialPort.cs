/*
 * Finds the serial ports that belong to the device and wraps SerialPort so callers can watch its
 * traffic. The searcher asks WMI's Win32_SerialPort class for every port and keeps the DeviceID of
 * those whose Description matches one fixed string. If none match, it falls back to every port
 * name the system reports. SafeSerialPort guards Open and Close on IsOpen, and its Write and
 * ReadByte raise events after the underlying I/O runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Management;

namespace braroRia.Lib.Communication.ezSerialPort
{
    public static class ezPortSearcher
    {
        
        // Vérifier l'existence d'un port ezFixe ou ezUsb
        public static List<string> searchezUsbPort()
        {
            List<string> port = new List<string>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from WIN32_SerialPort"))
            using (ManagementObjectCollection results = searcher.Get())
            {
                foreach (ManagementObject obj in results)
                {
                    using (obj)
                    {
                        string desc = (string)obj.GetPropertyValue("Description");
                        if (desc == "STMicroelectronics Virtual COM Port")
                        {
                            port.Add((string)obj.GetPropertyValue("DeviceID"));
                        }
                    }
                }
            }

            // Only when no matching device was found is the list filled with all port names. A
            // lone result is then padded with a blank entry, so the list holds two items.
            if (port.Count == 0)
            {
                string[] ports = SerialPort.GetPortNames();
                foreach (string str in ports)
                    port.Add(str);
                if(port.Count == 1)
                    port.Add("  ");
            }
            return port;
        }
    }

    public class SafeSerialPort : SerialPort
    {
        public event writeEventHandler writeEvent;
        public event readEventHandler readEvent;

        new public void Open()
        {
            if (!this.IsOpen)
            {
                base.Open(); 
                // Finalization of the base stream is suppressed while the port is open and
                // restored just before base.Close, so these two calls must stay paired.
                GC.SuppressFinalize(this.BaseStream);
            }
            
        }

        new public void Close()
        {
            if (this.IsOpen)
            {
                GC.ReRegisterForFinalize(this.BaseStream);
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // An exception from disposing the base port is printed to the console and not
            // rethrown.
            try
            {
                base.Dispose(disposing);
            }catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// These methods hide the base ones rather than override them, so the events fire only when
        /// the call is made through a SafeSerialPort reference.
        /// </summary>
        new public void Write(byte[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
            if (this.writeEvent != null)
                this.writeEvent(this, buffer, offset, count);
        }

        new public int ReadByte()
        {
            int res;
            
            res = base.ReadByte();
            if (this.readEvent != null)
                this.readEvent(this, (byte)res);
            return res;
        }

    }
}
