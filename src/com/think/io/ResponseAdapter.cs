/*
 * Dispatches an incoming message type code: a clan fight response either updates the country fight
 * map viewer or is read from the shared response queue cache.
 */
using com.net.interfaces;
using System.Collections.Generic;
using com.think;
using UnityEngine;

namespace com.think.io
{
    public class ResponseAdapter : IAdapter
    {
		public ResponseAdapter ()
		{
		}
		
		public void adapterTBase (short msgType)
        {
            // Any other message type falls through with no action.
            switch (msgType)
            {
                case (int)ResponseType.ClanFightResponse:               //大地图战乱状态                                                    

                    List<ResponseWrapper> list = null;
                    
                        // Only an inView value of exactly 1 routes the response to the viewer; any
                        // other value reads the cache.
                        if (CountryFightMapViewer.inView == 1)
                        {
                            CountryFightMapViewer.getResponseType = (int)ResponseType.ClanFightResponse;
                        }
                        else {
                            list = QueueCache.instance.GetResponse((byte)ResponseType.ClanFightResponse);
                        }
                   
                        break;
            }
        }
    }
}
