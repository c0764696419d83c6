/*
 * Holds the dictionary description: a list of EntryDesc items giving, for each peripheral, index
 * and sub-index, the name, type, byte length and unit of a value. Entries come from an XML file or
 * stream, or from a C source table read by LoadCodeFile. toXml writes them back in the same
 * Entries/EntryDesc form that the XML loaders read. getEntryDesc is the key lookup that ezBox uses
 * to find entries it reads from the box, and Compare checks that two descriptions hold the same
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using braroRia.norbeLor;

namespace braroRia.ezDico
{
    public class DicoDesc
    {
        /// <summary>
        /// The loaders append to this list without clearing it, so loading twice into the same
        /// object duplicates the entries.
        /// </summary>
        public List<EntryDesc> entries = new List<EntryDesc>();


        public DicoDesc()
        {
            entries = new List<EntryDesc>();
        }
        public DicoDesc(string fileName)
        {
            entries = new List<EntryDesc>();
            LoadXml(fileName);
        }

        public DicoDesc(Stream stream)
        {
            entries = new List<EntryDesc>();
            LoadXml(stream);
        }

        /// <summary>
        /// Cette méthode permet de charger un fichier XML contenant la description du dictionnaire. 
        /// </summary>
        /// <param name="stream"></param>
        public void LoadXml(System.IO.Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            // A null stream is ignored silently and leaves the list as it was.
            if (stream != null)
            {
                // Any failure while parsing, including one bad attribute in a single EntryDesc, is
                // shown in a message box instead of being thrown. Entries added before the failure
                // stay in the list.
                try
                {
                    document.Load(stream);
                    XmlNodeList nodes = document.SelectNodes(".//Entries/EntryDesc");
                    //Iteration sur toutes les entrées. 
                    foreach (XmlNode n in nodes)
                    {
                        entries.Add(new EntryDesc(n));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                //Erreur lecture du dicoDesc.
            }
        }

        public void LoadXml(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            // A missing file is ignored silently; otherwise this behaves like the stream overload.
            if (File.Exists(fileName))
            {
                try
                {
                    document.Load(fileName);
                    XmlNodeList nodes = document.SelectNodes(".//Entries/EntryDesc");
                    //Iteration sur toutes les entrées. 
                    foreach (XmlNode n in nodes)
                    {
                        entries.Add(new EntryDesc(n));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                //Erreur lecture du dicoDesc.
            }
        }

        /// <summary>
        /// Cette methode est utilisé pour la conversion des fichiers dico.c et dicoSSpériph.c dans le 
        /// code des périph en version xml. 
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadCodeFile(string fileName)
        {
            //on test si jamais on arrive bien à lire le fichier
            if (File.Exists(fileName))
            {
                using (StreamReader strread = new StreamReader(fileName))
                {
                    string line = strread.ReadLine();
                    while (line != null)
                    {
                        // Each line is one table row: braces, spaces and double quotes are
                        // stripped and the rest is split on commas. Field 0 is the peripheral
                        // name, 1 the index, 2 the sub-index, 3 the type, 4 the length and 8 the
                        // name. A line with fewer than nine fields makes the indexing throw, and
                        // nothing in this method catches it.
                        line = line.Replace("{", "");
                        line = line.Replace("}", "");
                        line = line.Replace(" ", "");
                        line = line.Replace("\"", "");
                        string[] words = line.Split(',');
                        EntryDesc ed = new EntryDesc();
                        ed._idxPeriph = (ezDicoPeriph)Enum.Parse(typeof(ezDicoPeriph), words[0]);
                        // The trailing u of an unsigned C literal is removed before parsing, so 7u
                        // becomes 7.
                        ed._idx = ushort.Parse(words[1].Replace("u", ""));
                        ed._ssIdx = byte.Parse(words[2].Replace("u", ""));
                        ed._length = byte.Parse(words[4].Replace("u", ""));
                        // Strings map to t_s16 with a table size of 2, and byte tables map to
                        // t_hexChar with one element per byte of length. Any other e_ type is
                        // renamed to its t_ counterpart with size 1, for example e_u8 to t_u8; a
                        // name with no t_ counterpart makes Enum.Parse throw.
                        if (words[3] == "e_string")
                        {
                            ed._type = EntryType.t_s16;
                            ed._tabSize = 2;
                        }
                        else if (words[3] == "e_byteTab")
                        {
                            ed._type = EntryType.t_hexChar;
                            ed._tabSize = ed._length;
                        }
                        else
                        {
                            ed._type = (EntryType)Enum.Parse(typeof(EntryType), words[3].Replace("e_", "t_"));
                            ed._tabSize = 1;
                        }

                        // Unit and description are set to empty strings, and toXml later writes
                        // the empty description as a single space.
                        ed._name = words[8];
                        ed._unit = string.Empty;
                        ed.Desc = string.Empty;
                        entries.Add(ed);

                        line = strread.ReadLine(); 
                    }
                    //on ferme le fichier
                    strread.Close();
                }
            }
        }

        /// <summary>
        /// Returns the first entry that matches all three key parts, or null. ezBox relies on that
        /// null when the description lacks an entry.
        /// </summary>
        public EntryDesc getEntryDesc(ezDicoPeriph periph  ,ushort idx, byte ssIdx)
        {
            EntryDesc ed = null;
            foreach (EntryDesc temped in entries)
            {
                if (temped._idxPeriph == periph && temped._idx==idx && temped._ssIdx == ssIdx)
                {
                    ed = temped;
                    break;
                }
            }
            return ed;
        }

       



       public void toXml(string fileName )    
       {
           // The null encoding means UTF-8 output, and an existing file is overwritten.
           XmlTextWriter textWriter = new XmlTextWriter(fileName, null);
           textWriter.Formatting = Formatting.Indented;
           textWriter.WriteStartDocument(false);
         
           //racine
           textWriter.WriteStartElement("DicoDesc"); //1
           textWriter.WriteStartElement("Entries"); //2
           
           foreach (EntryDesc ed in entries)
           {
                textWriter.WriteStartElement("EntryDesc");
                textWriter.WriteAttributeString("idxPeriph", ed._idxPeriph.ToString());
                textWriter.WriteAttributeString("idx", ed._idx.ToString());
                textWriter.WriteAttributeString("ssIdx", ed._ssIdx.ToString());
                textWriter.WriteAttributeString("name", ed._name);
                // Arrays are written as type[size], for example t_u8[4], which the EntryDesc XML
                // constructor splits back into type and table size. A size of 1 is written as the
                // bare type.
                if (ed._tabSize == 1)
                    textWriter.WriteAttributeString("type", ed._type.ToString());
                else
                    textWriter.WriteAttributeString("type", ed._type.ToString() +"[" + ed._tabSize.ToString()+ "]");
                textWriter.WriteAttributeString("length", ed._length.ToString());
                textWriter.WriteAttributeString("unit", ed._unit);

                textWriter.WriteStartElement("Desc");
                // An empty description is written as one space, so reloading gives " " rather than
                // an empty string. Group and Module are not written, so a reloaded entry has them
                // as empty strings.
                if (ed.Desc == string.Empty)
                    textWriter.WriteValue(" ");
                else
                        textWriter.WriteValue(ed.Desc);   
                textWriter.WriteEndElement();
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
        /// True only when both lists have the same count and every entry here has a key match in
        /// dd; name, type and other fields are not compared. With duplicated keys, equal counts can
        /// still hide a key that exists only in dd.
        /// </summary>
        public bool Compare(DicoDesc dd)
        {
            bool res = true;
            if (entries.Count != dd.entries.Count)
            {
                res = false;
            }
            else
            {
                foreach (EntryDesc ed in entries)
                {
                    if (dd.getEntryDesc(ed._idxPeriph, ed._idx, ed._ssIdx) == null)
                        res = false;
                }
            }
            return res;
        }
    }
}
