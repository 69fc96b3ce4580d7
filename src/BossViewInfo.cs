using UnityEngine;

/// <summary>
/// The boss's hit points on the boss fight screen
/// </summary>
public class BossViewInfo : MonoBehaviour
{
    public UILabel labelHp;
    public UISlider sliderHp;

    public int RealHP { get; set; }
    public int MaxHP { get; set; }

    public void SetHp(bool isFight)
    {
        labelHp.text = RealHP + "/" + MaxHP;
        // A MaxHP of 0 or less shows an empty bar. 30 of 120 gives 0.25.
        sliderHp.sliderValue = MaxHP > 0 ? (float)RealHP / MaxHP : 0f;
    }
}
