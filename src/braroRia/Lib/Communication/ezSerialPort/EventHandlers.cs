/*
 * Delegate signatures for a port selector's selection change and for byte-level read and write
 * notifications.
 */
using System.Windows.Forms;

namespace braroRia.Lib.Communication.ezSerialPort
{
  public delegate void OnSelectedPortChangeHandler(SerialPortSelector_Comp sender, string serialPortName);
  public delegate void readEventHandler(object sender, byte readData);
  public delegate void writeEventHandler(object sender, byte[] buffer, int offset, int count);
}
