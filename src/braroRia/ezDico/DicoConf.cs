/*
 * Holds a device configuration as a flat list of EntryConf values, each keyed by peripheral, index
 * and sub-index, and loads or saves it as XML with Entries/EntryConf elements. The XML constructor
 * and toXml use the same attribute names, so a saved file can be read back in. getEntryConf is the
 * lookup used by CompareTo and by callers such as ezBox.setConfigChangeOnly. It returns the first
 * match, so when a key is duplicated the later entries are hidden.
 */
using System.Collections.Generic;
using System.Xml;
using braroRia.norbeLor;

namespace braroRia.ezDico
{
    public class DicoConf
    {
        /// <summary>
        /// Public, and filled directly by ezBox. Entries keep insertion order and duplicates are
        /// not rejected.
        /// </summary>
        public List<EntryConf> _entries;

        public DicoConf()
        {
            _entries = new List<EntryConf>();
        }

        public DicoConf(string fileName)
        {
            _entries = new List<EntryConf>();
            XmlDocument doc = new XmlDocument();
            // A null resolver means no external entities or DTDs are fetched while loading.
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlNodeList nodes = doc.SelectNodes(".//Entries/EntryConf");
            // iteration sur toutes les entrées.
            foreach (XmlNode node in nodes)
            {
                _entries.Add(new EntryConf(node));
            }
        }

        /// <summary>
        /// Builds a new list and copies each entry through EntryConf's copy constructor, so adding
        /// or removing entries in one object leaves the other untouched.
        /// </summary>
        public DicoConf(DicoConf copy)
        {
            _entries = new List<EntryConf>();
            foreach (EntryConf ec in copy._entries)
            {
                _entries.Add(new EntryConf(ec));
            }
        }

        /// <summary>
        /// Methode pour récupérer un élément en connaissant son index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public EntryConf getEntryConf(ezDicoPeriph periph , ushort idx, byte ssIdx)
        {
            // Linear scan for the first entry whose peripheral, index and sub-index all match;
            // returns null when none does.
            EntryConf ret = null;
            foreach (EntryConf ec in _entries)
            {
                if (ec.eDesc._idxPeriph == periph && ec.eDesc._idx == idx && ec.eDesc._ssIdx==ssIdx)
                {
                    ret = ec;
                    break;
                }
            }
            return ret;
        }


        public void addEntryConf(EntryConf ec)
        {
            _entries.Add(ec);
        }

        public void toXml(string fileName)
        {
            // A null encoding makes the writer emit UTF-8, and an existing file is overwritten.
            XmlTextWriter textWriter = new XmlTextWriter(fileName, null);
            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument(false);
            //commentaire
            textWriter.WriteComment("Ceci est un commentaire");
            //racine
            textWriter.WriteStartElement("DicoConf"); //1
            textWriter.WriteStartElement("Entries"); //2

            foreach (EntryConf ec in _entries)
            {
                // Each entry becomes one empty EntryConf element whose attributes carry the key
                // and the value text from getValueString.
                textWriter.WriteStartElement("EntryConf");
                textWriter.WriteAttributeString("idxPeriph", ec.eDesc._idxPeriph.ToString());
                textWriter.WriteAttributeString("value", ec.getValueString());
                textWriter.WriteAttributeString("ssIdx", ec.eDesc._ssIdx.ToString());
                textWriter.WriteAttributeString("idx", ec.eDesc._idx.ToString());
                textWriter.WriteEndElement();
            }
            //fin des balises freres
            textWriter.WriteEndElement();
            //fin de toutes les balises.......
            textWriter.WriteEndElement();

            //on vide le reste du buffer unicode en fichier texte
            textWriter.Flush();
            //on ferme le fichier
            textWriter.Close();
        }

        /// <summary>
        /// Checks dc against this object: each entry of dc is looked up here, and a differing value
        /// string makes the result false. An entry missing here only counts when All is true, and
        /// entries that exist only here are never checked. Example: this holds {A=1, B=2} and dc
        /// holds {A=1, C=5}; with All false the result is true, with All true it is false.
        /// </summary>
        public bool CompareTo(DicoConf dc , bool All = false)
        {
            bool res = true;
            EntryConf ec2;
            foreach (EntryConf ec in dc._entries)
            {
                ec2 = getEntryConf(ec.eDesc._idxPeriph ,  ec.eDesc._idx , ec.eDesc._ssIdx);
                if (ec2 == null)
                {
                    if (All)
                    {
                        res = false;    
                    }
                }
                else
                {
                    if (ec.getValueString() != ec2.getValueString())
                        res = false;
                }

            }
            return res;
        }
    }
}
