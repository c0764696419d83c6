/*
 * Reads one entry from a peripheral through an ezCommLink, always with session framing. Each
 * attempt goes through IsolatedRequest, which reserves the link's port, sends the request and
 * releases the port again, so callers sharing one link take turns.
 */
using braroRia.ezDico;
using System;
using System.IO.Ports;
using System.Management;

namespace braroRia.norbeLor
{
    class ezPeriph
    {
        public ezCommLink link;
        public DicoConf dicoConf;
    
        public ezPeriph()
        {
            link = new ezCommLink();
        }

        public EntryConf getEntryConfig(EntryDesc ed)
        {
            bool useSession = true;
            if(ed==null)
                return null;
            ezRequestTrame reqt = ezRequestBuilder.BuildGetRequest(ed._idxPeriph, (short)ed._idx, ed._ssIdx, ed._length , useSession);
            EntryConf ec = new EntryConf(ed);

            bool done = false;
            int nbRetry = 0;
            // Three attempts, a fixed number here. When the port cannot be reserved within 200 ms,
            // IsolatedRequest returns an empty trame and the attempt goes on with that reply.
            while (done == false && nbRetry < 3)
            {
                ezRequestTrame reqt_rsp = link.IsolatedRequest(reqt);
                //Test si OK, alors décodage. 
                if (ezRequestBuilder.DecodeAck(reqt, reqt_rsp , useSession))
                {
                    //on se positionne à l'offset de départ. 
                    int offset;
                    if (useSession)
                        offset = 8;
                    else
                        offset = 4;
                    // Session framing puts the value at byte 8, so an entry of length n takes
                    // data[8] through data[8+n-1].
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
            // Null when no accepted reply came in three attempts, or when ed is null.
            return null;
        }
    }
}
