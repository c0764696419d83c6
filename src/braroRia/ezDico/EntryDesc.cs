/*
 * Describes one dictionary entry: the peripheral, index and sub-index that address it, its byte
 * length, element type and table size, plus name, unit and descriptive text. It can be built from
 * fields directly or from an EntryDesc XML element, the form that DicoDesc loads and writes.
 */
using System;
using System.Xml;
using braroRia.norbeLor;


namespace braroRia.ezDico
{
    public class EntryDesc
    {
        //informations communes.
        public string _name;
        public ezDicoPeriph _idxPeriph;
        private ushort idx;
        public ushort _idx
        {
            get
            {
                return idx;
            }
            set
            {
                idx = value;
            }
        }
        public byte _ssIdx;

        /// <summary>
        /// The number of bytes read from or written to the box for this entry; ezBox copies exactly
        /// this many bytes out of a reply.
        /// </summary>
        public byte _length;
        public string _unit;
        public string Desc;
        public string Group;
        public string Module;

        public EntryType _type;
        /// <summary>
        /// The number of elements of _type; 1 for a scalar.
        /// </summary>
        public ushort _tabSize;
        
        /// <summary>
        /// constructor
        /// </summary>
        public EntryDesc() { }

        /// <summary>
        /// Construteur
        /// </summary>
        /// <param name="p"></param>
        /// <param name="id"></param>
        /// <param name="ssId"></param>
        /// <param name="len"></param>
        /// <param name="typ"></param>
        /// <param name="tab"></param>
        public EntryDesc(ezDicoPeriph p, UInt16 id, byte ssId, byte len,  EntryType typ, UInt16 tab = 1)
        {
            _idxPeriph = p;
            _idx = id;
            _ssIdx = ssId;
            _length=len;
            _type=typ;
            _tabSize=tab;
        }

        /// <summary>
        /// Constructeur à partir d'une description XML 
        /// Format:
        ///  <EntryDesc idxPeriph="e_CmdMSP" idx="7" ssIdx="0"  name="MSP_eBox_CtrlMode"     type="t_u8"       length="1" unit=""     r="20" w="0" />
        /// </summary>
        /// <param name="xn"></param>
        public EntryDesc(XmlNode xn)
        {
            // A null node, or one not named EntryDesc, leaves every field at its default.
            if (xn != null)
            {
                if (xn.Name == "EntryDesc")
                {
                    // name, idxPeriph, idx, ssIdx, length, type and unit are required: if one is
                    // missing, GetNamedItem returns null and the .Value access throws. The numeric
                    // fields must fit a ushort or a byte.
                    _name = xn.Attributes.GetNamedItem("name").Value;
                    _idxPeriph = (ezDicoPeriph)Enum.Parse(typeof(ezDicoPeriph), xn.Attributes.GetNamedItem("idxPeriph").Value); 
                    _idx = ushort.Parse(xn.Attributes.GetNamedItem("idx").Value);
                    _ssIdx = byte.Parse(xn.Attributes.GetNamedItem("ssIdx").Value);
                    _length = byte.Parse(xn.Attributes.GetNamedItem("length").Value);
                    string text = xn.Attributes.GetNamedItem("type").Value;
                    // A type such as t_u8[4] is split at the bracket into type t_u8 and table size
                    // 4; without brackets the size is 1.
                    if (text.EndsWith("]"))
                    {
                        this._type = (EntryType)Enum.Parse(typeof(EntryType), text.Split('[')[0]);     
                        this._tabSize = ushort.Parse(text.Split('[')[1].Split(']')[0]);
                    }
                    else
                    {
                        _type = (EntryType)Enum.Parse(typeof(EntryType), text); 
                        _tabSize = 1;
                    }
                    _unit = xn.Attributes.GetNamedItem("unit").Value;
                    // The Desc child is required in the same way. Group and Module are optional
                    // and fall back to empty strings.
                    Desc = xn.SelectSingleNode("./Desc").InnerText;

                    XmlNode groupNode = xn.SelectSingleNode("./Group");
                    if (groupNode != null)
                        Group = groupNode.InnerText;
                    else
                        Group = "";

                    XmlNode moduleNode = xn.SelectSingleNode("./Module");
                    if (moduleNode != null)
                        Module = moduleNode.InnerText;
                    else
                        Module = "";

                    
                }
            }
        }

        /// <summary>
        /// Accepts every configuration value; the argument is not inspected.
        /// </summary>
        public bool isValid(EntryConf conf)
        {
            return true;
        }
    }
}
