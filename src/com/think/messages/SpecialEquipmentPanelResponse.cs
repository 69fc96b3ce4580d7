/*
 * Message holding a current and a next SpecialEquipmentDetailResponse, a general list, a debris
 * bag list and two int ids, all as plain settable properties.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class SpecialEquipmentPanelResponse : MessageBase
    {
        public SpecialEquipmentDetailResponse CurrentSpecialEquipmentDetailResponse { get; set; }
        public int General_id { get; set; }
        public List<GeneralResponse> GeneralList { get; set; }
        public SpecialEquipmentDetailResponse NextSpecialEquipmentDetailResponse { get; set; }
        public List<DebrisBagResponse> PlayerDebrisBag { get; set; }
        public int SpecialEquipmentId { get; set; }
    }
}
