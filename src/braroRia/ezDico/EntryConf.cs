/*
 * Holds the value configured for one dictionary entry as text and converts it to and from the
 * entry's little-endian byte layout. The layout is set by the entry's type, length and array size.
 * In the text, array elements are separated by ';', except for hex-char entries, which are one run
 * of two hex digits per byte. setValueString and setValueByteTab raise OnValueChange, while the
 * strValueEdit setter only marks the status as Edit. An instance can also be built from an
 * EntryConf XML node that carries the entry key and its value.
 */
using System;
using System.Xml;
using braroRia.norbeLor;

namespace braroRia.ezDico
{
    public class EntryConf
    {
        public enum ValueStatusType
        {
            Inconnu = 0,
            Ram,
            Flash,
            Edit
        }
        
        public EntryDesc eDesc;
        public ValueStatusType valueStatut;

        private string _strValue;
        /// <summary>
        /// Marks the status Edit only when the text actually differs, and raises no OnValueChange,
        /// unlike setValueString.
        /// </summary>
        public string strValueEdit
        {
            get { return _strValue; }
            set 
            {
                if (_strValue != value)
                {
                    this.valueStatut = ValueStatusType.Edit;
                }
                _strValue = value; 
            }
        }

        public event EventHandler OnValueChange;


        private void CallOnValueChange()
        {
            if (OnValueChange != null)
                OnValueChange(this, null);            
        }


        public EntryConf(EntryDesc desc)
        {            
            this.eDesc = desc;
            this._strValue = "";
            this.valueStatut = ValueStatusType.Inconnu;
        }

        /// <summary>
        /// valueStatut is not copied, so it keeps the enum default of 0, which is Inconnu.
        /// </summary>
        public EntryConf(EntryConf copy)
        {            
            this._strValue = copy._strValue;
            this.eDesc = copy.eDesc;
        }

        /// <summary>
        /// Only the key fields and the value are read; the other EntryDesc fields keep their
        /// defaults. A null node or a node with another name leaves _strValue null. A missing
        /// attribute or unparsable text throws.
        /// </summary>
        public EntryConf(XmlNode xn)
        {
            this.eDesc = new EntryDesc();
            if (xn != null)
            {
                if (xn.Name == "EntryConf")
                {
                    this.eDesc._idxPeriph = (ezDicoPeriph)Enum.Parse(typeof(ezDicoPeriph), xn.Attributes.GetNamedItem("idxPeriph").Value);
                    this.eDesc._idx = UInt16.Parse(xn.Attributes.GetNamedItem("idx").Value);
                    this.eDesc._ssIdx = Byte.Parse(xn.Attributes.GetNamedItem("ssIdx").Value);
                    this._strValue = xn.Attributes.GetNamedItem("value").Value;                    
                }
            }
        }


        public string getValueString()
        {
            return this._strValue;
        }

        /// <summary>
        /// Fills a buffer of eDesc._length bytes. Element i of width w goes at w*i, low byte first.
        /// For example, t_u16 "258;1" gives 02 01 01 00. An element past the buffer throws
        /// IndexOutOfRangeException.
        /// </summary>
        public byte[] getValueByteTab()
        {
            byte[] res = new byte[eDesc._length];
            int i = 0;
            string data;
            if (eDesc._type != EntryType.t_hexChar)
            {
                string[] strTab = _strValue.Split(new char[] { ';' });
                foreach (string str in strTab)
                {                
                    data = str;
                    switch (eDesc._type)
                    {
                        case EntryType.t_bool:
                            if (Boolean.Parse(data))
                                res[i] = 1;
                            else
                                res[i] = 0;
                            break;
                        case EntryType.t_char:
                            // Types with an empty case leave their bytes at zero, but i still
                            // advances.
                            break;
                        case EntryType.t_u8:
                            res[i] = Byte.Parse(data);
                            break;
                        case EntryType.t_s8:
                            // The signed value keeps its two's-complement bits, so "-1" is stored
                            // as 0xFF.
                            res[i] = (byte)SByte.Parse(data);
                            break;
                        case EntryType.t_u16:
                            res[2 * i + 1] = (byte)((UInt16.Parse(data) >> 8) & 0xFF);
                            res[2 * i] = (byte)((UInt16.Parse(data)) & 0xFF);
                            break;
                        case EntryType.t_s16:
                            res[2 * i + 1] = (byte)((Int16.Parse(data) >> 8) & 0xFF);
                            res[2 * i] = (byte)((Int16.Parse(data)) & 0xFF);
                            break;
                        case EntryType.t_u32:
                            res[4 * i + 3] = (byte)((UInt32.Parse(data) >> 24) & 0xFF);
                            res[4 * i + 2] = (byte)((UInt32.Parse(data) >> 16) & 0xFF);
                            res[4 * i + 1] = (byte)((UInt32.Parse(data) >> 8) & 0xFF);
                            res[4 * i] = (byte)((UInt32.Parse(data)) & 0xFF);
                            break;
                        case EntryType.t_s32:
                            res[4 * i + 3] = (byte)((Int32.Parse(data) >> 24) & 0xFF);
                            res[4 * i + 2] = (byte)((Int32.Parse(data) >> 16) & 0xFF);
                            res[4 * i + 1] = (byte)((Int32.Parse(data) >> 8) & 0xFF);
                            res[4 * i] = (byte)((Int32.Parse(data)) & 0xFF);
                            break;
                        case EntryType.t_float:
                            break;
                        case EntryType.t_string:
                            break;
                        case EntryType.t_byteTab:
                            break;
                        case EntryType.t_mem:
                            break;
                        default:
                            break;
                    }
                    i++;
                }
            }
            else
            {
                data = _strValue;
                // An odd-length string is padded on the right, so "ABC" becomes "ABC0" and yields
                // AB C0. A non-hex character makes Uri.FromHex throw.
                if (data.Length % 2 != 0) 
                {
                    data += "0";
                }
                for (int j = 1; j < data.Length; j+=2)
                {
                    res[(j-1)/2] = (byte)(Uri.FromHex(data[j-1]) * 16 + Uri.FromHex(data[j]));
                }
            }
            return res;
        }


        public void setValueString(string value)
        {
            this._strValue = value;
            this.CallOnValueChange();
        }

        /// <summary>
        /// Reverses getValueByteTab. It reads _tabSize elements of w bytes each, so bTab needs at
        /// least w*_tabSize bytes.
        /// </summary>
        public void setValueByteTab(byte[] bTab)
        {
            string str = "";
            if (eDesc._type != EntryType.t_hexChar)
            {
                for (int i = 0; i < eDesc._tabSize; i++)
                {
                    if (i != 0)
                        str += ";";
                    switch (eDesc._type)
                    {
                        case EntryType.t_bool:
                            if (bTab[i] == 0)
                                str += false.ToString();
                            else
                                str += true.ToString();
                            break;
                        case EntryType.t_char:
                            break;
                        case EntryType.t_u8:
                            str += bTab[i].ToString();
                            break;
                        case EntryType.t_s8:
                            str += ((SByte)bTab[i]).ToString();
                            break;
                        case EntryType.t_u16:
                            UInt16 data = (UInt16)((bTab[2 * i + 1] << 8) + bTab[2 * i]);
                            str += data.ToString();
                            break;
                        case EntryType.t_s16:
                            // The sum is built as an int and narrowed. Bytes FE FF give 65534,
                            // which becomes -2 as Int16.
                            Int16 data2 = (Int16)((bTab[2 * i + 1] << 8) + bTab[2 * i]);
                            str += data2.ToString();
                            break;
                        case EntryType.t_u32:
                            UInt32 data3 =((UInt32)bTab[4 * i + 3] << 24) + ((UInt32)bTab[4 * i + 2] << 16) + ((UInt32)bTab[4 * i + 1] << 8) + bTab[4 * i];
                            str += data3.ToString();
                            break;
                        case EntryType.t_s32:
                            // The top byte shifted by 24 wraps into the sign bit, so FF FF FF FF
                            // decodes as -1.
                            Int32 data4 = ((Int32)bTab[4 * i + 3] << 24) + ((Int32)bTab[4 * i + 2] << 16) + (bTab[4 * i + 1] << 8) + bTab[4 * i];
                            str += data4.ToString();
                            break;
                        case EntryType.t_float:
                            break;
                        case EntryType.t_string:
                            break;
                        case EntryType.t_byteTab:
                            break;
                        case EntryType.t_mem:
                            break;
                        default:
                            break;
                    }
                }
            }
            else //t_hexChar
            {
                str = "";
                // For hex-char entries, _tabSize counts bytes, each written as two uppercase
                // digits. For example, {0xAB, 0x01} becomes "AB01".
                for (int i = 0; i < eDesc._tabSize; i++)
                {
                    str += bTab[i].ToString("X2");
                }

            }
            if (this._strValue != str)
            {
                this._strValue = str;
            }
            // Raised even when the string is unchanged. valueStatut is not updated here.
            this.CallOnValueChange();
        }

    }
}
