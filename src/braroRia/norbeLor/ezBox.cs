/*
 * Talks to a box over a serial port using the dictionary description. A read builds a get request
 * for an entry, sends it and copies the value bytes out of the reply; a write sends a set request
 * and waits for an acknowledge; each is tried up to maxNumberOfRetry times. Whole configurations
 * are read into a DicoConf or pushed from one, optionally sending only the entries whose value
 * text differs. The useSession flag sets the request framing and the reply offset for every call,
 * and SearchCommType and SearchCommTypeBox overwrite it while probing, so they decide the framing
 * for later calls.
 */
using braroRia.ezDico;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Management;

namespace braroRia.norbeLor
{
    public class ezBox
    {
        /// <summary>
        /// The default description used by getConfig when no other is given, and by the probing
        /// methods to find the software index entries.
        /// </summary>
        private DicoDesc _dicoDesc;

        /// <summary>
        /// When true, replies carry the value at byte 8, otherwise at byte 4. It is passed to every
        /// request builder and to every ack check.
        /// </summary>
        public bool useSession;
        /// <summary>
        /// The number of attempts per entry for reads and writes; a value of zero or less means no
        /// request is sent at all.
        /// </summary>
        public short maxNumberOfRetry;
        /// <summary>
        /// Filled by the probing methods from the software index entry; set to 0 when that entry is
        /// missing or its text is not an integer.
        /// </summary>
        public int indiceSoft;
        public int ssindiceSoft;

        public ezBox(DicoDesc dico, bool useSession = false)
        {
            _dicoDesc = dico;
            this.useSession = useSession;
            maxNumberOfRetry = 10;
        }


        /// <summary>
        /// This call guarantee a full lecture of eBox Dico Conf..
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public DicoConf getConfig(SerialPort sp, DicoDesc dicoToRead = null)
        {
            // Entries the box does not answer within the retries are left out, so the result can
            // hold fewer entries than the description. Every entry kept is marked as Ram.
            DicoConf dicoconf = new DicoConf();
            List<EntryDesc> entries;
            if (dicoToRead == null)
                entries = _dicoDesc.entries;
            else
                entries = dicoToRead.entries;

            for (int i = 0; i < entries.Count(); i++)
            {
                EntryDesc ed = entries.ElementAt(i);
                
                //On itère sur tous les éléments présent dans le dictionnaire:
                EntryConf ec = getEntryConfig(ed, sp);
                if (ec != null)
                {
                    ec.valueStatut = EntryConf.ValueStatusType.Ram;
                    dicoconf.addEntryConf(ec);
                }
                else
                {
                    //Toutes les entrées définies dans le dictionnaire n'existent pas dans la box. C'est un problème de version.
                    //On laisse tomber l'entrée.
                }
            }
            return dicoconf;
        }
        /// <summary>
        /// Refreshes each entry of dico in place from the box. Entries that get no valid reply have
        /// their value cleared and are marked Inconnu, and a null dico does nothing.
        /// </summary>
        public void MajConfig(SerialPort sp,DicoConf dico)
        {
            if (dico == null)
                return;
            //Récupération de la liste de tous les élements de conf.
            List<EntryConf> entries = dico._entries;

            for (int i = 0; i < entries.Count(); i++)
            {
                EntryConf ec = entries.ElementAt(i);
                MajEntryConfig(ec, sp);
            }
        }
        public EntryConf getEntryConfig(EntryDesc ed , SerialPort sp)
        {
            if (ed == null || sp == null)
                return null;
            // The request is built once and resent unchanged on each retry; the index is cast to
            // short for the builder.
            ezRequestTrame reqt = ezRequestBuilder.BuildGetRequest(ed._idxPeriph, (short)ed._idx, ed._ssIdx, ed._length ,useSession);
            EntryConf ec = new EntryConf(ed);

            bool done = false;
            int nbRetry = 0;
            
            // Each attempt sends the request and checks the reply against it with DecodeAck; the
            // first accepted reply ends the loop by returning.
            while (done == false && nbRetry < maxNumberOfRetry)
            {
                ezRequestTrame reqt_rsp = ezRequestBuilder.manageGetRequest(sp, reqt);
                //Test si OK, alors décodage. 
                if (ezRequestBuilder.DecodeAck(reqt, reqt_rsp ,useSession))
                {
                    //on se positionne à l'offset de départ. 
                    int offset;
                    // The value starts after the reply header: 8 bytes in with session framing, 4
                    // without. Example: a 2-byte entry without session takes data[4] and data[5].
                    if (useSession)
                        offset = 8;
                    else
                        offset = 4;
                    Byte[] arg = new byte[ed._length];
                    //On positionne la valeur de l'élément. 
                    for (int i = 0; i < ed._length; i++)
                    {
                        arg[i] = reqt_rsp.data[offset + i];
                    }
                    ec.setValueByteTab(arg);
                    done = true;
                    return ec;
                }
                nbRetry++;
            }
            // Null after maxNumberOfRetry rejected replies, and also for a null description or
            // port.
            return null;
        }

        public void MajEntryConfig(EntryConf ec , SerialPort sp)
        {
          
            if (ec == null || sp == null)
                return;
            // This builds a get request, so it reads the current value from the box into ec rather
            // than sending ec's value.
            ezRequestTrame reqt = ezRequestBuilder.BuildGetRequest(ec.eDesc._idxPeriph, (short)ec.eDesc._idx, ec.eDesc._ssIdx, ec.eDesc._length, useSession);
            
            bool done = false;
            int nbRetry = 0;
            while (done == false && nbRetry < maxNumberOfRetry)
            {
                ezRequestTrame reqt_rsp = ezRequestBuilder.manageGetRequest(sp, reqt);
                //Test si OK, alors décodage. 
                if (ezRequestBuilder.DecodeAck(reqt, reqt_rsp , useSession))
                {
                    //on se positionne à l'offset de départ. 
                    int offset;
                    if (useSession)
                        offset = 8;
                    else
                        offset = 4;
                    Byte[] arg = new byte[ec.eDesc._length];
                    //On positionne la valeur de l'élément. 
                    for (int i = 0; i < ec.eDesc._length; i++)
                    {
                        arg[i] = reqt_rsp.data[offset + i];
                    }
                    ec.setValueByteTab(arg);
                    ec.valueStatut = EntryConf.ValueStatusType.Ram;
                    done = true;
                    return;
                }
                nbRetry++;
            }
            // When every retry fails, the old value is cleared so callers cannot take it for a
            // value read from the box.
            ec.setValueString("");
            ec.valueStatut = EntryConf.ValueStatusType.Inconnu;
        }

        

        /// <summary>
        /// Methode pour envoyer une confite embarqué. On renvoif le nombre 
        /// de paramètres correctement envoyé. 
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="conf"></param>
        /// <returns></returns>
        public short setConfig(SerialPort sp, DicoConf conf)
        {
            // Each entry is sent with an acknowledged set request. Failures only show as a smaller
            // count.
            short count = 0;

            List<EntryConf> tempEntry = conf._entries;
            for (int i = 0; i < tempEntry.Count(); i++)
            {
                EntryConf ec = tempEntry.ElementAt(i);
                if (setEntryConfig(ec, sp ,true))
                    count++;
            }
            return count;
        }
        public bool setEntryConfig(EntryConf ec, SerialPort sp ,bool ackNeeded)
        {

            ezRequestTrame reqt;
            // ackNeeded picks between the ordinary set request and BuildSetLostRequest. Either way
            // the reply goes through DecodeAck, and a rejected reply causes a resend.
            if(ackNeeded)
                reqt = ezRequestBuilder.BuildSetRequest(ec.eDesc._idxPeriph, (short)ec.eDesc._idx, ec.eDesc._ssIdx, ec.eDesc._length, ec.getValueByteTab(), useSession);
            else
                reqt = ezRequestBuilder.BuildSetLostRequest(ec.eDesc._idxPeriph, (short)ec.eDesc._idx, ec.eDesc._ssIdx, ec.eDesc._length, ec.getValueByteTab(), useSession);
            bool done = false;
            int nbRetry = 0;
            // Stops at the first accepted acknowledge; the result says whether one arrived within
            // maxNumberOfRetry attempts.
            while (done == false && nbRetry < maxNumberOfRetry)
            {
                ezRequestTrame reqt_rsp = ezRequestBuilder.manageSetRequest(sp, reqt);
                //Test si OK, alors décodage. 
                if (ezRequestBuilder.DecodeAck(reqt, reqt_rsp,useSession))
                {
                    done = true;
                }
                nbRetry++;
            }
            return done;

        }

        /// <summary>
        /// Methode pour ne changer que la conf qui n'est pas actuellement a la même valeur. 
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="conf"></param>
        /// <returns></returns>
        public short setConfigChangeOnly(SerialPort sp, DicoConf confActual,DicoConf confNew)
        {
            // Sends only the entries of confNew whose value text differs from confActual, or that
            // confActual lacks, and returns how many were acknowledged. Entries that exist only in
            // confActual stay as they are on the box.
            short count = 0;

            EntryConf ecActuel;
            foreach (EntryConf ec in confNew._entries)
            {
                ecActuel = confActual.getEntryConf(ec.eDesc._idxPeriph, ec.eDesc._idx, ec.eDesc._ssIdx);
                //si la valeur est identique, inutile de l'envoyer. 
                if (ecActuel== null || ecActuel.getValueString() != ec.getValueString())
                {
                    if (setEntryConfig(ec, sp ,true))
                        count++;
                }
            }
            return count;
        }

        public void saveUserFlash(SerialPort sp)
        {
            // The reply is not checked; the fixed pause after sending gives the box time before
            // the next request.
            ezRequestTrame reqt = ezRequestBuilder.BuildSaveUserFlash(ezDicoPeriph.e_CmdMSP,useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(500);
        }
        public void saveUserFlash_E_Box(SerialPort sp)
        {
            ezRequestTrame reqt;

            //Utilisé pour chuter tous les périphériques!!!!
            byte[] bet = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            // Sends eight zero bytes to index 0xFE sub-index 1 of the command peripheral, waits
            // 300 ms, then issues the save. Neither reply is checked.
            reqt = ezRequestBuilder.BuildSetRequest(ezDicoPeriph.e_CmdMSP, 0xFE, 0x01, 8, bet, useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(300);

            reqt = ezRequestBuilder.BuildSaveUserFlash(ezDicoPeriph.e_CmdMSP, useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(500);
        }
        public void saveUserFlash_E_periph(SerialPort sp,ezDicoPeriph p)
        {
            ezRequestTrame reqt;

            //Utilisé pour chuter tous les périphériques!!!!
            byte[] bet = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            reqt = ezRequestBuilder.BuildSetRequest(p, 0xFE, 0x01, 8, bet, useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(300);

            // Here the save is a one-byte set of the e_SaveUserParam command code to index 0xFF
            // sub-index 1 of the chosen peripheral, sent after the same zeroed write to 0xFE.
            byte[] bet2 = { (byte)ezFlashCmd.e_SaveUserParam };
            reqt = ezRequestBuilder.BuildSetRequest(p, 0xFF, 0x01, 1,bet2, useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(500);
        }

        public void saveDefaultFlash(SerialPort sp)
        {
            // Same pattern as saveUserFlash, using the default-flash request and a 500 ms pause.
            ezRequestTrame reqt = ezRequestBuilder.BuildSaveDefaultFlash(ezDicoPeriph.e_CmdMSP,useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(500);
        }


        public void reboot(SerialPort sp)
        {
            // No reply is checked; the pause gives the box time to handle the command.
            ezRequestTrame reqt = ezRequestBuilder.BuildRebootCmd(ezDicoPeriph.e_CmdMSP,useSession);
            ezRequestBuilder.manageSetRequest(sp, reqt);
            System.Threading.Thread.Sleep(500);
        }


        public string SearchCommType(SerialPort sp)
        {
            //La valeur géré par la commande MSP est : e_Comm_Type
            EntryDesc ed =  new EntryDesc(ezDicoPeriph.e_CmdMSP, 5, 5, 8, EntryType.t_string, 8);
            string ret = string.Empty;
            // Probes without session framing first and switches to session framing only if that
            // read fails. useSession keeps whichever setting was tried last, so it stays true when
            // both reads fail.
            useSession = false;
            EntryConf ec = getEntryConfig(ed,sp);
            if (ec != null)
                ret = ec.getValueString();
            else
            {
                useSession = true;
                ec = getEntryConfig(ed, sp);
                if (ec != null)
                    ret = ec.getValueString();
            }
            // The software index is read only after a successful probe, from entry 8/12 of the
            // description. If the description lacks that entry, getEntryConfig gets null and
            // indiceSoft becomes 0.
            if (ret != string.Empty)
            {
                ed = _dicoDesc.getEntryDesc(ezDicoPeriph.e_CmdMSP, 8, 12);
                ec = getEntryConfig(ed, sp);
                if (ec != null && int.TryParse(ec.getValueString(), out indiceSoft))
                {
                    //Ok c'est bien entier. 
                }
                else
                    indiceSoft = 0;
            }

            return ret;
        }


        public string SearchCommTypeBox(SerialPort sp)
        {
            //La valeur géré par la commande MSP est : e_Comm_Type
            EntryDesc ed = new EntryDesc(ezDicoPeriph.e_CmdMSP, 5, 5, 8, EntryType.t_string, 8);
            // Same probe as SearchCommType; in addition, ssindiceSoft is read from entry 8/24 with
            // the same fallback to 0.
            string ret = string.Empty;
            useSession = false;
            EntryConf ec = getEntryConfig(ed, sp);
            if (ec != null)
                ret = ec.getValueString();
            else
            {
                useSession = true;
                ec = getEntryConfig(ed, sp);
                if (ec != null)
                    ret = ec.getValueString();
            }
            if (ret != string.Empty)
            {
                ed = _dicoDesc.getEntryDesc(ezDicoPeriph.e_CmdMSP, 8, 12);
                ec = getEntryConfig(ed, sp);
                if (ec != null && int.TryParse(ec.getValueString(), out indiceSoft))
                {
                    //Ok c'est bien entier. 
                }
                else
                    indiceSoft = 0;

                ed = _dicoDesc.getEntryDesc(ezDicoPeriph.e_CmdMSP, 8, 24);
                ec = getEntryConfig(ed, sp);
                if (ec != null && int.TryParse(ec.getValueString(), out ssindiceSoft))
                {
                    //Ok c'est bien entier. 
                }
                else
                    ssindiceSoft = 0;
            }

            return ret;
        }

        /// <summary>
        /// Methode permettant de rechercher sur les COM qui peuvent être allouée dynamiquement les port du type STMicroelectronics Virtual COM Port. 
        /// </summary>
        /// <param name="portNameList"></param>
        /// <returns></returns>
        static public int SearchUsbBoxPort(out List<string> portNameList)
        {
            portNameList = new List<string>();

            // Queries WMI for Win32_SerialPort objects and keeps the DeviceID, such as COM3, of
            // each one whose Description equals the ST virtual COM port text exactly. Returns how
            // many were found, which is 0 when none matches.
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
                // The port is configured but not opened: 57600 baud, no parity, 8 data bits, 1
                // stop bit, no handshake. Any exception while building it gives null.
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
        public static Lib.Communication.ezSerialPort.SafeSerialPort SafeInitPort(string portName)
        {
            try
            {
                // Same settings as initPort, applied to a SafeSerialPort; the port name is set
                // through the property before the other settings.
                Lib.Communication.ezSerialPort.SafeSerialPort sp = new Lib.Communication.ezSerialPort.SafeSerialPort();
                sp.PortName = portName;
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
