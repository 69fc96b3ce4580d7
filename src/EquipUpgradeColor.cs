/*
 * Data shape for a versioned list pairing color type numbers with color strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipUpgradeColors {

    public int version { get; set; }
    public List<EquipUpgradeColorsItem> colors { get; set; }

}

public class EquipUpgradeColorsItem {
    public int colorType { get; set; }
    public string colorStr { get; set; }

}
